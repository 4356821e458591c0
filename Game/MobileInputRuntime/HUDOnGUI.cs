/*
 * Draws a screen-anchored texture through the immediate-mode GUI and keeps two rectangles in step:
 * guiSpaceRect for drawing, and the inherited referenceInputSpaceRect that the controls pass to
 * touch subscriptions. RefreshRect turns positionAndSize, whose parts may be relative fractions or
 * absolute values, into guiSpaceRect and then converts it to input space. It runs on Awake, in
 * edit mode through EditorUpdate, and whenever PositionAndSize is set. OnGUI draws only on
 * repaint, and isActive picks the active or normal texture and color.
 */
using UnityEngine;
using MobileInputExtensions;

namespace MobileInputRuntime
{
	[ExecuteInEditMode]
	public class HUDOnGUI : HUDElement
	{
		public Texture normalTexture;
		public Texture activeTexture;
		public bool onlyShowWhenTouched;

		[SerializeField]
		Rect positionAndSize = new Rect(0.5f, 0.5f, 0.2f, 0.2f);
		public Color normalColor = new Color(1, 1, 1, 0.5f);
		public Color activeColor = new Color(1, 1, 1, 0.8f);
		/// <summary>
		/// Height over width. Zero turns off the fit in RefreshRect, and RefreshRect overwrites
		/// this from normalTexture when preserveTextureAspectRatio is set.
		/// </summary>
		public float aspectRatio;

		public bool preserveTextureAspectRatio = true;

		public int guiDepth = -1;

		Rect guiSpaceRect = new Rect();
		public Rect PositionAndSize{
			get {
				return positionAndSize;
			}
			set {
				positionAndSize = value;
				RefreshRect ();
			}
		}

		public override Vector2 inputSpaceCenter{
			get{
				return referenceInputSpaceRect.rect.center;
			}
			set {
				// Moves the corner back by half the size so the rect keeps its size and centers on
				// the value. positionAndSize is untouched, so the next RefreshRect puts the rect
				// back at its configured place.
				referenceInputSpaceRect.rect.x = value.x - referenceInputSpaceRect.rect.width * 0.5f;
				referenceInputSpaceRect.rect.y = value.y - referenceInputSpaceRect.rect.height * 0.5f;
				guiSpaceRect = referenceInputSpaceRect.rect.ToGUIRect();
			}
		}

		void Awake(){
			useGUILayout = false;
			RefreshRect ();
		}

		public override void EditorUpdate(){
			RefreshRect ();
		}

		public void RefreshRect(){
			// Without normalTexture both rects keep their previous values.
			if (normalTexture == null) {
				return;
			}
			if (preserveTextureAspectRatio) {
				aspectRatio = (float)normalTexture.height / normalTexture.width;
			}
			if (positionAndSize.width.IsRelativeValue ()) {
				guiSpaceRect.width = Screen.width * positionAndSize.width;
			} else {
				guiSpaceRect.width = positionAndSize.width;
			}

			if (positionAndSize.height.IsRelativeValue ()) {
				guiSpaceRect.height = Screen.height * positionAndSize.height;
			} else {
				guiSpaceRect.height = positionAndSize.height;
			}

			// Shrinks whichever side is too long for the ratio; for example, a 200x100 rect with
			// ratio 1 has width*ratio 200 > 100, so its width becomes 100.
			if (!Mathf.Approximately(aspectRatio, 0))
			{
				if(guiSpaceRect.width * aspectRatio > guiSpaceRect.height)
				{
					guiSpaceRect.width = guiSpaceRect.height / aspectRatio;
				}else{
					guiSpaceRect.height = guiSpaceRect.width * aspectRatio;
				}
			}

			if (positionAndSize.x.IsRelativeValue ()) {
				// A relative x spreads the rect over the free space: 0 puts it at the left edge,
				// and 1 puts its right edge at the screen's right.
				guiSpaceRect.x = (Screen.width - guiSpaceRect.width) * positionAndSize.x;
			} else {
				guiSpaceRect.x = positionAndSize.x;
			}

			if (positionAndSize.y.IsRelativeValue ()) {
				// GUI y grows downward, so y is flipped: relative 0 sits at the bottom edge, and
				// an absolute y is the gap above the bottom.
				guiSpaceRect.y = (Screen.height - guiSpaceRect.height) * (1 - positionAndSize.y);
			} else {
				guiSpaceRect.y = Screen.height - guiSpaceRect.height - positionAndSize.y;
			}

			referenceInputSpaceRect.rect = guiSpaceRect.ToInputRect ();
		}

		void OnGUI(){
			useGUILayout = true;
			GUI.depth = guiDepth;
			// With onlyShowWhenTouched, an inactive element draws nothing at all.
			if (Event.current.type == EventType.Repaint) {
				if (isActive) {
					if (activeTexture != null) {
						GUI.color = activeColor;
						GUI.DrawTexture (guiSpaceRect, activeTexture);
					}
				} else {
					if (onlyShowWhenTouched) {
						return;
					}
					if (normalTexture != null) {
						GUI.color = normalColor;
						GUI.DrawTexture (guiSpaceRect, normalTexture);
					}
				}
			}
		}



	}
}
