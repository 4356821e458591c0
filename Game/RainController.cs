/*
 * Removes its object right away unless a random roll is at most 0.12.
 */
using UnityEngine;

public class RainController : MonoBehaviour {

	
	void Awake () {
        float random = Random.value;
        if (random > 0.12f)
        {
            Destroy(gameObject);
        }
	}
}
