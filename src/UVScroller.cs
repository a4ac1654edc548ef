using UnityEngine;

public class UVScroller : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // 3.6 degrees per axis per frame: 216 degrees a second at 60 fps.
        transform.Rotate(new Vector3(3.60f, 3.60f, 3.60f));
    }
}
