/*
 * Checks that the Title screen shows its buttons without an exception and that play replaces them
 * with the mode buttons.
 */
using Xunit;

namespace GameTests
{
	public class TitleStartTests : PlayerRun
	{
		/// <summary>
		/// The promo overlay is closed first, so clicks reach the title buttons.
		/// </summary>
		public TitleStartTests() : base("Title") { Run("send UnityPromo closePromo"); }

		[Fact]
		public void TitleShowsItsButtonsThenPlayShowsThePlayScreen()
		{
			string title = Run("frames 90;dump");
			foreach (string b in new[] { "play", "options", "airplane", "upgrade", "achievements", "facebook", "twitter" })
				Assert.Matches(@"Button \[.*\] " + b + "\n", title);
			Assert.DoesNotContain("freeFlight", title);
			Assert.DoesNotContain("Exception", title);

			string play = Run("click play;frames 2;dump");
			foreach (string b in new[] { "freeFlight", "collectMode", "backPlay" })
				Assert.Contains(" " + b + "\n", play);
			Assert.DoesNotContain(" options\n", play);
			Assert.DoesNotContain("Exception", play);
		}
	}
}
