/*
 * Spins the object about its Z axis at 50 degrees per second and bobs it vertically at two units
 * per second. The height is kept in y and written back each physics step, so other changes to
 * height are overwritten.
 */
using UnityEngine;

public class arrowScript : MonoBehaviour
{
    private float y;
    public bool up = true;

    // Use this for initialization
    void Start()
    {
        y = transform.position.y;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        transform.Rotate(0, 0, Time.deltaTime * 50);

        if (up)
        {
            y += Time.deltaTime * 2;
        }
        else
        {
            y -= Time.deltaTime * 2;
        }

        // Direction flips only outside the 303.5 to 305 band, so inside it the object keeps its
        // current direction.
        if (transform.position.y >= 305)
        {
            up = false;
        }
        else if (transform.position.y <= 303.5)
        {
            up = true;
        }

        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }
}
