/*
 * Draws a loading indicator: a texture spun about its centre, with a text label beneath it.
 * refreshStyle must run before drawing, because it picks the built-in texture and step count for
 * the Smooth and Stepped types and derives isStepped from rotationSteps. In play mode, draw
 * advances indicatorRotation once per Repaint event, either smoothly by elapsed time or in fixed
 * jumps timed by stepTimer. It applies the rotation only around the texture draw and then undoes
 * it, so the label and the elements drawn later stay upright.
 */
using UnityEngine;

namespace iGUI{
	public class iGUILoadingIndicator : iGUIElement {
		public ScaleMode	scaleMode			= 	ScaleMode.ScaleToFit;
		public bool			alpha				= 	true;
		public float		aspectRatio			= 	0f;
		public iGUILoadingType		type 		= 	iGUILoadingType.Smooth;
		public iGUIRotateDirection	rotateDirection	= iGUIRotateDirection.CounterClockWise;
		public float		rotationSpeed 		= 	1f;
		public int			rotationSteps 		= 	0;
		public Texture2D	image 				= 	null;
		public GUIStyle		labelStyle			= 	null;
		public float		dynamicFontSize		= 	0f;
		protected float		indicatorRotation	= 	0f;
		protected bool		isRotate			= 	false;
		protected bool		isStepped			= 	false;
		protected float		stepTimer			= 	0;
		/// <summary>
		/// Pixel rectangle for the image; draw uses rect instead.
		/// </summary>
		protected Rect		imageRect;

		public iGUILoadingIndicator(){
		}

		public override void onCreate(){
			base.onCreate ();

			// Works on a copy of the skin's label style, so the colour, alignment and padding
			// changes below touch only this element.
			labelStyle = iGUIElement.getCopyStyle(labelStyle, "label");

			label.text = "Loading ...";
			backgroundColor = Color.black;
			labelStyle.normal.textColor = Color.black;
		}

		public override void refreshStyle(){
			if(type == iGUILoadingType.Smooth){
				rotationSteps = 0;
				image = Resources.Load("loadingSmooth", typeof(Texture2D)) as Texture2D;
			}
			else if(type == iGUILoadingType.Stepped){
				rotationSteps = 18;
				image = Resources.Load("loadingStepped", typeof(Texture2D)) as Texture2D;
			}

			if(type != iGUILoadingType.Custom){
				if(rotateDirection == iGUIRotateDirection.CounterClockWise){
					// Only the built-in types take aspectRatio from the direction, and it is
					// passed to GUI.DrawTexture as its aspect argument. Custom keeps the
					// aspectRatio set by hand.
					aspectRatio = -1f;
				}
				else{
					aspectRatio = 1f;
				}
			}

			// Recomputed after the type branch, because that branch can overwrite rotationSteps.
			isStepped = rotationSteps > 0;

			generateLabelStyle();
			setDynamicFontSize(dynamicFontSize);
		}

		public void setDynamicFontSize(float fontSize){
			dynamicFontSize = fontSize;
			if(root.dynamicFontResizing){
				// Font size scales with the element: a height of 40 px and a fontSize of 0.5 give
				// 20.
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			}
			else if(iGUIRoot.isTouchDevice && iGUIRoot.isUnityVersionOver4_0_1 < 1){
				// With isUnityVersionOver4_0_1 below 1 on touch devices, size 0 falls back to the
				// style's default font size.
				labelStyle.fontSize = 0;
			}
		}

		public override void refreshRect(){
			base.refreshRect();
			setDynamicFontSize(dynamicFontSize);
		}

		protected virtual void generateLabelStyle(){
			labelStyle.alignment = TextAnchor.UpperCenter;
			labelStyle.clipping = TextClipping.Overflow;

			// Top padding comes from positionAndSize.height, converted against the container
			// height. It pushes the upper-centred text down, and Overflow clipping lets the text
			// render even when it lands outside rect.
			float inputY = iGUIElement.inputValueToRectValue(containerRect.height, positionAndSize.height);
			labelStyle.padding.top = Mathf.RoundToInt(inputY);
		}

		internal override void draw(){
			beforeDraw();
			
			// Rotation is skipped in the editor and at zero speed, so the image is then drawn
			// unrotated.
			isRotate = Application.isPlaying && !Mathf.Approximately(rotationSpeed, 0);
			if(image != null){
				// Limiting this to Repaint advances the angle once per frame instead of once per
				// GUI event. It also pairs each RotateAroundPivot with the undo below.
				if(isRotate && iGUIElement.e.type == EventType.Repaint){
					if(isStepped){
						if((Time.realtimeSinceStartup) > stepTimer){
							if(rotateDirection == iGUIRotateDirection.CounterClockWise){
								indicatorRotation-= 360f / rotationSteps;
								// The next jump is due after 1/(speed*steps) seconds: speed 1 with
								// 18 steps jumps 20 degrees every 1/18 s, one full turn per
								// second.
								stepTimer = Time.realtimeSinceStartup + 1f / (rotationSpeed * rotationSteps);
							}
							else{
								indicatorRotation+= 360f / rotationSteps;
								stepTimer = Time.realtimeSinceStartup + 1f / (rotationSpeed * rotationSteps);
							}
						}
					}
					else if(rotateDirection == iGUIRotateDirection.CounterClockWise){
						// Smooth mode turns rotationSpeed full turns per second, scaled by the
						// frame's deltaTime.
						indicatorRotation-= (rotationSpeed * 360f) * root.deltaTime;
					}
					else{
						indicatorRotation+= (rotationSpeed * 360f) * root.deltaTime;
					}

					// The pivot is scaledCenter shifted by xyDiff, which scales by (1 - dpiScale)
					// and so is zero when dpiScale is 1.
					xyDiff = getXYDiff(false) * (1f - root.dpiScale);
					// Keeps the angle between -360 and 360 so it cannot grow without bound.
					indicatorRotation%= 360;
					GUIUtility.RotateAroundPivot(indicatorRotation, this.scaledCenter - xyDiff);
				}

				if(image != null){
					Color tempColor = backgroundColor;
					// Tints the texture with backgroundColor but keeps the current GUI alpha.
					// GUI.color is set to newColor afterwards.
					tempColor.a = GUI.color.a;
					GUI.color = tempColor;
	
					GUI.DrawTexture(rect, image, scaleMode, alpha, aspectRatio);
					GUI.color = newColor;
				}
				
				// Rotating back by the same angle about the same pivot undoes the GUI matrix
				// change before the label is drawn.
				if (isRotate && iGUIElement.e.type == EventType.Repaint) GUIUtility.RotateAroundPivot(-indicatorRotation, scaledCenter - xyDiff);
			}

			if(iGUIRoot.isTouchDevice || root._isBuildTargetTouchDevice){
				// On touch devices the label font size is reset to 0 on every draw, which
				// overrides the dynamic size.
				labelStyle.fontSize = 0;
			}

			GUI.Label(rect, label, labelStyle);

			base.draw();
		}
	}
}
