/*
 * Flies this object from startPos toward endPos along its spline components, which Start disables
 * and StartInterpolation re-enables two seconds later. Within 2 units of endPos, Update snaps it
 * there and schedules DestroyStartCam, which switches to gameCam and removes this object.
 */
using UnityEngine;
using EasyRoads3D;

public class StartCamCtrl : MonoBehaviour
{

    public Transform startPos;
    public Transform endPos;

    public Camera gameCam;

    private SplineController splineCtrl;
    private SplineInterpolator splineInter;

    private bool stopped;

    // Use this for initialization
    void Start()
    {
        stopped = false;

        splineCtrl.enabled = false;
        splineInter.enabled = false;

        this.transform.position = startPos.position;

        Invoke("StartInterpolation", 2.0f);
    }

    /// <summary>
    /// Awake runs before Start, so both references exist when Start disables them.
    /// </summary>
    void Awake()
    {
        splineCtrl = this.gameObject.GetComponent<SplineController>();
        splineInter = this.gameObject.GetComponent<SplineInterpolator>();
    }

    void StartInterpolation()
    {
        splineCtrl.enabled = true;
        splineInter.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, endPos.position) <= 2.0f && !stopped)
        {
            splineCtrl.enabled = false;
            splineInter.enabled = false;

            this.transform.position = endPos.position;

            Invoke("DestroyStartCam", 2.0f);

            // Without this flag, arrival would snap and reschedule DestroyStartCam every frame.
            stopped = true;
        }
        else if (Input.anyKeyDown)
        {
            DestroyStartCam();
        }
    }

    void DestroyStartCam()
    {
        this.GetComponentInChildren<Camera>().enabled = false;

        gameCam.enabled = true;


        CanControlScript.started = true;

        Destroy(this.gameObject);
    }
}
