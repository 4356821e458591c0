/*
 * Runs the title-screen menu of a flight game. Each button handler moves between panels by
 * switching one container's enabled flag off and another's on. Awake and Start set up the ad,
 * offer, analytics, purchase and sign-in SDKs and restore the saved airplane choice. Airplanes,
 * the upgrade and the extra islands are bought with a shared "Credits" balance kept in Prefs; when
 * the balance is too small, the bank window opens to sell more. The goal lists are built from
 * Landmark, LandingPad, SpeedZone and CrashZone objects found in the loaded scene, and Update
 * redraws the balance and price labels every frame.
 */
using System;
using iGUI;
using UnityEngine;
using System.Collections;

/// <summary>
/// MonoBehaviour behind the title menu; iGUI reaches its handlers through names of the form
/// element_Click, _Init, _Enable or _ValueChange, and other scripts reach it through the static
/// instance.
/// </summary>
[Serializable]
public class iGUICode_Title : MonoBehaviour 
{
	/// <summary>
	/// Tap points read in TapPointsLoaded and held until TapPointsSpent adds them to Credits; it is
	/// cleared to 0 after a spend or a spend error.
	/// </summary>
	int TapjoyPluginCredits;
	
	/// <summary>
	/// Set in Awake to the latest title object and returned by getInstance.
	/// </summary>
	static iGUICode_Title instance;
	
	/// <summary>
	/// Menu containers and their controls. Handlers show one panel by disabling the current
	/// container and enabling the next.
	/// </summary>
	[HideInInspector]
	public iGUIContainer playContainer;
	[HideInInspector]
	public iGUIButton backPlay;
	[HideInInspector]
	public iGUIButton freeFlight;
	[HideInInspector]
	public iGUIButton collectMode;
	[HideInInspector]
	public iGUIContainer creditsContainer;
	[HideInInspector]
	public iGUIListBox creditsList;
	[HideInInspector]
	public iGUIImage creditsBG;
	[HideInInspector]
	public iGUIImage closeCredits;
	[HideInInspector]
	public iGUIContainer optionsContainer;
	[HideInInspector]
	public iGUICheckboxGroup soundCheckbox;
	[HideInInspector]
	public iGUIButton resetAchievements;
	[HideInInspector]
	public iGUIButton credits;
	[HideInInspector]
	public iGUIButton back;
	[HideInInspector]
	public iGUIContainer airplaneContainer;
	[HideInInspector]
	public iGUIButton selectAirplane;
	[HideInInspector]
	public iGUIImage nextPlane;
	[HideInInspector]
	public iGUIImage lastPlane;
	[HideInInspector]
	public iGUIButton airplaneAccount;
	[HideInInspector]
	public iGUIButton airplaneCost;
	[HideInInspector]
	public iGUIWindow bankWindow;
	[HideInInspector]
	public iGUIButton get100_000;
	[HideInInspector]
	public iGUIButton get400_000;
	[HideInInspector]
	public iGUIButton get1_000_000;
	[HideInInspector]
	public iGUIButton offerWall;
	[HideInInspector]
	public iGUIButton videoBonus;
	[HideInInspector]
	public iGUIButton closeBank;
	[HideInInspector]
	public iGUIContainer titleContainer;
	[HideInInspector]
	public iGUIButton airplane;
	[HideInInspector]
	public iGUIButton upgrade;
	[HideInInspector]
	public iGUIButton facebook;
	[HideInInspector]
	public iGUIButton twitter;
	[HideInInspector]
	public iGUIListBox buttonListLeft;
	[HideInInspector]
	public iGUIListBox buttonListRight;
	[HideInInspector]
	public iGUIImage title;
	[HideInInspector]
	public iGUIButton options;
	[HideInInspector]
	public iGUIButton play;
	[HideInInspector]
	public iGUIContainer upgradeContainer;
	[HideInInspector]
	public iGUIButton backUpgrade;
	[HideInInspector]
	public iGUIButton getUpgrade;
	[HideInInspector]
	public iGUIButton upgradeCost;
	[HideInInspector]
	public iGUIButton upgradeAccount;
	[HideInInspector]
	public iGUIContainer achievementsContainer;
	[HideInInspector]
	public iGUIButton backAchievements;
	[HideInInspector]
	public iGUIButton goals;
	[HideInInspector]
	public iGUIButton leaders;
	[HideInInspector]
	public iGUIContainer moreContainer;
	[HideInInspector]
	public iGUIButton backMore;
	[HideInInspector]
	public iGUIButton moreGames;
	[HideInInspector]
	public iGUIButton makeGames;
	[HideInInspector]
	public iGUIContainer levelContainer;
	[HideInInspector]
	public iGUIButton swipeToSelect;
	[HideInInspector]
	public iGUIButton playCityIsland;
	[HideInInspector]
	public iGUIButton playSkullIsland;
	[HideInInspector]
	public iGUIButton playAuroraIsland;
	[HideInInspector]
	public iGUIButton skullIslandCost;
	[HideInInspector]
	public iGUIButton auroraIslandCost;
	[HideInInspector]
	public iGUIButton skullIslandAccount;
	[HideInInspector]
	public iGUIButton auroraIslandAccount;
	[HideInInspector]
	public iGUIButton levelBack;
	[HideInInspector]
	public iGUIContainer goalsContainer;
	[HideInInspector]
	public iGUIButton backGoals;
	[HideInInspector]
	public iGUIButton cityIslandGoals;
	[HideInInspector]
	public iGUIButton skullIslandGoals;
	[HideInInspector]
	public iGUIContainer cityIslandGoalsContainer;
	[HideInInspector]
	public iGUIButton backCityIslandGoals;
	[HideInInspector]
	public iGUIListBox cityIslandGoalsList;
	[HideInInspector]
	public iGUIContainer skullIslandGoalsContainer;
	[HideInInspector]
	public iGUIButton backSkullIslandGoals;
	[HideInInspector]
	public iGUIListBox skullIslandGoalsList;
	[HideInInspector]
	public iGUIContainer auroraIslandGoalsContainer;
	[HideInInspector]
	public iGUIButton backAuroraIslandGoals;
	[HideInInspector]
	public iGUIListBox auroraIslandGoalsList;
	[HideInInspector]
	public iGUITextarea cityIslandGoalDescription;
	[HideInInspector]
	public iGUITextarea auroraIslandGoalDescription;
	[HideInInspector]
	public iGUITextarea skullIslandGoalDescription;
	[HideInInspector]
	public iGUILabel debug;
	[HideInInspector]
	public iGUIRoot root1;
	[HideInInspector]
	public iGUIButton appODay;
	
