using UnityEngine;

/// <summary>
/// Keeps the camera at the offset it had from the target when the target was set.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow mInstance;

    GameObject mTarget;
    Vector3 mOffset;

    private void Awake()
    {
        mInstance = this;
    }

    public void SetPlayerAsTarget(GameObject target)
    {
        mTarget = target;
        mOffset = transform.position - target.transform.position;
    }

    private void Update()
    {
        transform.position = mTarget.transform.position + mOffset;
    }
}
