/*
 * Stiffness drives shared ball bounce and a helper lift. Setting it clamps the value to between 0
 * and 1.4, recomputes every material's bounciness and HelperUpForce, and, if the value is below
 * the maximum, restarts the refill timer. Update returns it to 1.4 once stiffnessFillDelay passes
 * with no further drop.
 */
using UnityEngine;

public class ShootStiffnessControl : SingletonBehaviour<ShootStiffnessControl> 
{
    public PhysicMaterial[] materials;
    private const float stiffnessStartValue = 1.4f;
	/// <summary>
	/// The field is set without the setter, so until Stiffness is first assigned the materials keep
	/// their asset values and HelperUpForce stays zero.
	/// </summary>
	private float m_stiffness = stiffnessStartValue;
    public float stiffnessFillDelay = 0.5f;
    public float minBounciness = 0.1f;
    public float maxBounciness = 0.9f;

    float timer;

    public Vector3 HelperUpForce { get; private set; }
    [SerializeField]
    private float maxHelperUpForce = 6f;

	public float Stiffness 
    {
		get { return m_stiffness; }
		set 
        {
			m_stiffness = Mathf.Clamp(value, 0f, stiffnessStartValue);
            if (m_stiffness < stiffnessStartValue)
            {
                timer = 0;
            }
            // Values from 1 to 1.4 all give the same result. At 0.5: the lerp gives 0.5,
            // bounciness is 0.25, and the lift is 3 upward. At 1 or more: bounciness is 0.81 and
            // there is no lift.
            float newBounciness = Mathf.Clamp(m_stiffness, 0f, 1f);
            for (int i = 0; i < materials.Length; i++)
            {
                float b = Mathf.Lerp(minBounciness, maxBounciness, newBounciness);
                materials[i].bounciness = b * b;
            }
            HelperUpForce = new Vector3(0, Mathf.Lerp(maxHelperUpForce, 0f, newBounciness), 0);
        }
    }

    void Update()
    {
        if (Stiffness < stiffnessStartValue)
        {
            timer += Time.deltaTime;
            if (timer > stiffnessFillDelay)
            {
                timer = 0;
                Stiffness = stiffnessStartValue;
            }
        }
    }
}