	/// <summary>
	/// Preview models, one per airplane; Game.airplaneNumber indexes this array, and only the
	/// selected entry is left active.
	/// </summary>
	public GameObject[] airplanes;

	/// <summary>
	/// Airplane price by airplane index; the "Airplane"+index flag marks a plane as owned, so this
	/// price applies only while that flag is false.
	/// </summary>
	public int[] airplanePrices;
	/// <summary>
	/// Only element 0 is read, as the price of the item owned under the "GPS" flag.
	/// </summary>
	public int[] upgradePrices;
	/// <summary>
	/// Element 2 prices Skull Island and element 1 prices Aurora Island.
	/// </summary>
	public int[] levelPrices;
	
	/// <summary>
	/// OnGUI applies one of these two skins to root1, picked by screen density.
	/// </summary>
	public GUISkin guiSkinLow;
	public GUISkin guiSkinRetina;
	
	/// <summary>
	/// Becomes true after OnGUI has applied a skin, so the dpi check runs once per scene load.
	/// </summary>
	private bool retinaSwitch;
	
	/// <summary>
	/// Prepares the scene before the first frame: frees unused assets, keeps the screen awake, sets
	/// instance, resets Game state, then starts the SDKs.
	/// </summary>
	public virtual void Awake()
	{
		Resources.UnloadUnusedAssets();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		instance = this;
		
		Game.Reset();
		
		// The same threshold is applied to buttons and images so both element kinds react alike.
		iGUIButton.maxPositionDiffSqr = 1500;
		iGUIImage.maxPositionDiffSqr = 1500;
		
		CrossEtcetera.LoadingHide();
		
		// Caches the "default" interstitial now so more_Click can show it without waiting to load.
		Chartboost.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", "YOUR_CHARTBOOST_APP_ID_2", "YOUR_CHARTBOOST_APP_SIGNATURE_2", true);
		Chartboost.cacheInterstitial("default");

		
		// The callback handler is this GameObject's name, which is how the Tapjoy callbacks below
		// (TapjoyPluginConnectSuccess, TapPointsLoaded and others) reach this script.
		TapjoyPlugin.SetCallbackHandler(this.name);
		// Attaches the current thread to the Java VM before the plugin makes its Android calls.
		AndroidJNI.AttachCurrentThread();
		TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID","YOUR_TAPJOY_SECRET_KEY"); 
		
		CrossFlurry.StartSession("YOUR_FLURRY_API_KEY");
		// The Amazon build asks for product data at startup; the Google Play build sets up
		// purchases only after sign-in succeeds, in GamePlayServicesAuthenticated.
		if(CrossPlatform.build == "Amazon")
			CrossIAP.RequestProductData();
		
		if(CrossPlatform.build == "GooglePlay"){
			GPGManager.authenticationSucceededEvent += delegate { GamePlayServicesAuthenticated(); };
			PlayGameServices.authenticate();
		}
		
		CrossFlurry.SetSessionReportsOnCloseEnabled(true);
		CrossFlurry.SetSessionReportsOnPauseEnabled(true);
	}
	
	/// <summary>
	/// Runs after Google Play Games sign-in succeeds: starts in-app billing, then reloads Prefs.
	/// </summary>
	public virtual void GamePlayServicesAuthenticated()
	{
		CrossIAP.Init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
		Prefs.Load();
	}
	
