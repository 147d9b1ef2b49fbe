using UnityEngine;

/// <summary>
/// While enabled, bobs its object gently up and down about where it started.
/// </summary>
public class ShipBobble : MonoBehaviour
{
    public float height = 0.1f;
    public float speed = 2f;
    Vector3 startPos;

    void Start()
    {
        startPos = transform.localPosition;
    }

    void Update()
    {
        transform.localPosition = startPos + Vector3.up * height * Mathf.Sin(Time.time * speed);
    }
}
