/*
 * Drives the sibling PlayerMovementController from the raw Horizontal and Vertical axes, ordering
 * one step in the pressed direction at most every 0.1 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerMovementController))]
public class PlayerMovementTest : MonoBehaviour {

    PlayerMovementController playerController;

	void Awake () 
    {
        playerController = GetComponent<PlayerMovementController>();
	}
	
    float timer;
	void Update () 
    {
        Vector3 direction = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
        if (timer < 0 && direction.sqrMagnitude > 0.001f)
        {
            // The axes are not normalized, so a diagonal step is √2 times longer than a straight
            // one.
            playerController.GoToDirection(direction, 1, 2f, 0.3f, 0.4f);
            timer = 0.1f;
        }
        timer -= Time.deltaTime;
	}
}