	/// <summary>
	/// Coroutine that starts the video SDK (cache size 1), then after one second restores the saved
	/// airplane and shows only that plane's model.
	/// </summary>
	public virtual IEnumerator Start()
	{
		CrossVungle.StartWithAppID("YOUR_VUNGLE_APP_ID");
		CrossVungle.SetCacheSize(1);
		
		yield return new WaitForSeconds(1f);
		
		
		
		int i=0;
		
		// Airplane 0 is always marked as owned, so the fallback below always points at a plane the
		// player has.
		Prefs.SetBool("Airplane0",true);
		Game.airplaneNumber = Prefs.GetInt("AirplaneNumber");
		
		// lastPlane_Click and nextPlane_Click save AirplaneNumber even for a plane that was only
		// browsed. If that plane is not owned, the choice goes back to 0 here. Example: saved 2
		// with "Airplane2" false gives airplaneNumber 0.
		if(!Prefs.GetBool("Airplane"+Game.airplaneNumber)){
			Game.airplaneNumber = 0;
			Prefs.SetInt("AirplaneNumber",0);
		}
		
		// Activates the chosen model first; the loop then deactivates every other entry.
		airplanes[Game.airplaneNumber].SetActiveRecursively(true);
		
		for(i=0;i<airplanes.Length;i++){
			if(i!=Game.airplaneNumber){
				airplanes[i].SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// First step of the Tapjoy chain: after a connect, ask for the point balance, which comes back
	/// through TapPointsLoaded.
	/// </summary>
	public virtual void TapjoyPluginConnectSuccess()
	{
		Debug.Log("TapjoyPluginConnectSuccess");
		TapjoyPlugin.GetTapPoints();
	}
	
	/// <summary>
	/// Records the point balance and then spends all of it, so the points move into the game's own
	/// Credits once TapPointsSpent fires. Example: 500 points gives TapjoyPluginCredits 500 and a
	/// request to spend 500.
	/// </summary>
	public virtual void TapPointsLoaded()
	{
		Debug.Log("TapPointsLoaded " + TapjoyPlugin.QueryTapPoints());
		TapjoyPluginCredits = TapjoyPlugin.QueryTapPoints();
		TapjoyPlugin.SpendTapPoints(TapjoyPlugin.QueryTapPoints());
	}
	
	public virtual void TapPointsLoadedError()
	{
		Debug.Log("TapPointsLoadError");	
	}
	
	/// <summary>
	/// Points were earned, for example through the offer wall, so the balance is fetched again and
	/// flows through TapPointsLoaded and TapPointsSpent.
	/// </summary>
	public virtual void CurrencyEarned(String message)
	{
		Debug.Log("CurrencyEarned");
		TapjoyPlugin.GetTapPoints();
	}
	
	public virtual void VideoAdClosed(String message)
	{
		Debug.Log("VideoAdClosed");	
	}
	
	/// <summary>
	/// Adds the held points to Credits and saves. Example: Credits 1,000 and held 500 gives 1,500,
	/// and the held value goes back to 0 so a later callback cannot add it twice.
	/// </summary>
	public virtual void TapPointsSpent(String message)
	{
		Debug.Log("TapPointsSpent");
		Prefs.SetInt("Credits",Prefs.GetInt("Credits")+TapjoyPluginCredits);
		TapjoyPluginCredits = 0;
		Prefs.Synchronize();
	}
	
	/// <summary>
	/// The spend failed, so the held points are dropped and never reach Credits.
	/// </summary>
	public virtual void TapPointsSpendError(String message)
	{
		Debug.Log("TapPointsSpendError");	
		TapjoyPluginCredits = 0;
	}
	
	
	
	
	
	
	/// <summary>
	/// Returns the title object set in Awake; this is null until an Awake has run.
	/// </summary>
	public static iGUICode_Title getInstance()
	{
		return instance;
	}
	
	/// <summary>
	/// Shows the description of the clicked goal. PopulateGoalsList names each button
	/// index-dash-description, for example "3-Fly under the bridge", which splits into "3" and the
	/// description. A name with any other dash count, such as a description with its own dash,
	/// shows nothing.
	/// </summary>
	public virtual void goalButton_Click(iGUIButton caller)
	{
		string[] goalDescriptions = caller.name.Split("-"[0]);
		
		if(goalDescriptions.Length == 2){
			// A goal button sits inside a list box, and that list box sits in the same container
			// as its description textarea. The button's grandparent is therefore compared with
			// each textarea's parent to find which island's text to set.
			Transform parentTransform = caller.transform.parent.parent;
				
			if(parentTransform == cityIslandGoalDescription.transform.parent){
				cityIslandGoalDescription.setValue(goalDescriptions[1]);
			}
			else if(parentTransform == auroraIslandGoalDescription.transform.parent){
				auroraIslandGoalDescription.setValue(goalDescriptions[1]);
			}
			else if(parentTransform == skullIslandGoalDescription.transform.parent){
				skullIslandGoalDescription.setValue(goalDescriptions[1]);
			}
			
		}

	}
	
	/// <summary>
	/// Rebuilds one island's goal list from the scene. It keeps only objects whose grandparent is
	/// named levelGoalsParent. Landmarks come first in the order they are found; landing pads,
	/// speed zones and crash zones follow, each sorted by the number in its achievement text. A
	/// button's look is type2 when its goal is saved as done and type3 otherwise.
	/// </summary>
	public virtual void PopulateGoalsList(iGUIListBox caller, string levelGoalsParent)
	{
		
		CrossEtcetera.LoadingShow(new string[]{"Loading","This might take a while..."});
		
		// Clears the old buttons so a rebuild does not stack duplicates.
		caller.removeAll();
		
		int i=1;
		
		
		// Runs across all four kinds, so every button's name prefix is unique within the list.
		int goalIndex=0;
		iGUIButton goalButton = null;
		
		
		foreach(Landmark lm in UnityEngine.Object.FindObjectsOfType(typeof(Landmark))){
			if(lm.transform.parent.parent.name == levelGoalsParent){
				goalButton = caller.addElement("iGUIButton") as iGUIButton;
				
				goalButton.name= goalIndex+"-"+lm.description;
				goalButton.label.text = lm.achievement;
				// Routes the new button's clicks to goalButton_Click.
				goalButton.setVariableName("goalButton");
				
				// A landmark's flag key is its achievement text with spaces removed, with no
				// island prefix, e.g. "Big Tower" uses "BigTower".
				if(Prefs.GetBool(lm.achievement.Replace(" ",""))){
					goalButton.setType(iGUIButtonType.type2);
				}
			   	else{
			   		goalButton.setType(iGUIButtonType.type3);
			   	}
	            
				goalIndex++;
			}
	    }
		
		// Sorts the pads by number. For each i from 1 up to the count of all landing pads in the
		// scene (every island's pads included), the inner scan adds the pad whose achievement is
		// "Landing Pad " + i. Example: pads "Landing Pad 2" and "Landing Pad 1" are added as 1,
		// then 2.
		for(i=1;i<=UnityEngine.Object.FindObjectsOfType(typeof(LandingPad)).Length;i++){
			foreach(LandingPad lp in UnityEngine.Object.FindObjectsOfType(typeof(LandingPad))){
				if(lp.transform.parent.parent.name == levelGoalsParent && 
						lp.achievement.Replace("Landing Pad ","") == i+"")
				{
					
					goalButton = caller.addElement("iGUIButton") as iGUIButton;
					
					goalButton.name= goalIndex+"-"+lp.description;
					goalButton.label.text = lp.achievement;
					goalButton.setVariableName("goalButton");
					
					// The key adds the island to the achievement: grandparent "CityIslandGoals"
					// with "Landing Pad 3" gives "CityIslandLandingPad3".
					if(Prefs.GetBool(lp.transform.parent.parent.name.Replace("Goals","")+lp.achievement.Replace(" ",""))){
						goalButton.setType(iGUIButtonType.type2);
					}
				   	else{
				   		goalButton.setType(iGUIButtonType.type3);
				   	}
					
					goalIndex++;
				}
			}
		}
		
		// Same ordering by number as the landing pads, using the "Speed Zone " prefix.
		for(i=1;i<=UnityEngine.Object.FindObjectsOfType(typeof(SpeedZone)).Length;i++){
			foreach(SpeedZone sz in UnityEngine.Object.FindObjectsOfType(typeof(SpeedZone))){
				if(sz.transform.parent.parent.name == levelGoalsParent && 
						sz.achievement.Replace("Speed Zone ","") == i+"")
				{
					
					goalButton = caller.addElement("iGUIButton") as iGUIButton;
					
					goalButton.name= goalIndex+"-"+sz.description;
					goalButton.label.text = sz.achievement;
					goalButton.setVariableName("goalButton");
					
					if(Prefs.GetBool(sz.transform.parent.parent.name.Replace("Goals","")+sz.achievement.Replace(" ",""))){
						goalButton.setType(iGUIButtonType.type2);
					}
				   	else{
				   		goalButton.setType(iGUIButtonType.type3);
				   	}
					
					goalIndex++;
				}
			}
		}
		
		// Same ordering by number, using the "Crash Zone " prefix.
		for(i=1;i<=UnityEngine.Object.FindObjectsOfType(typeof(CrashZone)).Length;i++){
			foreach(CrashZone cz in UnityEngine.Object.FindObjectsOfType(typeof(CrashZone))){
				if(cz.transform.parent.parent.name == levelGoalsParent && 
						cz.achievement.Replace("Crash Zone ","") == i+"")
					
				{
					
					goalButton = caller.addElement("iGUIButton") as iGUIButton;
					
					goalButton.name= goalIndex+"-"+cz.description;
					goalButton.label.text = cz.achievement;
					goalButton.setVariableName("goalButton");
					
					if(Prefs.GetBool(cz.transform.parent.parent.name.Replace("Goals","")+cz.achievement.Replace(" ",""))){
						goalButton.setType(iGUIButtonType.type2);
					}
				   	else{
				   		goalButton.setType(iGUIButtonType.type3);
				   	}
					
					goalIndex++;
				}
			}
		}
		
		Debug.Log("Populated goals list for - "+caller+" "+levelGoalsParent+" count = "+goalIndex);
		
		// Stores the time of this rebuild in Game.loadTimer.
		Game.loadTimer = Time.time;
		
		
		CrossEtcetera.LoadingHide();
	}
	
	public virtual void backAuroraIslandGoals_Click(iGUIButton caller)
	{
		auroraIslandGoalsContainer.enabled = false;
		goalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackAuroraIslandGoalsClick",false);
	}
	/// <summary>
	/// Like the other height handlers, sets the height from PixelCorrect.Y of a fixed value (92 for
	/// most buttons here).
	/// </summary>
	public virtual void backAuroraIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backSkullIslandGoals_Click(iGUIButton caller)
	{
		skullIslandGoalsContainer.enabled = false;
		goalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackSkullIslandGoalsClick",false);
	}
	public virtual void backSkullIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backCityIslandGoals_Click(iGUIButton caller)
	{
		cityIslandGoalsContainer.enabled = false;
		goalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackCityIslandGoalsClick",false);
	}
	public virtual void backCityIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	
	/// <summary>
	/// The list is rebuilt on every visit, so goals finished since the last visit show in their new
	/// state.
	/// </summary>
	public virtual void auroraIslandGoals_Click(iGUIButton caller)
	{
		goalsContainer.enabled = false;
		PopulateGoalsList(auroraIslandGoalsList,"AuroraIslandGoals");
		auroraIslandGoalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("AuroraIslandGoals",false);
	}
	
	public virtual void auroraIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void skullIslandGoals_Click(iGUIButton caller)
	{
		goalsContainer.enabled = false;
		PopulateGoalsList(skullIslandGoalsList,"SkullIslandGoals");
		skullIslandGoalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("SkullIslandGoals",false);
	}
	
	public virtual void skullIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void cityIslandGoals_Click(iGUIButton caller)
	{
		goalsContainer.enabled = false;
		PopulateGoalsList(cityIslandGoalsList,"CityIslandGoals");
		cityIslandGoalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("CityIslandGoalsClick",false);
	}
	
	public virtual void cityIslandGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backGoals_Click(iGUIButton caller)
	{
		goalsContainer.enabled = false;
		achievementsContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackGoalsClick",false);
	}
	
	public virtual void backGoals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// The click does nothing; only the height is set below, from PixelCorrect.Y(35).
	/// </summary>
	public virtual void appODay_Click(iGUIButton caller)
	{
	}
	
	public virtual void appODay_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(35));
	}
	
	public virtual void achievements_Click(iGUIButton caller)
	{
		titleContainer.enabled = false;
		achievementsContainer.enabled = true;
		
		CrossFlurry.LogEvent("AchievementClick",false);
	}
	public virtual void achievements_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// Shows the Chartboost interstitial cached in Awake.
	/// </summary>
	public virtual void more_Click(iGUIButton caller)
	{
		Chartboost.showInterstitial("default");
		
		CrossFlurry.LogEvent("MoreClick",false);
	}
	public virtual void more_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// The container _Init handlers hide every panel at startup except titleContainer, which
	/// titleContainer_Init enables.
	/// </summary>
	public virtual void moreContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}
	
