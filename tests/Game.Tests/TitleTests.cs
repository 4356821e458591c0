/*
 * Drives the Title screen's menus, purchases, bank and goals by clicking element names, then reads
 * the dump, the printed calls and Prefs. PlayerRun gives each test its own PlayerPrefs folder, and
 * Player.Program.Start restarts the scene with that folder, so a restart keeps what was saved.
 * Prices follow from the credits: the like and the follow together give 50,000.
 */
using Xunit;

namespace GameTests
{
	// The Title screen's jobs, clicked in the player as a person would.
	public class TitleTests : PlayerRun
	{
		/// <summary>
		/// Closing the promo and running 90 frames first lets clicks reach the title buttons.
		/// </summary>
		public TitleTests() : base("Title") { Run("send UnityPromo closePromo;frames 90"); }

		static int Credits => Prefs.GetInt("Credits");

		[Fact]
		public void ScreensOpenAndCloseAndSoundSettingsSurviveARestart()
		{
			Assert.Contains(" levelBack\n", Run("click play;click collectMode;frames 1;dump"));
			Assert.True(Game.collectMode);
			Assert.Contains(" freeFlight\n", Run("click levelBack;frames 1;dump"));
			Run("click backPlay;click options;click soundCheckbox;click credits");
			Assert.Contains("Produced & Programmed by", Run("frames 1;dump"));
			Assert.DoesNotContain("Produced & Programmed by", Run("click closeCredits;frames 1;dump"));
			Assert.Contains(" getUpgrade\n", Run("click back;click upgrade;frames 1;dump"));
			Assert.Contains(" goals\n", Run("click backUpgrade;click achievements;frames 1;dump"));
			Assert.Contains(" backSkullIslandGoals\n", Run("click goals;click skullIslandGoals;frames 1;dump"));
			Assert.Contains(" play\n", Run("click backSkullIslandGoals;click backGoals;click backAchievements;frames 1;dump"));

			// The restart keeps the PLAYERPREFS_DIR set by the constructor, so the Sound FX box
			// unchecked earlier must stay unchecked while Music stays checked.
			Player.Program.Start("Title");
			string options = Run("frames 90;click options;frames 1;dump");
			Assert.Contains("\"[x] Music\"", options);
			Assert.Contains("\"[ ] Sound FX\"", options);
			Assert.Contains("Application.Quit", Run("key Escape;frames 1"));
		}

		[Fact]
		public void TheCreditsPanelGoesWithTheOptionsScreen()
		{
			Assert.Contains("Produced & Programmed by", Run("click options;click credits;frames 1;dump"));
			Assert.DoesNotContain("Produced & Programmed by", Run("click back;frames 1;dump"));
		}

		[Fact]
		public void MoreShowsTheMoreScreenAndBackMoreTheTitle()
		{
			Assert.Contains(" makeGames\n", Run("click more;frames 1;dump"));
			Assert.Contains(" play\n", Run("click backMore;frames 1;dump"));
		}

		[Fact]
		public void AClickOnAHiddenElementIsRefused()
		{
			Assert.Contains("nothing visible named freeFlight", Run("click freeFlight"));
		}

		[Fact]
		public void APlaneIsBoughtWithEnoughCreditsElseTheBankOpens()
		{
			// The credits from the like alone pay exactly for the next plane, leaving 0 and making
			// it plane 1.
			Run("click facebook;click airplane;click nextPlane;click selectAirplane");
			Assert.Equal(0, Credits);
			Assert.True(Prefs.GetBool("Airplane1"));
			Assert.Equal(1, Prefs.GetInt("AirplaneNumber"));
			// With 0 credits the following plane cannot be bought, so the bank opens and Airplane2
			// stays unowned.
			string tooFew = Run("click airplane;click nextPlane;click selectAirplane;frames 1;dump");
			Assert.Contains(" closeBank\n", tooFew);
			Assert.False(Prefs.GetBool("Airplane2"));
			Assert.Contains("\"Cost: You own it!\" airplaneCost", Run("click closeBank;click lastPlane;frames 1;dump"));
		}

		[Fact]
		public void TheGpsUpgradeIsBoughtWithCreditsElseTheBankOpens()
		{
			// With no credits the bank opens. After the 50,000 from the like and the follow, the
			// upgrade leaves 20,000, so it costs 30,000.
			Assert.Contains(" closeBank\n", Run("click upgrade;click getUpgrade;frames 1;dump"));
			Run("click closeBank;click backUpgrade;click facebook;click twitter;click upgrade;click getUpgrade");
			Assert.True(Prefs.GetBool("GPS"));
			Assert.Equal(20000, Credits);
		}

