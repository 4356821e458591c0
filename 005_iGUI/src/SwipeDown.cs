using UnityEngine;

namespace iGUI{
public class SwipeDown : GestureRecognitor{
    public SwipeDown()
    {
    }

    public override bool validateGesture()
    {
        // Needs more than 400 vertical speed and a mostly vertical swipe, with y more than five
        // times |x|.
        return GestureManager.velocityVector.y > 400 && GestureManager.velocityVector.y > Mathf.Abs(GestureManager.velocityVector.x) * 5;
    }
}
}
