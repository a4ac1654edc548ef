/*
 * Turns a touch drag into a steering-wheel rotation drawn with immediate-mode GUI. Update either
 * follows the finger that began inside WheelPos, adding its angle changes around WheelCenter to
 * wheelAngle, or, once released, watches for a new grab and eases wheelAngle back to zero. OnGUI
 * reads wheelAngle each GUI pass to rotate the drawn textures. Touch positions are flipped to
 * y-down GUI coordinates to match WheelPos.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CarControl : MonoBehaviour
{
    public bool WheelTouched;
    public float wheelAngle;
    public float SteeringAngle;
    public float wheelTempAngle;
    /// <summary>
    /// Clamp limit for wheelAngle in degrees; the default of 500 lets the wheel turn more than once
    /// each way.
    /// </summary>
    public float MaxRotAngle = 500f;
    /// <summary>
    /// Degrees per second the released wheel returns toward zero.
    /// </summary>
    public float WheelBackSpeed = 200f;
    public float wheelSize = 250f;
    public Vector2 DeltaPivot = Vector2.zero;
    public Texture PivotT;
    public Texture SteeringWheel;
    public Vector2 WheelCenter = new Vector2(0f, 0f);
    private Vector2 FTouchPostion;
    private Rect WheelPos;
    /// <summary>
    /// fingerId of the grabbing finger, only read while WheelTouched is true.
    /// </summary>
    private int touchId = -1;

    private void Start()
    {
        // Square of wheelSize pixels whose corner sits at 5% of screen width and 65% of height, in
        // GUI coordinates.
        this.WheelPos = new Rect(Screen.width * .05f, Screen.height * 0.65f, wheelSize, wheelSize);
        this.WheelCenter = new Vector2(this.WheelPos.x + this.WheelPos.width * 0.5f, this.WheelPos.y);

    }

    private void Update()
    {
        // x is the middle of WheelPos, y its top edge.
        this.WheelCenter = new Vector2(this.WheelPos.x + this.WheelPos.width * 0.5f, this.WheelPos.y);
        if (this.WheelTouched)
        {
            Touch[] touches = Input.touches;
            for (int i = 0; i < touches.Length; i++)
            {
                Touch touch = touches[i];
                // Other fingers are ignored; if the grabbing finger is absent this frame,
                // FTouchPostion keeps its old value, so the angle delta is zero.
                if (touch.fingerId == this.touchId)
                {
                    this.FTouchPostion = new Vector2(touch.position.x, Screen.height - touch.position.y);
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        // The final position is still applied this frame.
                        this.WheelTouched = false;
                    }
                }
            }
           
            // The touch is kept in GUI space (y down), as WheelCenter is.
            // Vector2.Angle is unsigned (0 to 180), so the side of the centre decides the turn
            // direction below; the change since last frame, not the angle itself, moves the wheel.
            float angle = Vector2.Angle(Vector2.up, this.FTouchPostion - this.WheelCenter);
            // Inside 20 pixels of the centre small moves swing the angle sharply, so no turn is
            // applied, but wheelTempAngle is still updated below so leaving the zone causes no
            // jump.
            if (Vector2.Distance(this.FTouchPostion, this.WheelCenter) > 20f)
            {
                if (this.FTouchPostion.x <= this.WheelCenter.x)
                {
                    this.wheelAngle = this.wheelAngle + (angle - this.wheelTempAngle);
                }
                else
                {
                    this.wheelAngle = this.wheelAngle - (angle - this.wheelTempAngle);
                }
            }
            if (this.wheelAngle > this.MaxRotAngle)
            {
                this.wheelAngle = this.MaxRotAngle;
            }
            if (this.wheelAngle < -this.MaxRotAngle)
            {
                this.wheelAngle = -this.MaxRotAngle;
            }
            this.wheelTempAngle = angle;
        }
        else
        {
            Touch[] touches = Input.touches;
            for (int i = 0; i < touches.Length; i++)
            {
                Touch touch = touches[i];
                if (touch.phase == TouchPhase.Began && this.WheelPos.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                {
                    this.WheelTouched = true;
                    // Baseline so the first drag frame adds nothing.
                    this.wheelTempAngle = Vector2.Angle(Vector2.up, new Vector2(touch.position.x, Screen.height - touch.position.y) - this.WheelCenter);
                    this.touchId = touch.fingerId;
                }
            }
            if (!Mathf.Approximately(0f, this.wheelAngle))
            {
                float deltaAngle = this.WheelBackSpeed * Time.deltaTime;
                // At 200 degrees per second and 0.016 s per frame the step is 3.2, so an angle of
                // 2 snaps straight to 0.
                if (Mathf.Abs(deltaAngle) > Mathf.Abs(this.wheelAngle))
                {
                    this.wheelAngle = 0f;
                    return;
                }
                if (this.wheelAngle > 0f)
                {
                   this.wheelAngle = this.wheelAngle - deltaAngle;
                }
                else
                {
                 this.wheelAngle = this.wheelAngle + deltaAngle;
                }
            }
        }
    }

    void OnGUI()
    {
        // Saved and restored so the rotation affects only these two textures.
        Matrix4x4 temp = GUI.matrix;
        GUIUtility.RotateAroundPivot(wheelAngle, WheelPos.center + DeltaPivot);
        GUI.DrawTexture(WheelPos, SteeringWheel);
        // Top-left corner at WheelCenter, sized from the screen, and rotated with the wheel.
        GUI.DrawTexture(new Rect(WheelCenter.x, WheelCenter.y, Screen.width * 0.07f, Screen.height * 0.10f), PivotT);
        GUI.matrix = temp;
    }
}
