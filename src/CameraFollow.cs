using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>The camera view in use: 2 is the pilot's view, 4 the door view.</summary>
    public static int camviewvalue;
}
