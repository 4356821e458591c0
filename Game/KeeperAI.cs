using UnityEngine;

/// <summary>
/// On the "GoalKeeper": DisableKeeper sets isKeeperDisabled for the power-up's time.
/// </summary>
public class KeeperAI : MonoBehaviour
{
	public bool isKeeperDisabled = false;
}
