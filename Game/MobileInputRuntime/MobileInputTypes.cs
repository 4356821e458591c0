/*
 * Declares the delegate and enums shared by the virtual controls and the gesture code; none of
 * them carry logic.
 */
namespace MobileInputRuntime
{
	public delegate void Action();

	public enum DpadType
	{
		Dpad4Direction,
		Dpad8Direction
	}

	public enum GestureRecognizerState
	{
		Possible,
		/// <summary>
		/// Ready has the same value as Possible, so the two compare equal.
		/// </summary>
		Ready = Possible,
		Recognized,
		Updating,
		End,
		Canceled,
		Failed
	}

	public enum LengthUnit
	{
		Inches,
		Centimeters,
		Pixels,
		RelativeToScreenHeight,
		RelativeToScreenWidth
	}

	public enum SimplifiedDirection
	{
		None,
		Up,
		UpRight,
		Right,
		DownRight,
		Down,
		DownLeft,
		Left,
		UpLeft
	}

	public enum SwipeRecognizerType
	{
		Horizontal,
		Vertical,
		Four_Direction,
		Eight_Direction
	}

	public enum UnityMessageType
	{
		SendMessage,
		SendMessageUpwards,
		Broadcast
	}
}
