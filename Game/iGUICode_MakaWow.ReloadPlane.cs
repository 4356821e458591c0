using System.Collections;
using UnityEngine;

// The other half of the flight HUD: restart.
public partial class iGUICode_MakaWow
{
    /// <summary>
    /// Starts the flight again: the settings are saved, time runs again (restart is pressed in the
    /// pause menu), and the level is loaded anew, which puts the plane back at its start and resets
    /// the flight's state (Game.Reset in Awake).
    /// </summary>
    public virtual IEnumerator ReloadPlane()
    {
        Prefs.Synchronize();
        CrossEtcetera.LoadingShow(new string[] { "Loading", "This might take a while..." });
        Time.timeScale = 1;
        yield return null;
        Application.LoadLevel(Application.loadedLevelName);
    }
}
