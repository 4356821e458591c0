/*
 * Runs the in-flight screen. It hooks iGUI element events through handlers named element_Init,
 * element_Enable and element_Click. It steers the SimpleFlight plane from the brake, turbo and
 * level controls, and draws a GPS radar of goals in OnGUI. Pause and help share Time.timeScale,
 * switching it between 1 and 0 while swapping flightContainer for the menu or the help panel.
 * FixedUpdate drains fuel while the plane moves and calls ShowMenu once Game.crashed or
 * Game.outOfTime is set. State is shared through static Game fields and a SimpleFlight reference
 * that each user looks up lazily.
 */
using System;
using UnityEngine;

[Serializable]
public partial class iGUICode_MakaWow : MonoBehaviour
{
    [HideInInspector]
    public iGUI.iGUIRoot root1;
    /// <summary>
    /// One of two skins is picked once, in the first OnGUI, by screen dpi: guiSkinLow below 215
    /// dpi, guiSkinRetina from 215 up.
    /// </summary>
    public GUISkin guiSkinLow;
    public GUISkin guiSkinRetina;
    /// <summary>
    /// Radar blip textures, one per goal kind. OnGUI draws each one PixelCorrect.X(10, 480) wide
    /// and high, centred on the goal's radar point.
    /// </summary>
    public Texture landmarkBlip;
    public Texture landingPadBlip;
    public Texture speedZoneBlip;
    public Texture crashZoneBlip;
    public GameObject lightProbes;
    public GameObject snowParticles;
    private GameObject snow;
    [NonSerialized]
    private static iGUICode_MakaWow instance;
    [HideInInspector]
    public iGUI.iGUIImage gpsIconPreSale;
    [HideInInspector]
    public iGUI.iGUIImage gpsIcon;
    [HideInInspector]
    public iGUI.iGUIImage gps;
    [HideInInspector]
    public iGUI.iGUIContainer flightContainer;
    [HideInInspector]
    public iGUI.iGUIImage close;
    [HideInInspector]
    public iGUI.iGUILabel landmarksText;
    [HideInInspector]
    public iGUI.iGUILabel landingPadsText;
    [HideInInspector]
    public iGUI.iGUILabel speedZonesText;
    [HideInInspector]
    public iGUI.iGUILabel crashZonesText;
    [HideInInspector]
    public iGUI.iGUITabPanel helpPanel;
    [HideInInspector]
    public iGUI.iGUIImage help;
    [HideInInspector]
    public iGUI.iGUIListBox buttonList;
    [HideInInspector]
    public iGUI.iGUIButton continueButton;
    [HideInInspector]
    public iGUI.iGUIButton goals;
    [HideInInspector]
    public iGUI.iGUIImage pause;
    [HideInInspector]
    public iGUI.iGUIButton statusText;
    [HideInInspector]
    public iGUI.iGUIButton quit;
    [HideInInspector]
    public iGUI.iGUIProgressBar fuel;
    [HideInInspector]
    public iGUI.iGUIButton brake;
    [HideInInspector]
    public iGUI.iGUIImage level;
    [HideInInspector]
    public iGUI.iGUIImage view;
    [HideInInspector]
    public iGUI.iGUIButton turbo;
    [HideInInspector]
    public iGUI.iGUIButton restart;
    [HideInInspector]
    public iGUI.iGUIButton videoBonus;
    [HideInInspector]
    public iGUI.iGUIGauge turboGauge;
    [HideInInspector]
    public iGUI.iGUIContainer goalsContainer;
    [HideInInspector]
    public iGUI.iGUIButton backGoals;
    [HideInInspector]
    public iGUI.iGUIListBox goalsList;
    [HideInInspector]
    public iGUI.iGUITextarea goalDescription;
    /// <summary>
    /// False until the first OnGUI, which picks the skin, resizes the brake and then sets it.
    /// ShowMenu also reads it.
    /// </summary>
    private bool retinaSwitch;
    /// <summary>
    /// Looked up with FindObjectOfType the first time it is needed by brake, level, turbo, Pause or
    /// FixedUpdate. It stays null while no SimpleFlight exists, and FixedUpdate then returns early.
    /// </summary>
    private SimpleFlight flightController;
    /// <summary>
    /// Goal arrays cached by OnGUI on the first GPS frame and kept for the scene. Each frame a goal
    /// is shown or skipped by its collider's enabled flag; the arrays are not rebuilt.
    /// </summary>
    private Landmark[] landmarks;
    private LandingPad[] landingPads;
    private SpeedZone[] speedZones;
    private CrashZone[] crashZones;
    private bool gpsEnabled;
    public virtual void Awake()
    {
        // Frees assets left over from the previous scene before the flight starts.
        Resources.UnloadUnusedAssets();
        instance = this;
        // The screen is kept on during flight.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Resets the static Game state in Awake, which Unity runs before any OnGUI or FixedUpdate
        // of this component.
        Game.Reset();
        // These limits are static, so the value 1500 also holds in any later scene until something
        // else sets it.
        iGUI.iGUIButton.maxPositionDiffSqr = 1500;
        iGUI.iGUIImage.maxPositionDiffSqr = 1500;
        CrossEtcetera.LoadingHide();
        // Opens one TimeToHit event per control, each with a second argument of true. The click
        // events elsewhere pass false.
        CrossFlurry.LogEvent("TimeToHitBrake", true);
        CrossFlurry.LogEvent("TimeToHitTurbo", true);
        CrossFlurry.LogEvent("TimeToHitHelp", true);
        CrossFlurry.LogEvent("TimeToHitPause", true);
        CrossFlurry.LogEvent("TimeToHitView", true);
        CrossFlurry.LogEvent("TimeToHitCalibrate", true);
        CrossFlurry.LogEvent("TimeToHitRestart", true);
        CrossFlurry.LogEvent("TimeToHitQuit", true);
        CrossFlurry.LogEvent("TimeToHitGoals", true);
        CrossFlurry.LogEvent("TimeToHitLeaders", true);
        // The GPS event is opened only when the GPS preference is on. gpsIcon_Init uses the same
        // check to show the icon.
        if (Prefs.GetBool("GPS"))
            CrossFlurry.LogEvent("TimeToHitGPS", true);
    }

