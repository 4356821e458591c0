using MobileInputRuntime;

public partial class TennisControl
{
	// While a touch stays over the touch sphere, the racquet is pulled to the point it touches there.
	void TouchingPlayerControl(Touching touching)
	{
		target = touching.raycastResult.point;
	}
}
