// Stands in for the Google Play game services plugin: prints what it is asked. Sign-in never
// succeeds, so authenticationSucceededEvent is never raised.
using System;
using UnityEngine;

public class PlayGameServices
{
	public static void authenticate()
	{
		Debug.Log("PlayGameServices.authenticate: not signed in");
	}
}

public class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
}
