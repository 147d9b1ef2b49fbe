using UnityEngine;

/// <summary>
/// Drives the player ship: input.y is the throttle that GearSystem sets, input.x steers, and mSpeed
/// is the reverse speed that GearSystem writes in reverse, used for one frame.
/// </summary>
public class ShipController : MonoBehaviour
{
    public static bool shallowWater;
    public static float mSpeed;
    public Vector2 input;
    public float topSpeed = 10f;
    public float turnSpeed = 30f;

    void Update()
    {
        if (StaticVariables.sv_levelFailed)
        {
            GameManager.Instance.LevelFail();
            CraneCameraControl.obj.islevelFial = true;
            // GameManager.ResetShip enables it again.
            enabled = false;
            return;
        }
        if (!shallowWater)
        {
            float speed = mSpeed != 0 ? mSpeed : input.y;
            transform.position = transform.position + transform.forward * speed * topSpeed * Time.deltaTime;
            transform.Rotate(new Vector3(0, input.x * turnSpeed * Time.deltaTime, 0));
        }
        mSpeed = 0;
    }
}