    public static iGUICode_MakaWow getInstance()
    {
        return instance;
    }

    public virtual void goalButton_Click(iGUI.iGUIButton caller)
    {
        // Splits the name built by PopulateGoalsList (counter-description-achievement) and shows
        // the middle part. Example: "2-Find the tower-Tower" shows "Find the tower". A description
        // or achievement holding a dash gives more than three parts, and nothing is shown.
        var nameParts = caller.name.Split(new char[] { "-"[0] });
        if (nameParts.Length == 3)
            goalDescription.setValue(nameParts[1]);
    }

    public virtual void PopulateGoalsList()
    {
        // Only collect mode lists goals. In any other mode the list is left as it was.
        if (!Game.collectMode)
            return;
        CrossEtcetera.LoadingShow(new string[] { "Loading", "This might take a while..." });
        // Clears the old entries, so each opening of the goals view rebuilds the list from the
        // scene's current objects.
        goalsList.removeAll();
        // counter numbers every button across all four goal kinds and leads its name, so names
        // stay distinct when two goals share a description.
        var counter = 0;
        iGUI.iGUIButton button;
        button = null;
        var landmarks = (Landmark[])FindObjectsOfType(typeof(Landmark));
        for (int index = 0, length = landmarks.Length; index < length; index++)
        {
            Landmark landmark = landmarks[index];
            // Goals without a renderer are left out of the list.
            if (landmark.renderer != null)
            {
                button = (iGUI.iGUIButton)goalsList.addElement("iGUIButton");
                button.name = counter + "-" + landmark.description + "-" + landmark.achievement.Replace(" ", string.Empty);
                button.setVariableName("goalButton");
                button.label.text = landmark.achievement;
                // A landmark counts as collected when the preference keyed by its achievement,
                // with spaces removed, is true. Collected goals get the Button type and the rest
                // get Margin_Right. Landmark keys carry no level name, unlike the other three
                // kinds.
                if (Prefs.GetBool(landmark.achievement.Replace(" ", string.Empty)))
                    button.setType(iGUI.iGUIButtonType.Button);
                else
                    button.setType(iGUI.iGUIButtonType.Margin_Right);
                counter++;
            }
        }

        var i = 1;
        // Landing pads are listed in number order. Pass i adds every pad whose achievement, minus
        // "Landing Pad ", equals i. Example: with three pads, passes 1 to 3 add "Landing Pad 1",
        // "2" and "3". A pad numbered above the pad count, or named another way, is never listed.
        for (var landingPads = (LandingPad[])FindObjectsOfType(typeof(LandingPad)); i <= landingPads.Length; i++)
        {
            var j = 0;
            landingPads = (LandingPad[])FindObjectsOfType(typeof(LandingPad));
            for (var length = landingPads.Length; j < length; j++)
                if (landingPads[j].renderer != null && landingPads[j].achievement.Replace("Landing Pad ", string.Empty) == i + string.Empty)
                {
                    button = (iGUI.iGUIButton)goalsList.addElement("iGUIButton");
                    button.name = counter + "-" + landingPads[j].description + "-" + landingPads[j].achievement.Replace(" ", string.Empty);
                    button.setVariableName("goalButton");
                    button.label.text = landingPads[j].achievement;
                    // The key joins the loaded level's name to the achievement with spaces
                    // removed, so progress is kept per level. Example: level Island and "Landing
                    // Pad 2" give "IslandLandingPad2".
                    if (Prefs.GetBool(Application.loadedLevelName + landingPads[j].achievement.Replace(" ", string.Empty)))
                        button.setType(iGUI.iGUIButtonType.Button);
                    else
                        button.setType(iGUI.iGUIButtonType.Margin_Right);
                    counter++;
                }
        }

        var k = 1;
        // Speed zones use the same numbered order and per-level key as landing pads, matched on
        // the text after "Speed Zone ".
        for (var speedZones = (SpeedZone[])FindObjectsOfType(typeof(SpeedZone)); k <= speedZones.Length; k++)
        {
            var l = 0;
            speedZones = (SpeedZone[])FindObjectsOfType(typeof(SpeedZone));
            for (var length = speedZones.Length; l < length; l++)
                if (speedZones[l].renderer != null && speedZones[l].achievement.Replace("Speed Zone ", string.Empty) == k + string.Empty)
                {
                    button = (iGUI.iGUIButton)goalsList.addElement("iGUIButton");
                    button.name = counter + "-" + speedZones[l].description + "-" + speedZones[l].achievement.Replace(" ", string.Empty);
                    button.setVariableName("goalButton");
                    button.label.text = speedZones[l].achievement;
                    if (Prefs.GetBool(Application.loadedLevelName + speedZones[l].achievement.Replace(" ", string.Empty)))
                        button.setType(iGUI.iGUIButtonType.Button);
                    else
                        button.setType(iGUI.iGUIButtonType.Margin_Right);
                    counter++;
                }
        }

        var m = 1;
        // Crash zones follow the same scheme, matched on the text after "Crash Zone ".
        for (var crashZones = (CrashZone[])FindObjectsOfType(typeof(CrashZone)); m <= crashZones.Length; m++)
        {
            var n = 0;
            crashZones = (CrashZone[])FindObjectsOfType(typeof(CrashZone));
            for (var length = crashZones.Length; n < length; n++)
                if (crashZones[n].renderer != null && crashZones[n].achievement.Replace("Crash Zone ", string.Empty) == m + string.Empty)
                {
                    button = (iGUI.iGUIButton)goalsList.addElement("iGUIButton");
                    button.name = counter + "-" + crashZones[n].description + "-" + crashZones[n].achievement.Replace(" ", string.Empty);
                    button.setVariableName("goalButton");
                    button.label.text = crashZones[n].achievement;
                    if (Prefs.GetBool(Application.loadedLevelName + crashZones[n].achievement.Replace(" ", string.Empty)))
                        button.setType(iGUI.iGUIButtonType.Button);
                    else
                        button.setType(iGUI.iGUIButtonType.Margin_Right);
                    counter++;
                }
        }

        // Restarts Game.loadTimer after the slow scene searches, the same way OnLevelWasLoaded
        // sets it.
        Game.loadTimer = Time.time;
        // Closes the loading overlay opened at the start of this method.
        CrossEtcetera.LoadingHide();
    }

