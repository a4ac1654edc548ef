using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this behaviour changes nothing.
/// </summary>
public class TestScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
