using UnityEngine;

namespace iGUI{
public class SwipeDown : GestureRecognitor{
    public SwipeDown()
    {
    }

    public override bool validateGesture()
    {
        // A finger moving down gives y below -400 and below -5*|x| (see SwipeUp).
        return GestureManager.velocityVector.y < -400 && GestureManager.velocityVector.y < Mathf.Abs(GestureManager.velocityVector.x) * -5;
    }
}
}
