/*
 * Shows and hides one loading overlay on the iGUI root: a window holding a spinner indicator, a
 * progress bar, or both. The static fields hold the current overlay, so hideLoading must run
 * before another showLoading is accepted. The progress setter only reaches the bar while one
 * exists. Sizes are derived from the root container's shorter side.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUILoadingHelper
	{
		public static iGUILoadingIndicator indicator;
		public static iGUIProgressBar progressBar;
		public static iGUIWindow loadingHolder;

		public static float progress
		{
			set
			{
				if(progressBar!=null)
				{
					progressBar.value = value;
				}
			}
		}

		public static void showLoading(iGUILoading loadingType, float size)
		{
			// Only the indicator and bar are checked; hideLoading clears both, which lets a new
			// overlay be shown.
			if(indicator!=null || progressBar!=null)
			{
				Debug.LogWarning("You have to hide previous loading before showing a new one.");
				return;
			}


			if(iGUIRoot.instance)
			{
				Rect loadingRect = new Rect(0.5f, 0.5f, 1f, 1f);

				Rect progressBarRect = new Rect(0.5f, 0.5f, 1f, 1f);
				Rect indicatorRect = new Rect(0.5f, 0.05f, 0f, 1f);

				// The square's side follows the shorter container side, e.g. 800x600 with size
				// 0.25 gives ceil(600*0.25)=150.
				if(iGUIRoot.instance.containerRect.width<iGUIRoot.instance.containerRect.height)
				{
					progressBarRect.width = inputValueToRectValue(iGUIRoot.instance.containerRect.width, size);
				}
				else
				{
					progressBarRect.width = inputValueToRectValue(iGUIRoot.instance.containerRect.height, size);
				}
				progressBarRect.height = progressBarRect.width;

				// This rect is the one given to the progress bar: 1.5 times the square's side (225
				// for 150), at the skin's slider height.
				indicatorRect.width = progressBarRect.width*1.5f;
				indicatorRect.height = iGUIRoot.instance.guiSkin.horizontalSlider.fixedHeight;


				loadingHolder = iGUIRoot.instance.addElement<iGUIWindow>("_Loading_", loadingRect);
				loadingHolder.padding = new RectOffset(0,0,0,0);
				loadingHolder.style = new GUIStyle();
				loadingHolder.layout = iGUILayout.VerticalDense;
				loadingHolder.isModal = false;

				switch(loadingType)
				{
					case iGUILoading.Indicator:
						indicator = loadingHolder.addElement<iGUILoadingIndicator>(progressBarRect);
						break;
					case iGUILoading.ProgressBar:
						indicatorRect.y = 0.5f;
						progressBar = loadingHolder.addElement<iGUIProgressBar>(indicatorRect);
						break;
					case iGUILoading.Both:
						indicator = loadingHolder.addElement<iGUILoadingIndicator>(progressBarRect);
						indicator.label.text = "";

						progressBar = loadingHolder.addElement<iGUIProgressBar>(indicatorRect);
						progressBar.order = 1;
						progressBar.value = 0f;
						break;
				}
				if(progressBar!=null)
				{
					progressBar.min = 0f;
					progressBar.max = 1f;
				}

				loadingHolder.refreshRect();
				loadingHolder.bringToFrontLate();
			}
			else
			{
				Debug.LogWarning("Cannot find iGUIRoot instance.");
			}

		}

		public static void hideLoading()
		{
			if(iGUIRoot.instance)
			{
				iGUIRoot.instance.removeElement(loadingHolder);
			}
			else
			{
				Debug.LogWarning("Cannot find iGUIRoot instance.");
			}
			// Cleared even when the root is missing, so the guard in showLoading no longer blocks.
			indicator = null;
			progressBar = null;
			loadingHolder = null;
		}


		/// <summary>
		/// Inputs strictly between -2 and 2 are a fraction of the parent; any other input is taken
		/// as pixels, so 64 stays 64. Both cases round up.
		/// </summary>
		private static int inputValueToRectValue(float parentValue, float inputValue)
		{
			if(inputValue >-2f && inputValue < 2f)
			{
				return Mathf.CeilToInt(parentValue*inputValue);
			}
			else
			{
				return Mathf.CeilToInt(inputValue);
			}
		}
	}
}
