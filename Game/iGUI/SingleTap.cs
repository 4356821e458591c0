using UnityEngine;

namespace iGUI{
public class SingleTap : GestureRecognitor{
    public SingleTap()
    {
    }

    public override bool validateGesture()
    {
        // The two axis distances are summed. Dpi is clamped to 150–300, so the
        // limit is 22.5 to 45.
        return GestureManager.totalDeltaTime < 0.5f && (Mathf.Abs(GestureManager.totalDeltaPosition.x) + Mathf.Abs(GestureManager.totalDeltaPosition.y)) < (0.15f * Mathf.Clamp(iGUIRoot.dpi, 150, 300));
    }
}
}
