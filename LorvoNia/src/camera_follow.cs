using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from target.
/// </summary>
public class camera_follow : MonoBehaviour
{
    public Transform target;
    Vector3 offset;

    void Start()
    {
        offset = transform.position - target.position;
    }

    void LateUpdate()
    {
        transform.position = target.position + offset;
    }
}
