/*
 * Builds a vertical two-colour gradient texture and draws it as the background of a GUI box.
 * refreshRect compares the current settings and rect size with values cached by the last build and
 * calls refreshTexture only when one differs. refreshTexture fills a texture one third of the
 * rect's width with solid end and start rows and a blended band between them. It shuffles the
 * band's pixels vertically to hide banding, then stores the texture in the style that draw uses.
 * Once lockTexture has run, the texture is never rebuilt.
 */
using System;
using UnityEngine;

namespace iGUI
{
	/***
Gradient.
***/

	public class iGUIGradient : iGUIElement
	{
		public Color startColor = Color.white;
		public Color endColor = Color.black;
		public float sharpness = 1f;
		public float position = 0.5f;
		public bool autoGraininess = true;
		public float graininess = 0f;
		
		
		[System.NonSerialized]
		public UnityEngine.Texture2D texture = null;
		GUIStyle style = new GUIStyle ();
		
		/// <summary>
		/// The cached values start at zero and red so that the first refreshRect call almost always
		/// finds a difference and builds the texture.
		/// </summary>
		float lastSharpness = 0f;
		float lastPosition = 0f;
		float lastGraininess = 0f;
		Rect lastRect;
		Color lastStartColor = Color.red;
		Color lastEndColor = Color.red;
		bool lastAutoGraininess = false;
		[System.NonSerialized]
		public bool isTextureLocked = false;
		
		public iGUIGradient ()
		{
		}
		
		public override void refreshRect ()
		{
			base.refreshRect ();
			
			// refreshTexture clamps position and sharpness in place, so the cached values it
			// stores are the clamped ones and the comparison stays stable.
			if(sharpness!=lastSharpness||
			   position!=lastPosition||
			   graininess!=lastGraininess||
			   lastAutoGraininess!=autoGraininess||
			   rect.height!=lastRect.height||rect.width!=lastRect.width||lastStartColor!=startColor||lastEndColor!=endColor)
			{
				refreshTexture ();
				
			}
		}
		
		public void lockTexture()
		{
			// Expects refreshTexture to have built the texture already. Apply(false, true) drops
			// the CPU-side copy of the pixels, which is why refreshTexture returns early from then
			// on.
			if(isTextureLocked)
			{
				Debug.LogWarning("Texture is already locked");
			}else{
				texture.Apply(false, true);
				isTextureLocked=true;
			}
		}
		
