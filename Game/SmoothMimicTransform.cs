using UnityEngine;

/// <summary>
/// Each LateUpdate, moves and turns this object part of the way toward targetTransform, so it
/// trails the target smoothly.
/// </summary>
public class SmoothMimicTransform : SingletonBehaviour<SmoothMimicTransform>
{
    public Transform targetTransform;
    private Transform m_transform;

    public float positionDamping = 3;
    public float rotationDamping = 3;

    protected override void Awake()
    {
        base.Awake();
        m_transform = transform;
    }

    /// <summary>
    /// LateUpdate runs after the target's own Update has moved it this frame.
    /// </summary>
    void LateUpdate()
    {
        if (targetTransform != null)
        {
            // Each frame covers deltaTime × damping of the remaining gap: at 60 fps with damping
            // 3, that is 5 percent, so the object approaches the target without a fixed end time.
            m_transform.rotation = Quaternion.Slerp(
                m_transform.rotation, targetTransform.rotation, Time.deltaTime * rotationDamping); 
            m_transform.position = Vector3.Lerp(
                m_transform.position, targetTransform.position, Time.deltaTime * positionDamping);
        }
    }
}
