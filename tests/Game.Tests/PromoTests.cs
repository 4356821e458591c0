/*
 * Checks the promo overlay of the Title screen against a catalogue server that each test starts,
 * by tapping the coordinates the header gives and reading the dump. The field initializer starts
 * the server before the base constructor launches the scene; the constructor body then points
 * WWW_HOSTS at the server's port in place of the closed one the base set. The answers come over
 * real HTTP, so tests wait with Until instead of a fixed frame count, and most of them first wait
 * in Loaded for the three row images and the banner.
 */
using System;
using System.Threading;
using Xunit;

namespace GameTests
{
	// The promo overlay on the Title screen, fed by the catalogue stand-in on a free port that WWW_HOSTS points at.
	// The screen is 480x320: the overlay is the top half, a menu line (Games, Apps, Dismiss) 22 high, then rows 45 high.
	public class PromoTests : PlayerRun, IDisposable
	{
		readonly PromoServer server = new PromoServer(0).Start();

		public PromoTests() : base("Title") { Environment.SetEnvironmentVariable("WWW_HOSTS", "promo.example=127.0.0.1:" + server.Port); }

		/// <summary>
		/// Clearing WWW_HOSTS leaves no mapping to this server's port for later tests in the
		/// process.
		/// </summary>
		public void Dispose() { server.Stop(); Environment.SetEnvironmentVariable("WWW_HOSTS", null); }

		// Runs the commands until all they printed holds each awaited text (answers come over real HTTP).
		string Until(string commands, params string[] awaited)
		{
			string seen = "";
			// There are up to 400 rounds with a 5 ms sleep each, about two seconds of waiting plus
			// the run time. The output of every round is kept, since an awaited text may appear in
			// any one of them, and the asserts after the loop name whichever text never came.
			for (int i = 0; i < 400 && !Array.TrueForAll(awaited, seen.Contains); i++) { Thread.Sleep(5); seen += Run(commands); }
			foreach (string a in awaited) Assert.Contains(a, seen);
			return seen;
		}

		string Loaded() => Until("frames 1;dump", "img/com.example.skyhopper.png>", "img/com.example.harbordash.png>", "img/com.example.stonepuzzle.png>", "banner/com.example.skyhopper.png>");

		[Fact]
		public void OverlayShowsTheCatalogueRowsImagesAndMenu()
		{
			// While the catalogue is still loading, the close button at the top right is not
			// drawn, and the request already carries its store parameter.
			string loading = Run("frames 1;dump");
			Assert.DoesNotContain("Button [464,2 14x14]", loading);
			Assert.Contains("store=amazon&", loading);
			// The close button is checked after 120 more frames; TheCloseButtonClosesTheOverlay
			// waits just as long before it taps the button.
			string log = Loaded() + Run("frames 120;dump");
			string screen = Run("dump");
			foreach (string s in new[] { "Button [0,0 161x22] \"Games\"", "Button [161,0 161x22] \"Apps\"", "Button [322,0 161x22] \"Dismiss\"",
				"Texture [9,26 37x37] \"<http://127.0.0.1:" + server.Port + "/img/com.example.skyhopper.png>\"", "Label [55,22 425x45] \"Sky Hopper\"",
				"Label [55,112 425x45] \"Stone Puzzle\"", "Button [0,157 480x22] \"More Apps\"", "/banner/com.example.skyhopper.png>", "Button [464,2 14x14]" })
				Assert.Contains(s, screen);
			Assert.DoesNotContain("\"Flight\"", screen);
			Assert.DoesNotContain("Exception", log);
		}

		[Fact]
		public void AnOpenurlRowOpensItsStorePage()
		{
			Loaded();
			Assert.Contains("Application.OpenURL amzn://apps/android?p=com.example.harbordash", Run("tap 240 90"));
		}

		[Fact]
		public void AMenuItemAndAPromoparamsRowLoadTheirCategory()
		{
			Loaded();
			// A tap at (240, 2) hits the Apps button, which spans x 161 to 322. Then y 115 hits
			// the third row of the Apps list, from 112 to 157, whose promoparams action leads back
			// to Games.
			string apps = Run("tap 240 2;dump") + Until("frames 1;dump", "Label [55,22 425x45] \"Tide Clock\"");
			Assert.Contains("&store=amazon&kDesiredCategory=Apps", apps);
			string games = Run("frames 5;tap 240 115") + Until("frames 1;dump", "Label [55,22 425x45] \"Sky Hopper\"");
			Assert.Contains("Performing action: promoparams with params: kDesiredCategory=Games", games);
		}

		[Fact]
		public void DismissClosesTheOverlay()
		{
			Loaded();
			// x 400 lies in the Dismiss button, which spans 322 to 483.
			string after = Run("tap 400 2;frames 1;dump");
			Assert.Contains("Menu Item Touched (Dismiss)", after);
			Assert.DoesNotContain("UnityPromo", after);
			Assert.DoesNotContain("Window", after);
		}

		[Fact]
		public void TheCloseButtonClosesTheOverlay()
		{
			Loaded();
			// (471, 9) lies inside the close button at [464,2 14x14].
			Assert.DoesNotContain("UnityPromo", Run("frames 120;tap 471 9;frames 1;dump"));
		}

		[Fact]
		public void AStoreTheServerHasNoCatalogueForClosesTheOverlay()
		{
			// Switching the market sends a new request for a store the server has no catalogue
			// for.
			string log = Run("send UnityPromo setDefaultAndroidMarket samsung") + Until("frames 1", "Promo Disabled via Server...");
			Assert.Contains("store=samsung&", log);
			Assert.DoesNotContain("UnityPromo", Run("frames 1;dump"));
		}

		[Fact]
		public void WithTheServerStoppedItTriesOnceMoreAndCloses()
		{
			Loaded();
			server.Stop();
			string log = Run("tap 240 2") + Until("frames 1", "Promo failed permanetly.");
			// Once the server stops, the Apps request fails, and exactly one retry may be logged
			// before the final failure message.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Trying to load promo again"));
			Assert.DoesNotContain("UnityPromo", Run("frames 1;dump"));
		}

		[Fact]
		public void ADragScrollsTheRowsWithoutOpeningOne()
		{
			Loaded();
			// The drag starts and ends on the Stone Puzzle row, so only the drag keeps it from opening.
			string log = Run("touch down 0 240 130;touch move 0 240 127;touch move 0 240 124;touch up 0 240 124;frames 60;dump");
			// Harbor Dash's label starts at y 67, one row under Sky Hopper's 22; after the 6-pixel
			// upward drag and 60 frames it must sit at 24.
			Assert.Contains("Label [55,24 425x45] \"Harbor Dash\"", log);
			Assert.DoesNotContain("OpenURL", log);
		}
	}
}