		void refreshTexture()
		{
			if(isTextureLocked)return;
			if (position < 0)position = 0;	
			if (position > 1)position = 1;
			
			if(sharpness<0.01)sharpness=0.01f;
			
			int H=Mathf.RoundToInt(rect.height);
			int W=Mathf.RoundToInt(rect.width/3f);//always leave at least 2/3 for the stretch mode.
			if(H<1)H=1;
			if(W<1)W=1;
			
			
			
			
			Color[] colors=new Color[W*H];
			// Number of rows in the blended band, found as H divided by sharpness. For example,
			// H=100 with sharpness 1 gives 100 rows, and with sharpness 2 it gives 50.
			int calculatedSharpness=Mathf.RoundToInt(1f/sharpness*H);
			
			if(autoGraininess)
			{
				// A white-to-black gradient has distance 1, which gives 3. Its brightness average
				// is 0.5, which gives a factor of 0.75. With a 100-row band the result is
				// 3*(100/512)*0.75, about 0.44, so every random offset rounds to 0 and no grain
				// appears.
				graininess=(findGraininess(findDistance(startColor,endColor)))*(calculatedSharpness/512f)*((findAverage(startColor,endColor)+1f)*0.5f);
			}
			// The band is centred on position*H. For H=100, position 0.5 and a 50-row band, top=25
			// and bottom=75. A small sharpness can push top below 0 or bottom past H, so later
			// loops check the row bounds.
			int top=Mathf.RoundToInt(position*H-(calculatedSharpness/2f));
			int bottom=top+calculatedSharpness;
			
			if(H<1)
			{
				style.normal.background=null;
				return;
			}
			
			if(texture==null)
			{
				texture=new Texture2D(W,H,TextureFormat.ARGB32,false);
				root._generatedTextures.Add(texture);
				root._generatedTextureParents.Add(this);
			}else{
				texture.Resize(W,H);
			}
			
			// One colour per row, used as the source for grain sampling. Rows outside the band are
			// filled as well, so samples taken near the band's edges read solid colours.
			Color[] column=new Color[H];
			
			//Assinging gradient's colors 
			for(int h=0;h<top;h++)
			{
				for(int w=0;w<W;w++)
				{
					colors[h*W+w]=endColor;
				}
				column[h]=endColor;
			}
			for(int h=bottom;h<H;h++)
			{
				for(int w=0;w<W;w++)
				{
					colors[h*W+w]=startColor;
				}
				column[h]=startColor;
			}
			
			for(int h=top;h<bottom;h++)
			{
				if(h>-1&&h<H)column[h]=Color.Lerp(endColor,startColor,(float)(h-top)/calculatedSharpness);
			}
			
			//Adding graininess colorspace (it's for colo space value smoother )
			for(int h=top;h<bottom;h++)
			{
				if(h>-1&&h<H)
				{	
					for(int w=0;w<W;w++)
					{
						// Each band pixel copies the colour of a random row within plus or minus
						// graininess. It keeps its own row's alpha. An offset that lands outside
						// the texture falls back to the pixel's own row.
						int g=Mathf.RoundToInt(UnityEngine.Random.Range(-graininess,graininess));
						int grIndex=h+g;
						if(grIndex>-1&&grIndex<H)
						{
							colors[h*W+w]=column[grIndex];
							colors[h*W+w].a=column[h].a;
						}else
						{
							colors[h*W+w]=column[h];
						}
					}
				}
			}
			
			
			texture.SetPixels(colors);
			texture.Apply();
			
			//Refreshing cached data
			style.normal.background=texture;
			// Both side borders are set to the texture width.
			style.border.left = W;
			style.border.right = W;
			lastPosition = position;
			lastSharpness = sharpness;
			lastGraininess = graininess;
			lastRect = rect;
			lastStartColor = startColor;
			lastEndColor = endColor;
			lastAutoGraininess = autoGraininess;
		}
		
		
		/// <summary>
		/// Only stores the value. The texture is rebuilt on the next refreshRect.
		/// </summary>
		public void setSharpness(float sharpness)
		{
			this.sharpness = sharpness;	
		}
		public void setPosition(float position)
		{
			this.position =position;
		}
		
		
		internal override void draw ()
		{
			beforeDraw ();
			GUI.Box(rect, "", style);
			base.draw ();
		}
		
		
		static float findDistance(Color c1, Color c2) //colorspace difference in 0-1 range
		{
			return (Mathf.Abs (c1.r - c2.r) + Mathf.Abs (c1.g - c2.g) + Mathf.Abs (c1.b - c2.b)) / 3f;
		}
		/// <summary>
		/// Piecewise linear mapping that gives more grain to colours that are closer together: 20
		/// below 0.09, falling through 8, 5 and 4 to 3 at distance 1. For example, distance 0.17
		/// lies halfway through the second range and gives 14.
		/// </summary>
		static float findGraininess (float distance)
		{
			if (distance < 0.09f)//barely 
			{
				return 20f;
			}else if (distance < 0.25f)//getting verisimilar
			{
				float sharp=distance-0.09f;
				float range=0.25f-0.09f;
				return Mathf.Lerp(20f,8f,sharp/range);
			}else if (distance < 0.33f)//syntetic same color but another pigmetns
			{
				float sharp=distance-0.25f;
				float range=0.33f-0.25f;
				return Mathf.Lerp(8f,5f,sharp/range);
			}else if (distance < 0.5f)//palete of blue, aqua shadows
			{
				float sharp=distance-0.33f;
				float range=0.5f-0.33f;
				return Mathf.Lerp(5f,4f,sharp/range);
			}else if (distance < 1f)//you almost can't feel critical shartness without graininess
			{
				float sharp=distance-0.5f;
				float range=1f-0.5f;
				return Mathf.Lerp(4f,3f,sharp/range);
			}else{
				return 3f;
			}
		}
		static float findAverage(Color c1,Color c2)//how to feels colors  by brightness
		{
			return (c1.r + c2.r + c1.g + c2.g + c1.b + c2.b)/6f;
		}
	}
}