	public virtual void achievementsContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}
	
	public virtual void upgradeContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}
	
	public virtual void upgrade_Click(iGUIButton caller)
	{
		titleContainer.enabled = false;
		upgradeContainer.enabled = true;
		
		CrossFlurry.LogEvent("UpgradeClick",false);
	}
	public virtual void upgrade_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	/// <summary>
	/// Buys the item behind the "GPS" flag. If it is already owned the button goes back to the
	/// title. If not, the price is taken from Credits when there is enough, and otherwise the bank
	/// window opens. Example: 60,000 credits and price 50,000 leaves 10,000 with "GPS" set.
	/// </summary>
	public virtual void getUpgrade_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("GetUpgradeClick",false);
		
		if(Prefs.GetBool("GPS")){
			upgradeContainer.enabled = false;
			titleContainer.enabled = true;
		}
		else{
			if(Prefs.GetInt("Credits")>=upgradePrices[0]){
				Prefs.SetInt("Credits",Prefs.GetInt("Credits")-upgradePrices[0]);
				
				Prefs.SetBool("GPS",true);
				upgradeCost.label.text = "You own it!";
				
				Prefs.Synchronize();
			}
			else{
				bankWindow.enabled = true;
				
				CrossFlurry.LogEvent("BankWindowEnabledUpgrade",false);
			}
		}
	}
	public virtual void getUpgrade_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	public virtual void upgradeAccount_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	/// <summary>
	/// Marks the item as owned when the flag is already set; Update also rewrites this label every
	/// frame.
	/// </summary>
	public virtual void upgradeCost_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("GPS")){
			upgradeCost.label.text = "You own it!";
		}
	}
	
	public virtual void videoBonus_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	/// <summary>
	/// Game.videoClicked allows one video per title visit; the island launch handlers clear it
	/// again.
	/// </summary>
	public virtual void videoBonus_Click(iGUIButton caller)
	{
		Debug.Log(Game.videoClicked+"");
		
		if(Game.videoClicked == false){
			PlayVungle();
		}
	}
	/// <summary>
	/// Sets videoClicked right after starting the ad, so a second click before the flag is cleared
	/// plays nothing.
	/// </summary>
	public virtual void PlayVungle()
	{
		if(Game.videoClicked == false){
			CrossVungle.AddVungleViewWillAppearEvent();
			CrossVungle.PlayModalAd(false);
			Game.videoClicked = true;
		}		
	}
	
	public virtual void offerWall_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	/// <summary>
	/// Points earned on the offer wall come back through CurrencyEarned and the Tapjoy spend chain.
	/// </summary>
	public virtual void offerWall_Click(iGUIButton caller)
	{
		TapjoyPlugin.ShowOffers();
	}
	
	public virtual void get100_000_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	/// <summary>
	/// The buy buttons only start a purchase of the product id shown, and only when CanMakePayments
	/// is true. Credits are not added here.
	/// </summary>
	public virtual void get100_000_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("100_000Click",false);
		
		if(CrossIAP.CanMakePayments())
		{
			CrossIAP.PurchaseProduct("airspinCredits100_000",1);
		}
	}
	
	public virtual void get400_000_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	public virtual void get400_000_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("400_000Click",false);
		
		if(CrossIAP.CanMakePayments())
		{
			CrossFlurry.LogEvent("400_000CanMakePayments",false);
			CrossIAP.PurchaseProduct("airspinCredits400_000",1);
		}
	}
	
	public virtual void get1_000_000_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	public virtual void get1_000_000_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("1_000_000Click",false);
		
		if(CrossIAP.CanMakePayments())
		{
			CrossFlurry.LogEvent("1_000_000CanMakePayments",false);
			CrossIAP.PurchaseProduct("airspinCredits1_000_000",1);
		}
	}
	
	public virtual void get3_000_000_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	public virtual void get3_000_000_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("3_000_000Click",false);
		
		if(CrossIAP.CanMakePayments())
		{
			CrossFlurry.LogEvent("3_000_000CanMakePayments",false);
			CrossIAP.PurchaseProduct("airspinCredits3_000_000",1);
		}
	}

	public virtual void closeBank_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	public virtual void closeBank_Click(iGUIButton caller)
	{
		bankWindow.enabled = false;
		
		CrossFlurry.LogEvent("CloseBankClick",false);
	}
	
	public virtual void lastPlane_Init(iGUIImage caller)
	{
		caller.setHeight(PixelCorrect.Y(46));
	}
	
	/// <summary>
	/// Steps the preview back one plane and wraps at the start. Example: with 4 planes, 0 becomes
	/// 3. The cost label shows the price unless the plane is owned.
	/// </summary>
	public virtual void lastPlane_Click(iGUIImage caller)
	{
		airplanes[Game.airplaneNumber].SetActiveRecursively(false);
		
		Game.airplaneNumber--;
		
		if(Game.airplaneNumber < 0)
			Game.airplaneNumber = airplanes.Length-1;
		
		
		airplanes[Game.airplaneNumber].SetActiveRecursively(true);
		
		CrossFlurry.LogEvent("ShowAirplaneLast"+Game.airplaneNumber,false);
		
		if(Prefs.GetBool("Airplane"+Game.airplaneNumber)){
			airplaneCost.label.text = "Cost: You own it!";
		}
		else{
			// The "#" format groups thousands, so 150000 shows as "150,000".
			airplaneCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", airplanePrices[Game.airplaneNumber]);
		}
		
		// The choice is saved even when the plane is not owned; Start sends it back to 0 on the
		// next load in that case.
		Prefs.SetInt("AirplaneNumber",Game.airplaneNumber);
	}
	
	public virtual void nextPlane_Init(iGUIImage caller)
	{
		caller.setHeight(PixelCorrect.Y(46));
	}
	
	/// <summary>
	/// Steps the preview forward one plane and wraps at the end. Example: with 4 planes, 3 becomes
	/// 0.
	/// </summary>
	public virtual void nextPlane_Click(iGUIImage caller)
	{
		airplanes[Game.airplaneNumber].SetActiveRecursively(false);
		
		Game.airplaneNumber++;
		
		if(Game.airplaneNumber == airplanes.Length)
			Game.airplaneNumber = 0;
		
		
		airplanes[Game.airplaneNumber].SetActiveRecursively(true);
		
		CrossFlurry.LogEvent("ShowAirplaneNext"+Game.airplaneNumber,false);
		
		if(Prefs.GetBool("Airplane"+Game.airplaneNumber)){
			airplaneCost.label.text = "Cost: You own it!";
		}
		else{
			airplaneCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", airplanePrices[Game.airplaneNumber]);
		}
		
		Prefs.SetInt("AirplaneNumber",Game.airplaneNumber);
	}
	
	/// <summary>
	/// Confirms the previewed plane. An owned plane just returns to the title. Otherwise its price
	/// is taken from Credits when affordable, and the plane is marked owned before leaving.
	/// Example: 120,000 credits and price 100,000 leaves 20,000.
	/// </summary>
	public virtual void selectAirplane_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("SelectAirplane"+Game.airplaneNumber,false);
		
		if(Prefs.GetBool("Airplane"+Game.airplaneNumber))
		{
			airplaneContainer.enabled = false;
			titleContainer.enabled = true;
		}
		else
		{
			if(Prefs.GetInt("Credits")>=airplanePrices[Game.airplaneNumber])
			{
				Prefs.SetInt("Credits",Prefs.GetInt("Credits")-airplanePrices[Game.airplaneNumber]);
				Prefs.SetBool("Airplane"+Game.airplaneNumber,true);
				
				airplaneContainer.enabled = false;
				titleContainer.enabled = true;
				
				Prefs.Synchronize();
			}
			else
			{
				bankWindow.enabled = true;
				
				CrossFlurry.LogEvent("BankWindowEnabledAirplane",false);
			}
		}
	}
	public virtual void selectAirplane_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void airplaneContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}
	
	public virtual void airplane_Click(iGUIButton caller)
	{
		titleContainer.enabled = false;
		airplaneContainer.enabled = true;
	}
	
	public virtual void airplane_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void goals_Click(iGUIButton caller)
	{
		achievementsContainer.enabled = false;
		goalsContainer.enabled = true;
		
		CrossFlurry.LogEvent("GoalsClick",false);
	}
	
	public virtual void goals_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// Always opens the same City Island leaderboard, whichever island was played.
	/// </summary>
	public virtual void leaders_Click(iGUIButton caller)
	{
		CrossLeaderboard.Show("CityIslandSpeedCollectors");
		
		CrossFlurry.LogEvent("LeadersClick",false);
	}
	
	public virtual void leaders_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backMore_Click(iGUIButton caller)
	{
		moreContainer.enabled = false;
		titleContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackMoreClick",false);
	}
	
	public virtual void backMore_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backUpgrade_Click(iGUIButton caller)
	{
		upgradeContainer.enabled = false;
		titleContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackUpgradeClick",false);
	}
	public virtual void backUpgrade_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void backAchievements_Click(iGUIButton caller)
	{
		achievementsContainer.enabled = false;
		titleContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackAchievementsClick",false);
	}
	public virtual void backAchievements_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void back_Click(iGUIButton caller)
	{
		optionsContainer.enabled = false;
		titleContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackClick",false);
	}
	
	public virtual void back_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void creditsBG_Init(iGUIImage caller)
	{
	}
	
	/// <summary>
	/// Toggles the credits panel, so a second click hides it.
	/// </summary>
	public virtual void credits_Click(iGUIButton caller)
	{
		creditsContainer.enabled = !creditsContainer.enabled;
		
		CrossFlurry.LogEvent("CreditsClick",false);
	}
	
	public virtual void credits_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void creditsText_Init(iGUILabel caller)
	{
		caller.label.text = "Produced & Programmed by\nAlex Example\nEnvironment Modeled by\nSam Sample";
	}
	
	public virtual void closeCredits_Click(iGUIImage caller)
	{
		creditsContainer.enabled = false;
		
		CrossFlurry.LogEvent("CreditsClose",false);
	}
	
	/// <summary>
	/// Grants a one-time bonus of 25,000 credits, guarded by the "Liked" flag, then opens the page
	/// every time.
	/// </summary>
	public virtual void facebook_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("FacebookClick",false);
		
		if(!Prefs.GetBool("Liked")){
			Prefs.SetInt("Credits",Prefs.GetInt("Credits")+25000);
			Prefs.SetBool("Liked",true);
			Prefs.Synchronize();
		}
		
		CrossEtcetera.ShowWebPage("http://facebook.example/flightgame");
	}

	public virtual void makeGames_Click(iGUIButton caller)
	{
		Application.OpenURL("http://store.example/game-programming-book");
	}
	
	public virtual void makeGames_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void moreGames_Click(iGUIButton caller)
	{
	}
	
	public virtual void moreGames_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void HandleAuthentication(bool flag)
	{
		Debug.Log("Authenticated = "+flag);
	}

	/// <summary>
	/// Picks the skin once per scene load. A dpi of 215 or more gets the retina skin, e.g. 326
	/// gives retina and 160 gives low. Unity reports 0 when it cannot find the dpi, which picks the
	/// low skin.
	/// </summary>
	public virtual void OnGUI()
	{
		if(!retinaSwitch){
			if(Screen.dpi >= 215){
				root1.setSkin(guiSkinRetina);
			}
			else{
				root1.setSkin(guiSkinLow);
			}
			retinaSwitch = true;
		}
	}
	
	public virtual void options_Click(iGUIButton caller)
	{
		titleContainer.enabled = false;
		optionsContainer.enabled = true;
		
		CrossFlurry.LogEvent("OptionsClick",false);
	}

	public virtual void optionsContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}

	public virtual void play_Click(iGUIButton caller)
	{
		titleContainer.enabled = false;
		playContainer.enabled = true;
		
		CrossFlurry.LogEvent("PlayClick",false);
	}

	public virtual void play_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}

	public virtual void playContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}

	public virtual void backPlay_Click(iGUIButton caller)
	{
		playContainer.enabled = false;
		titleContainer.enabled = true;
		
		CrossFlurry.LogEvent("BackPlayClick",false);
	}

	public virtual void backPlay_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}

	/// <summary>
	/// Free flight and collect mode open the same level list and differ only in Game.collectMode,
	/// which is set for the level that loads next.
	/// </summary>
	public virtual void freeFlight_Click(iGUIButton caller)
	{
		playContainer.enabled = false;
		levelContainer.enabled = true;
		
		Game.collectMode = false;
		
		CrossFlurry.LogEvent("FreeFlightClick",false);
	}

	public virtual void freeFlight_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}

	public virtual void collectMode_Click(iGUIButton caller)
	{
		playContainer.enabled = false;
		levelContainer.enabled = true;
		
		Game.collectMode = true;
		
		CrossFlurry.LogEvent("CollectModeClick",false);
	}

	public virtual void collectMode_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// City Island needs no purchase: this hides the banner, shows the loading overlay, clears
	/// videoClicked, frees assets and loads the scene. Both memory branches load the same scene.
	/// </summary>
	public virtual void playCityIsland_Click(iGUIButton caller)
	{
				
		CrossFlurry.LogEvent("PlayCityIslandClick",false);
		CrossAdmob.DestroyBanner();
		
		CrossEtcetera.LoadingShow(new string[]{"Loading","This might take a while..."});
		
		CrossVungle.AddVungleViewWillAppearEvent();
		
		Game.videoClicked = false;
		
		Resources.UnloadUnusedAssets();
		
		if(SystemInfo.systemMemorySize < 512){
			Application.LoadLevel(Scenes.CityIsland);
		}
		else{
			Application.LoadLevel(Scenes.CityIsland);
		}
	}
	
	/// <summary>
	/// Each time the level list opens, the cost and account buttons of owned islands are hidden and
	/// the rest get price labels. Skull Island uses levelPrices[2] and Aurora uses levelPrices[1].
	/// </summary>
	public virtual void levelContainer_Enable(iGUIContainer caller)
	{
		if(Prefs.GetBool("SkullIsland")){
			skullIslandCost.enabled = false;
			skullIslandAccount.enabled = false;
		}
		else{
			skullIslandCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[2]);
			skullIslandAccount.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[2]);
		}
		if(Prefs.GetBool("AuroraIsland")){
			auroraIslandCost.enabled = false;
			auroraIslandAccount.enabled = false;
		}
		else{
			auroraIslandCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[1]);
			auroraIslandAccount.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[1]);
		}
	}
	
	/// <summary>
	/// The Init and Enable handlers for these labels run the same check, so the label is correct on
	/// first build and on each later show.
	/// </summary>
	public virtual void skullIslandCost_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("SkullIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[2]);
		}
	}
	public virtual void skullIslandAccount_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("SkullIsland")){
			caller.enabled = false;
		}
		else{
			// A zero balance formats as empty here; Update replaces it with "Account: 0".
			caller.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
		}
	}
	
	public virtual void skullIslandCost_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("SkullIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[2]);
		}
	}
	public virtual void skullIslandAccount_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("SkullIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
		}
	}
	
	/// <summary>
	/// An owned Skull Island loads at once, and the method returns before the purchase code.
	/// Otherwise a click buys the island when Credits allow, hiding its price labels, or opens the
	/// bank. A second click is then needed to play.
	/// </summary>
	public virtual void playSkullIsland_Click(iGUIButton caller)
	{				
		CrossFlurry.LogEvent("SkullIslandClick",false);
		
		if(Prefs.GetBool("SkullIsland")){
			
			CrossAdmob.DestroyBanner();
			
			CrossEtcetera.LoadingShow(new string[]{"Loading","This might take a while..."});
			
			CrossVungle.RemoveVungleViewWillAppearEvent();
			
			Game.videoClicked = false;
			
			Resources.UnloadUnusedAssets();
			Application.LoadLevel(Scenes.SkullIsland);
			return;
		}
		
		if(Prefs.GetInt("Credits") >= levelPrices[2]){
			Prefs.SetInt("Credits",Prefs.GetInt("Credits")-levelPrices[2]);
			
			Prefs.SetBool("SkullIsland",true);
			
			skullIslandCost.enabled = false;
			skullIslandAccount.enabled = false;
			
			Prefs.Synchronize();
		}		
		else
		{
			bankWindow.enabled = true;
			
			CrossFlurry.LogEvent("BankWindowEnabledSkullIsland",false);
		}
	}
	
	public virtual void auroraIslandCost_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("AuroraIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[1]);
		}
	}
	
	public virtual void auroraIslandAccount_Init(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("AuroraIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
		}
	}
	
	public virtual void auroraIslandCost_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("AuroraIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Cost: "+string.Format("{0:#,###,###.##}", levelPrices[1]);
		}
	}
	public virtual void auroraIslandAccount_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
		
		if(Prefs.GetBool("AuroraIsland")){
			caller.enabled = false;
		}
		else{
			caller.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
		}
	}
	
	/// <summary>
	/// Same flow as playSkullIsland_Click, using the "AuroraIsland" flag and levelPrices[1].
	/// </summary>
	public virtual void playAuroraIsland_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("AuroraIslandClick",false);
		
		if(Prefs.GetBool("AuroraIsland")){
			
			CrossAdmob.DestroyBanner();
			
			CrossEtcetera.LoadingShow(new string[]{"Loading","This might take a while..."});
			
			CrossVungle.RemoveVungleViewWillAppearEvent();
			
			Game.videoClicked = false;
			
			Resources.UnloadUnusedAssets();
			Application.LoadLevel(Scenes.AuroraIsland);
			return;
		}
		
		if(Prefs.GetInt("Credits") >= levelPrices[1]){
			Prefs.SetInt("Credits",Prefs.GetInt("Credits")-levelPrices[1]);
			
			Prefs.SetBool("AuroraIsland",true);
			
			auroraIslandCost.enabled = false;
			auroraIslandAccount.enabled = false;
			
			Prefs.Synchronize();
		}		
		else
		{
			bankWindow.enabled = true;
			
			CrossFlurry.LogEvent("BankWindowEnabledAuroraIsland",false);
		}
	}
	
	public virtual void levelBack_Click(iGUIButton caller)
	{
		levelContainer.enabled = false;
		playContainer.enabled = true;
		
		CrossFlurry.LogEvent("LevelBackClick",false);
	}
	
	public virtual void levelBack_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void playCityIsland_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	
	public virtual void swipeToSelect_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	/// <summary>
	/// Removing the handler before adding it keeps a single subscription, so repeated clicks do not
	/// trigger the reset more than once.
	/// </summary>
	public virtual void resetAchievements_Click(iGUIButton caller)
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= resetAlertCallback;
		EtceteraAndroidManager.alertButtonClickedEvent += resetAlertCallback;
		EtceteraAndroid.showAlert( "Reset Goals?", "Are you sure?", "Yes", "No" );

	}
	
	public virtual void resetAchievements_Enable(iGUIButton caller)
	{
		caller.setHeight(PixelCorrect.Y(92));
	}
	
	public virtual void resetAlertCancelledCallback(){ }
	
	/// <summary>
	/// Resets achievements only when the "Yes" button was pressed, then unsubscribes, so the
	/// handler is used for this one dialog only.
	/// </summary>
	public virtual void resetAlertCallback( string text )
	{
		if(text == "Yes")
			Game.ResetAchievements();
		
		EtceteraAndroidManager.alertButtonClickedEvent -= resetAlertCallback;
	}
	
	
	/// <summary>
	/// Coroutine that waits a quarter second and rebuilds all three goal lists. Each
	/// PopulateGoalsList call shows and hides the loading overlay on its own as well.
	/// </summary>
	public virtual IEnumerator RebuildGoalLists() 
	{
		yield return new WaitForSeconds(0.25f);
				
		CrossEtcetera.LoadingShow(new string[]{"Loading","This might take a while..."});
		
		PopulateGoalsList(cityIslandGoalsList,"CityIslandGoals");
		PopulateGoalsList(skullIslandGoalsList,"SkullIslandGoals");
		PopulateGoalsList(auroraIslandGoalsList,"AuroraIslandGoals");
		
		CrossEtcetera.LoadingHide();
	}
	
	/// <summary>
	/// Element 0 is music and element 1 is sound effects. A missing key defaults to on, and both
	/// values are written back so the keys exist afterward.
	/// </summary>
	public virtual void soundCheckbox_Init(iGUICheckboxGroup caller)
	{
		if(PlayerPrefs.HasKey("Music"))
			caller.values[0] = PlayerPrefs.GetInt("Music")==1;
		else
			caller.values[0] = true;
		
		if(PlayerPrefs.HasKey("SoundFX"))
			caller.values[1] = PlayerPrefs.GetInt("SoundFX")==1;
		else
			caller.values[1] = true;

		PlayerPrefs.SetInt("Music", caller.values[0] ? 1 : 0);
		PlayerPrefs.SetInt("SoundFX", caller.values[1] ? 1 : 0);

	}
	
	/// <summary>
	/// Saves both settings as 1 or 0 on every change and logs the pair.
	/// </summary>
	public virtual void soundCheckbox_ValueChange(iGUICheckboxGroup caller)
	{
		CrossFlurry.LogEvent("SoundCheckboxValueChangeMusic-"+caller.values[0]+"SoundFX-"+caller.values[1],false);
		
		PlayerPrefs.SetInt("Music", caller.values[0] ? 1 : 0);
		PlayerPrefs.SetInt("SoundFX", caller.values[1] ? 1 : 0);

	}
	
	public virtual void titleContainer_Init(iGUIContainer caller)
	{
		caller.enabled = true;
	}
	
	/// <summary>
	/// A one-time bonus of 25,000 credits, guarded by the "Followed" flag, like facebook_Click.
	/// </summary>
	public virtual void twitter_Click(iGUIButton caller)
	{
		CrossFlurry.LogEvent("TwitterClick",false);
		
		if(!Prefs.GetBool("Followed")){
			Prefs.SetInt("Credits",Prefs.GetInt("Credits")+25000);
			Prefs.SetBool("Followed",true);
			Prefs.Synchronize();
		}
		
		CrossEtcetera.ShowWebPage("http://twitter.example/flightgame");
	}

	/// <summary>
	/// Escape, which is also the Android back key in Unity, quits the app. The rest redraws every
	/// balance and price label each frame, so a purchase or an SDK credit shows without other
	/// refreshes.
	/// </summary>
	public virtual void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
			Application.Quit();
		
		// The "#" format turns 0 into an empty string, so zero is written out literally.
		if(Prefs.GetInt("Credits") == 0){
			airplaneAccount.label.text = "Account: 0";
			upgradeAccount.label.text = "Account: 0";
			skullIslandAccount.label.text = "Account: 0";
			auroraIslandAccount.label.text = "Account: 0";
		}
		else{
			airplaneAccount.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
			upgradeAccount.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
			skullIslandAccount.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
			auroraIslandAccount.label.text = "Account: "+string.Format("{0:#,###,###.##}", Prefs.GetInt("Credits"));
		}
		
		
		
		// Uses the same owned-or-price rule as the plane-browsing handlers, kept current for the
		// plane selected now.
		if(Prefs.GetBool("Airplane"+Game.airplaneNumber)){
			airplaneCost.label.text = "Cost: You own it!";
		}
		else{
			airplaneCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", airplanePrices[Game.airplaneNumber]);
		}
		
		if(Prefs.GetBool("GPS")){
			upgradeCost.label.text = "You own it!";
		}
		else{
			upgradeCost.label.text = "Cost: "+string.Format("{0:#,###,###.##}", upgradePrices[0]);
		}
		
		// Pulls the sound settings from Prefs into the checkboxes when those keys exist.
		if(Prefs.HasKey("Music"))
			soundCheckbox.values[0] = Prefs.GetBool("Music");
		
		if(Prefs.HasKey("SoundFX"))
			soundCheckbox.values[1] = Prefs.GetBool("SoundFX");
	}

	public virtual void creditsContainer_Init(iGUIContainer caller)
	{
		caller.enabled = false;
	}
	
}
