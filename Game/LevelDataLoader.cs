using UnityEngine;

/// <summary>
/// The level's defenders, each with a "Head" child that has a rigidbody.
/// </summary>
public class LevelDataLoader : SingletonBehaviour<LevelDataLoader>
{
	public GameObject[] defenders;
}
