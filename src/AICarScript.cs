using UnityEngine;

/// <summary>
/// An AI car that drives ahead at its speed until it is told to stop.
/// </summary>
public class AICarScript : MonoBehaviour
{
    public float speed = 5f;
    bool stopped;

    void Update()
    {
        if (!stopped)
        {
            transform.position = transform.position + transform.forward * speed * Time.deltaTime;
        }
    }

    public void makeMeStop()
    {
        stopped = true;
    }

    public void makeMeMove()
    {
        stopped = false;
    }
}
