using UnityEngine;

namespace iGUI{
public class SingleTap : GestureRecognitor{
    public SingleTap()
    {
    }

    public override bool validateGesture()
    {
        // The two axis deltas are summed, not their magnitudes. Dpi is clamped to 150–300, so the
        // limit is 22.5 to 45.
        return GestureManager.totalDeltaTime < 0.5f && (GestureManager.totalDeltaPosition.x + GestureManager.totalDeltaPosition.y) < (0.15f * Mathf.Clamp(iGUIRoot.dpi, 150, 300));
    }
}
}
