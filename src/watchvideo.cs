using UnityEngine;

/// <summary>
/// The player ship and the pose that a resume after the rewarded video puts it back to.
/// </summary>
public class watchvideo : MonoBehaviour
{
    public static GameObject Ship;
    public static Vector3 ShipPosi;
    public static Quaternion ShipRot;
}