		[Fact]
		public void AnIslandCostsThePriceItShowsAndLoadsWhenOwned()
		{
			string levels = Run("click facebook;click twitter;click play;click freeFlight;dump");
			Assert.Contains("\"Cost: 60,000\" skullIslandCost", levels);
			Assert.Contains("\"Cost: 40,000\" auroraIslandCost", levels);
			Assert.Contains("\"Cost: 60,000\" skullIslandAccount", levels);
			Assert.Contains("\"Cost: 40,000\" auroraIslandAccount", levels);
			// 60,000 is more than the 50,000 held, so Skull Island opens the bank, while Aurora's
			// 40,000 leaves 10,000; a second click on the owned island loads it.
			Assert.Contains(" closeBank\n", Run("click playSkullIsland;frames 1;dump"));
			Run("click closeBank;click playAuroraIsland");
			Assert.Equal(10000, Credits);
			Assert.True(Prefs.GetBool("AuroraIsland"));
			Run("click playAuroraIsland;frames 1");
			Assert.Equal("AuroraIsland", UnityEngine.Application.loadedLevelName);
		}

		[Fact]
		public void AuroraShowsItsPriceOnceSkullIsOwned()
		{
			// Owning Skull Island does not hide Aurora's price.
			Prefs.SetBool("SkullIsland", true);
			Assert.Contains("\"Cost: 40,000\" auroraIslandCost", Run("click play;click freeFlight;frames 1;dump"));
		}

		[Fact]
		public void TheBankSellsNothingUnpaidPlaysOneVideoAndTapPointsBecomeCredits()
		{
			// No bank offer pays out in this player: credits stay at 0, two videoBonus clicks play
			// the ad only once, and closeBank closes the bank.
			string bank = Run("click upgrade;click getUpgrade;click get100_000;click get400_000;click offerWall;click videoBonus;click videoBonus;click closeBank;frames 1;dump");
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(bank, "PlayModalAd"));
			Assert.DoesNotContain(" closeBank\n", bank);
			Assert.Equal(0, Credits);

			// Tap points found at restart become credits one for one, so 700 points give 700.
			TapjoyPlugin.SetTapPoints(700);
			Player.Program.Start("Title");
			Assert.Equal(700, Credits);
		}

		[Fact]
		public void APassiveWindowGoesBehindTheOthersSoTheBankTakesItsClicks()
		{
			Run("click upgrade;click getUpgrade");
			// The loading window opens over the bank and is made passive, so the click on
			// closeBank must reach the bank.
			iGUI.iGUILoadingHelper.showLoading(iGUI.iGUILoading.Indicator, 0.3f);
			iGUI.iGUILoadingHelper.loadingHolder.passive = true;
			Assert.DoesNotContain(" closeBank\n", Run("frames 1;click closeBank;frames 1;dump"));
			iGUI.iGUILoadingHelper.hideLoading();
		}

		[Fact]
		public void LikeAndFollowEachGiveCreditsOnceThenOpenTheirPage()
		{
			// A second like or follow adds nothing, leaving 50,000 in total, and the second follow
			// opens the page instead.
			string social = Run("click facebook;click facebook;click twitter;click twitter");
			Assert.Equal(50000, Credits);
			Assert.Contains("ShowWebPage http://twitter.example/flightgame", social);
		}

		[Fact]
		public void GoalsListsShowTheIslandsGoalsAndResetClearsThem()
		{
			// A goal already set in Prefs shows as type2, and Crash Zone 1, which is not set,
			// shows as type3. Answering No to the reset alert keeps the goal, and Yes clears it.
			Prefs.SetBool("CityIslandLandingPad2", true);
			string list = Run("click achievements;click goals;click cityIslandGoals;frames 1;dump");
			Assert.Contains("\"Landing Pad 2\" goalButton (type2)", list);
			Assert.Contains("\"Crash Zone 1\" goalButton (type3)", list);
			Assert.Contains("\"Land on the harbour pad\"", Run("click 1-Land on the harbour pad;frames 1;dump"));
			Assert.Contains("CrossLeaderboard.Show", Run("click backCityIslandGoals;click backGoals;click leaders"));
			Run("click backAchievements;click options;click resetAchievements;send EtceteraAndroidManager alertButtonClicked No");
			Assert.True(Prefs.GetBool("CityIslandLandingPad2"));
			Run("click resetAchievements;send EtceteraAndroidManager alertButtonClicked Yes");
			Assert.False(Prefs.GetBool("CityIslandLandingPad2"));
		}
	}
}
