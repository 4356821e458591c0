using UnityEngine;

/// <summary>
/// Scales sizes laid out in reference pixels (a 480x320 screen) to the actual screen.
/// </summary>
public class PixelCorrect
{
	/// <summary>
	/// A width of <paramref name="pixels"/> out of <paramref name="reference"/>, in screen pixels.
	/// </summary>
	public static int X(int pixels, int reference)
	{
		return pixels * Screen.width / reference;
	}

	/// <summary>
	/// A height of <paramref name="pixels"/> out of <paramref name="reference"/>, in screen pixels.
	/// </summary>
	public static int Y(int pixels, int reference)
	{
		return pixels * Screen.height / reference;
	}

	/// <summary>
	/// A height in pixels of the 320-high reference screen.
	/// </summary>
	public static int Y(int pixels)
	{
		return Y(pixels, 320);
	}
}
