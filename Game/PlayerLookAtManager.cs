/*
 * Keeps the object turned toward GoalDetector's transform, flattened so it only yaws, and re-aims
 * on Start and whenever it moves.
 */
using UnityEngine;

public class PlayerLookAtManager : MonoBehaviour {

    Transform goalTransform;

    Transform m_transform;

    Vector3 lastPosition;

	void Start () {
        goalTransform = GoalDetector.Instance.transform;
        m_transform = transform;
        LookAt();
	}
	
	void Update () {
        // Re-aims only after the object actually moves, so standing still costs no rotation work.
        if ((lastPosition - m_transform.position).sqrMagnitude > 0.0000001f)
        {
            LookAt();
            lastPosition = m_transform.position;
        }
	}

    void LookAt()
    {
        Vector3 direction = goalTransform.position - m_transform.position;
        direction.y = 0;
        m_transform.forward = direction.normalized;
    }
}
