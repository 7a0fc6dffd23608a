using UnityEngine;

/// <summary>
/// Empty behaviour, so attaching it does nothing.
/// </summary>
public class move1 : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
