// Stands in for the Etcetera Android plugin (native alert dialogs). showAlert prints the dialog.
// The answer comes back as with the real plugin: the native side calls alertButtonClicked on the
// EtceteraAndroidManager object with the clicked button's label, which raises
// alertButtonClickedEvent. Here the host does that with SendMessage
// (player: send EtceteraAndroidManager alertButtonClicked Yes).
using System;
using UnityEngine;

public class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("EtceteraAndroid.showAlert " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
		// The plugin answers through its manager object, created on first use.
		if (GameObject.Find("EtceteraAndroidManager") == null)
			new GameObject("EtceteraAndroidManager").AddComponent(typeof(EtceteraAndroidManager));
	}
}

public class EtceteraAndroidManager : MonoBehaviour
{
	public static event Action<string> alertButtonClickedEvent;

	public void alertButtonClicked(string positiveButton)
	{
		Debug.Log("EtceteraAndroidManager.alertButtonClicked " + positiveButton);
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent(positiveButton);
	}
}