    public virtual void backGoals_Click(iGUI.iGUIButton caller)
    {
        // Leaves the goals view and shows the pause menu's buttons again, undoing goals_Click.
        goalsContainer.enabled = false;
        buttonList.enabled = true;
        videoBonus.enabled = true;
        CrossFlurry.LogEvent("GPBackGoalsClick", false);
    }

    /// <summary>
    /// Menu buttons are set to the height PixelCorrect.Y(92, 320), the same height the brake uses.
    /// </summary>
    public virtual void backGoals_Enable(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    public virtual void gpsIcon_Init(iGUI.iGUIImage caller)
    {
        // The GPS icon is shown only when the GPS preference is set. The radar panel itself opens
        // from a click on this icon.
        if (Prefs.GetBool("GPS"))
            caller.enabled = true;
        else
            caller.enabled = false;
    }

    public virtual void gpsIcon_Click(iGUI.iGUIImage caller)
    {
        // Enabling gps is what lets OnGUI draw the radar. gps_Click hides it again on a click.
        gps.enabled = true;
        CrossFlurry.LogEvent("GPSClick", false);
    }

    public virtual void gps_Click(iGUI.iGUIImage caller) => caller.enabled = false;

    public virtual void helpPanel_Init(iGUI.iGUITabPanel caller)
    {
        // The help panel and its close button start hidden. help_Click shows both and close_Click
        // hides both.
        caller.enabled = false;
        close.enabled = false;
    }

    public virtual void landmarksText_Init(iGUI.iGUILabel caller)
    {
        caller.label.text = "These are the\nIsland's most\ninteresting\nnooks & crannies!\nSome of these\nmight be difficult\nto find. Do your\nbest and try to\nfind them all!";
        // All four help labels use the same rect (0, 0.5, 0.15, 0.8) in setPositionAndSize.
        caller.setPositionAndSize(new Rect(0, 0.5f, 0.15f, 0.8f));
    }

    public virtual void landingPadsText_Init(iGUI.iGUILabel caller)
    {
        caller.label.text = "Landing Pads are\nscattered about\nthe island to test\nyour touch & go\nskills. Gently\ntouch down and\nquickly pull\nback up!";
        caller.setPositionAndSize(new Rect(0, 0.5f, 0.15f, 0.8f));
    }

    public virtual void speedZonesText_Init(iGUI.iGUILabel caller)
    {
        caller.label.text = "Fly through these\nzones after\nactivating your\nturbo boost! Be\ncareful though\nsome of them are\nin tight spots!";
        caller.setPositionAndSize(new Rect(0, 0.5f, 0.15f, 0.8f));
    }

    public virtual void crashZonesText_Init(iGUI.iGUILabel caller)
    {
        caller.label.text = "These are the\ntrickiest to\ncollect. In order\nto gather Crash\nZones you must\ncrash your plane\nand bounce it off\nthe ground into\nthe Crash Zone!\nGood luck!";
        caller.setPositionAndSize(new Rect(0, 0.5f, 0.15f, 0.8f));
    }

    public virtual void close_Click(iGUI.iGUIImage caller)
    {
        helpPanel.enabled = false;
        close.enabled = false;
        flightContainer.enabled = true;
        // A timeScale of 0 means help or the pause menu stopped time. Calling Pause then sets it
        // back to 1 and restores the HUD, so closing help resumes the flight even when help was
        // opened from the pause menu.
        if (Time.timeScale == 0)
            Pause();
        CrossFlurry.LogEvent("HelpCloseClick", false);
    }

    public virtual void help_Click(iGUI.iGUIImage caller)
    {
        helpPanel.enabled = true;
        close.enabled = true;
        flightContainer.enabled = false;
        // A running flight is frozen by setting timeScale to 0. If time was already stopped by the
        // pause menu, only the status text is hidden.
        if (Time.timeScale == 1)
            Time.timeScale = 0;
        else
            statusText.enabled = false;
        CrossFlurry.LogEvent("HelpClick", false);
    }

    public virtual void brake_Init(iGUI.iGUIButton caller)
    {
        // Sizes the brake through its style and also directly. brake_Enable does the same, and the
        // first OnGUI repeats it right after setting the skin.
        caller.style.stretchWidth = true;
        caller.style.stretchHeight = true;
        caller.style.fixedWidth = PixelCorrect.X(92, 480);
        caller.style.fixedHeight = PixelCorrect.Y(92, 320);
        caller.setWidth(PixelCorrect.X(92, 480));
        caller.setHeight(PixelCorrect.Y(92, 320));
    }

    public virtual void brake_Enable(iGUI.iGUIButton caller)
    {
        caller.style.stretchWidth = true;
        caller.style.stretchHeight = true;
        caller.style.fixedWidth = PixelCorrect.X(92, 480);
        caller.style.fixedHeight = PixelCorrect.Y(92, 320);
        caller.setWidth(PixelCorrect.X(92, 480));
        caller.setHeight(PixelCorrect.Y(92, 320));
    }

    public virtual void brake_Click(iGUI.iGUIButton caller)
    {
        if (flightController == null)
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        // Records the brake time, then sets throttle to 5. It sets 0 instead while collidingTimer
        // is less than 0.1 s behind Time.time. Example: collidingTimer 10.0 at time 10.05 gives 0
        // (10.1 > 10.05); at time 10.2 it gives 5.
        flightController.useBrakeTime = Time.time;
        if (flightController.collidingTimer + .1f <= Time.time)
            flightController.throttle = 5;
        else
            flightController.throttle = 0;
    }

    public virtual void level_Click(iGUI.iGUIImage caller)
    {
        if (flightController == null)
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        // The level icon asks the flight controller to recalibrate.
        flightController.Calibrate();
    }

    public virtual void OnGUI()
    {
        // The skin is chosen on the first OnGUI call only, guarded by retinaSwitch. The brake's
        // fixed size is then reapplied under the new skin.
        if (!retinaSwitch)
        {
            if (Screen.dpi < 215)
                root1.setSkin(guiSkinLow);
            else
                root1.setSkin(guiSkinRetina);
            brake.style.stretchWidth = true;
            brake.style.stretchHeight = true;
            brake.style.fixedWidth = PixelCorrect.X(92, 480);
            brake.style.fixedHeight = PixelCorrect.Y(92, 320);
            brake.setWidth(PixelCorrect.X(92, 480));
            brake.setHeight(PixelCorrect.Y(92, 320));
            retinaSwitch = true;
        }

        Camera camera;
        // Nothing is drawn until Game has both a camera and a current heading. The skin step above
        // still runs before this check.
        if (Game.camera != null && Game.currentHeading != null)
            camera = Game.camera.camera;
        else
            return;
        // The radar draws only while the gps panel is open and the flight has not ended.
        if (gps.enabled && !Game.crashed && !Game.outOfTime)
        {
            if (landmarks == null)
                landmarks = (Landmark[])FindObjectsOfType(typeof(Landmark));
            if (landingPads == null)
                landingPads = (LandingPad[])FindObjectsOfType(typeof(LandingPad));
            if (speedZones == null)
                speedZones = (SpeedZone[])FindObjectsOfType(typeof(SpeedZone));
            if (crashZones == null)
                crashZones = (CrashZone[])FindObjectsOfType(typeof(CrashZone));
            int index;
            index = 0;
            Vector3 targ;
            targ = Vector3.zero;
            // The radar area comes from the camera's pixel rect. Example: a 960 by 640 view gives
            // x = 480 - 141.2 = 338.8, y = 640 - 230.6 = 409.4, width 280.3 and height 148.8.
            // Blips whose point falls outside this area are not drawn.
            float x = camera.pixelRect.width / 2 - camera.pixelRect.width / 6.8f;
            float y = camera.pixelRect.height - camera.pixelRect.height / 2.775f;
            float width = camera.pixelRect.width / 3.425f;
            Rect mapRect = new Rect(x, y, width, camera.pixelRect.height / 4.3f);

            index = 0;
            for (; index < landmarks.Length; index++)
                if (landmarks[index].collider.enabled)
                {
                    targ = camera.WorldToScreenPoint(landmarks[index].transform.position);
                    // The flat offset, heading minus goal with height zeroed, is turned into
                    // camera-local axes, so the radar turns with the view. Example: targ.x 40 and
                    // targ.z -80 give reference points 240 - 10 = 230 and 240 - 20 = 220. The int
                    // cast truncates, and PixelCorrect then scales both.
                    targ = camera.transform.InverseTransformDirection(Game.currentHeading.transform.position.x - landmarks[index].transform.position.x, 0, Game.currentHeading.transform.position.z - landmarks[index].transform.position.z);
                    // The blip is drawn only when its point lies inside mapRect. It is centred by
                    // subtracting PixelCorrect 5 from each coordinate.
                    if (mapRect.Contains(new Vector2(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320))))
                        GUI.DrawTexture(new Rect(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480) - PixelCorrect.X(5, 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320) - PixelCorrect.Y(5, 320), PixelCorrect.X(10, 480), PixelCorrect.X(10, 480)), landmarkBlip);
                }

            index = 0;
            for (; index < landingPads.Length; index++)
                if (landingPads[index].collider.enabled)
                {
                    // Landing pads are placed exactly as landmarks are, using landingPadBlip.
                    targ = camera.WorldToScreenPoint(landingPads[index].transform.position);
                    targ = camera.transform.InverseTransformDirection(Game.currentHeading.transform.position.x - landingPads[index].transform.position.x, 0, Game.currentHeading.transform.position.z - landingPads[index].transform.position.z);
                    if (mapRect.Contains(new Vector2(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320))))
                        GUI.DrawTexture(new Rect(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480) - PixelCorrect.X(5, 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320) - PixelCorrect.Y(5, 320), PixelCorrect.X(10, 480), PixelCorrect.X(10, 480)), landingPadBlip);
                }

            index = 0;
            for (; index < speedZones.Length; index++)
                if (speedZones[index].collider.enabled)
                {
                    // Speed zones are placed the same way, using speedZoneBlip.
                    targ = camera.WorldToScreenPoint(speedZones[index].transform.position);
                    targ = camera.transform.InverseTransformDirection(Game.currentHeading.transform.position.x - speedZones[index].transform.position.x, 0, Game.currentHeading.transform.position.z - speedZones[index].transform.position.z);
                    if (mapRect.Contains(new Vector2(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320))))
                        GUI.DrawTexture(new Rect(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480) - PixelCorrect.X(5, 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320) - PixelCorrect.Y(5, 320), PixelCorrect.X(10, 480), PixelCorrect.X(10, 480)), speedZoneBlip);
                }

            index = 0;
            for (; index < crashZones.Length; index++)
                if (crashZones[index].collider.enabled)
                {
                    // Crash zones are placed the same way, using crashZoneBlip.
                    targ = camera.WorldToScreenPoint(crashZones[index].transform.position);
                    targ = camera.transform.InverseTransformDirection(Game.currentHeading.transform.position.x - crashZones[index].transform.position.x, 0, Game.currentHeading.transform.position.z - crashZones[index].transform.position.z);
                    if (mapRect.Contains(new Vector2(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320))))
                        GUI.DrawTexture(new Rect(camera.pixelRect.x + PixelCorrect.X((int)(240 - targ.x / 4), 480) - PixelCorrect.X(5, 480), camera.pixelRect.y + PixelCorrect.Y((int)(240 + targ.z / 4), 320) - PixelCorrect.Y(5, 320), PixelCorrect.X(10, 480), PixelCorrect.X(10, 480)), crashZoneBlip);
                }
        }
    }

    public virtual void continueButton_Click(iGUI.iGUIButton caller)
    {
        // Resumes through Pause, which sees timeScale 0 and restores the HUD.
        Pause();
        CrossFlurry.LogEvent("Unpause", false);
    }

    /// <summary>
    /// The pause icon and the continue button both switch state through Pause.
    /// </summary>
    public virtual void pause_Click(iGUI.iGUIImage caller) => Pause();

    public virtual void Pause()
    {
        // Preferences are saved on every pause and resume, before the early return.
        Prefs.Synchronize();
        if (flightController == null)
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        // After a crash or an empty tank, pausing is ignored. In that case FixedUpdate brings up
        // the menu instead.
        if (Game.crashed || Game.outOfTime) return;
        // Pausing needs timeScale to be exactly 1. Any other value resumes the flight at 1.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            ShowMenu();
        }
        else
        {
            Time.timeScale = 1;
            // Resuming clears and hides the status text. FixedUpdate reads the text's enabled flag
            // to decide whether the end-of-flight menu is still needed.
            statusText.label.text = string.Empty;
            statusText.enabled = false;
            buttonList.enabled = false;
            videoBonus.enabled = false;
            flightContainer.enabled = true;
        }
    }

    /// <summary>
    /// The pause menu's parts in place of the HUD: the goals collected, the buttons (continue,
    /// goals, leaders, restart, quit) and the video bonus. Pause shows them, and so does the end
    /// of a flight (a crash or an empty tank), with time still running.
    /// </summary>
    public virtual void ShowMenu()
    {
        statusText.enabled = true;
        if (retinaSwitch)
            statusText.label.text = "PAUSED You have collected " + Game.goalsCollected + " - Goals this flight!";
        else
            statusText.label.text = "PAUSED You have collected " + Game.goalsCollected + " - Goals this flight!";
        buttonList.enabled = true;
        videoBonus.enabled = true;
        flightContainer.enabled = false;
    }

    /// <summary>
    /// The menu buttons start hidden until Pause or the end of a flight shows them.
    /// </summary>
    public virtual void buttonList_Init(iGUI.iGUIListBox caller) => caller.enabled = false;

    public virtual void videoBonus_Init(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    public virtual void videoBonus_Click(iGUI.iGUIButton caller)
    {
        // Logs the flag. Once Game.videoClicked is set, further clicks do nothing.
        Debug.Log(Game.videoClicked + string.Empty);
        if (!Game.videoClicked)
            PlayVungle();
    }

    public virtual void PlayVungle()
    {
        // Game.videoClicked allows one modal ad until quit_Click clears it. The view-will-appear
        // event added here is removed in quit_Click.
        if (!Game.videoClicked)
        {
            CrossVungle.AddVungleViewWillAppearEvent();
            CrossVungle.PlayModalAd(false);
            Game.videoClicked = true;
        }
    }

    public virtual void leaders_Enable(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    /// <summary>
    /// Opens the leaderboard with its fixed id.
    /// </summary>
    public virtual void leaders_Click(iGUI.iGUIButton caller) => CrossLeaderboard.Show("CityIslandSpeedCollectors");

    public virtual void goals_Enable(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    public virtual void goals_Click(iGUI.iGUIButton caller)
    {
        // Hides the menu buttons, rebuilds the list behind a loading overlay, then shows the goals
        // container. Outside collect mode the container is still shown, with its old contents.
        // backGoals_Click reverses these steps.
        buttonList.enabled = false;
        videoBonus.enabled = false;
        PopulateGoalsList();
        goalsContainer.enabled = true;
    }

    /// <summary>
    /// The flag is not read; the achievements UI opens either way.
    /// </summary>
    public virtual void HandleAuthentication(bool flag) => Social.ShowAchievementsUI();

    public virtual void quit_Click(iGUI.iGUIButton caller)
    {
        // Saves preferences, removes the ad event and clears videoClicked before loading the title
        // scene, so a later flight can offer the video again.
        Prefs.Synchronize();
        CrossEtcetera.LoadingShow(new string[] { "Loading", "This might take a while..." });
        CrossVungle.RemoveVungleViewWillAppearEvent();
        Game.videoClicked = false;
        Resources.UnloadUnusedAssets();
        Application.LoadLevel(Scenes.Title);
    }

    public virtual void quit_Enable(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    public virtual void fuel_Init(iGUI.iGUIProgressBar caller)
    {
        // Collect mode gets a tank of 100. Since FixedUpdate drains one unit per second of moving
        // flight, that allows 100 seconds above speed 5. Other modes get 100000000, which play
        // will not use up.
        if (Game.collectMode)
        {
            caller.max = 100;
            caller.value = caller.max;
        }
        else
        {
            caller.max = 100000000;
            caller.value = caller.max;
        }
    }

    /// <summary>
    /// Restarts by running the ReloadPlane coroutine on this component.
    /// </summary>
    public virtual void restart_Click(iGUI.iGUIButton caller) => StartCoroutine_Auto(ReloadPlane());

    public virtual void restart_Enable(iGUI.iGUIButton caller) => caller.setHeight(PixelCorrect.Y(92, 320));

    public virtual void statusText_Init(iGUI.iGUIButton caller)
    {
        caller.setHeight(PixelCorrect.Y(92, 320));
        // Shows GET READY whenever the status text is set up or enabled. ShowMenu writes its own
        // text after enabling it.
        caller.label.text = "GET READY";
    }

    public virtual void statusText_Enable(iGUI.iGUIButton caller)
    {
        caller.setHeight(PixelCorrect.Y(92, 320));
        caller.label.text = "GET READY";
    }

    public virtual void turbo_Enable(iGUI.iGUIButton caller)
    {
        // The turbo button is taller than the other buttons: PixelCorrect.Y(200, 320) against 92.
        caller.setWidth(PixelCorrect.X(92, 480));
        caller.setHeight(PixelCorrect.Y(200, 320));
    }

    public virtual void turbo_Click(iGUI.iGUIButton caller)
    {
        if (flightController == null)
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        // A turbo starts only when none is running and turboMaxed is false. Its sound plays only
        // if the turbo audio source is enabled, and useTurboTime records the start time.
        if (!flightController.usingTurbo && !flightController.turboMaxed)
        {
            if (flightController.turboAudio.audio.enabled)
                flightController.turboAudio.audio.PlayOneShot(flightController.turboSound);
            flightController.usingTurbo = true;
            flightController.useTurboTime = Time.time;
        }
    }

    public virtual void OnLevelWasLoaded(int levelNum)
    {
        // Level 0 is skipped. For any other level, ORing 1 << i for i from 0 to 31 leaves the Sun
        // light's culling mask at -1, so it lights every layer.
        if (levelNum == 0)
            return;
        Resources.UnloadUnusedAssets();
        Game.loadTimer = Time.time;
        GameObject sun = GameObject.Find("Sun");
        for (var i = 0; i < 32; i++)
            sun.light.cullingMask |= 1 << i;
    }

    public virtual void FixedUpdate()
    {
        if (flightController == null)
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        if (flightController == null)
            return;
        // Fuel drops by the step time only while the plane has not crashed and its velocity is
        // above 5, so fuel counts seconds of moving flight. At 0 or below, the flight is marked
        // out of time.
        if (!Game.crashed && flightController.velocity > 5)
            fuel.value = fuel.value - Time.deltaTime;
        if (fuel.value <= 0)
            Game.outOfTime = true;
        // A flight ended by a crash or an empty tank shows the pause menu once (the status text
        // stays up after it), so restart and quit can be reached.
        if ((Game.crashed || Game.outOfTime) && !statusText.enabled)
            ShowMenu();
        // The gauge's 0..150 range is the throttle's: it stands at maxThrottle while the turbo
        // runs and falls as the boost fades.
        turboGauge.value = flightController.throttle;
    }

    /// <summary>
    /// Ignores its flag and only writes a log line.
    /// </summary>
    public virtual void GameCenterProgress(bool flag) => Debug.Log("Game Center Progress recorded");
}
