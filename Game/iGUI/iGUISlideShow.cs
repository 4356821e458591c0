/*
 * Plays images in sequence with cross-fades: each image fades in, holds and fades out, and the
 * next one's fade-in starts timeBetweenDisableEnable seconds after that fade-out begins. The
 * parallel arrays images, labels, sizes, scaleModes and styles, plus runtime lists opacities and
 * enables, are kept index-aligned by add, remove and shuffle. refreshStyle builds each image's
 * style, draw starts the first coroutine and paints enabled images at their opacity, and the chain
 * enableImage, waitImage, disableImage runs on real time. Without loop, fading out the last image
 * sets completed, disables the element and fires Complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUISlideShow:iGUIElement
	{
		public iGUIAction[] onComplete=new iGUIAction[0];
		[NonSerialized, HideInInspector]
		public iGUIEventCallback completeCallback=null;
		public bool loop;
		public float imageDuration=2;
		public float imageFadeInTime=1;
		public float imageFadeOutTime=1;
		public float imageBetweenTime=0;
		public Texture2D[] images=new Texture2D[0];
		public GUIContent[] labels=new GUIContent[0];
		public Vector2[] sizes=new Vector2[0];
		public iGUIImageScaleMode[] scaleModes=new iGUIImageScaleMode[0];
		[HideInInspector]
		public GUIStyle[] styles=new GUIStyle[0];
		private List<float> opacities=new List<float>();
		private List<bool> enables=new List<bool>();
		/// <summary>
		/// Delay from the start of a fade-out to the next fade-in, clamped at zero: fade-out 1 and
		/// between -0.5 give 0.5 (overlap), between -2 gives 0.
		/// </summary>
		private float timeBetweenDisableEnable;
		private Color colorLocal=Color.white;
		private int imageCount;
		/// <summary>
		/// willStart makes the next draw start the chain at image 0; lastEnabledLocal detects
		/// enabled edges.
		/// </summary>
		private bool willStart = true;
		private bool lastEnabledLocal = true;
		[HideInInspector]
		public bool completed=false;
		public bool shuffle=false;
		
		public override void onCreate()
		{
			base.onCreate();
			
			if(Mathf.Approximately(this.positionAndSize.x,0.5f) 
			   && Mathf.Approximately(this.positionAndSize.y,0.5f) 
			   && Mathf.Approximately(this.positionAndSize.width,0.5f) && 
			   Mathf.Approximately(this.positionAndSize.height,0.5f))
			{
				this.positionAndSize.width=1;
				this.positionAndSize.height=1;
				

				
			}
			
			//set default if not initialized
			if(!Application.isPlaying)
			{
				// An empty show gets a default logo image in the editor.
				if(images.Length==0)
				{
					images=new Texture2D[1];
					images[0]=iGUIRoot.getTexture("iGUILogoTransparent");
				}
			}
		}
		
		protected override void afterInit()
		{
			initActions(onComplete);
		}
		
		public override List<string> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("Complete");
			return eventNames;
		}

		public override void refreshStyle ()
		{
			if(Application.isPlaying)
			{
				// A single looping image is duplicated so the chain alternates between two indexes
				// instead of fading the same index in and out at once.
				if(images.Length==1 && loop)
				{
					Texture2D texture=images[0];
					images=new Texture2D[2];
					images[0]=texture;
					images[1]=texture;
					
					var label=labels[0];
					labels=new GUIContent[2];
					labels[0]=label;
					labels[1]=label;
					
					var style=styles[0];
					styles=new GUIStyle[2];
					styles[0]=style;
					styles[1]=style;
					
					var size=sizes[0];
					sizes=new Vector2[2];
					sizes[0]=size;
					sizes[1]=size;
					
					var scaleMode=scaleModes[0];
					scaleModes=new iGUIImageScaleMode[2];
					scaleModes[0]=scaleMode;
					scaleModes[1]=scaleMode;

					setInitialSizes();
				}
				
				if(imageFadeOutTime+imageBetweenTime<0)
				{
					timeBetweenDisableEnable=0;
				}else
				{
					timeBetweenDisableEnable=imageFadeOutTime+imageBetweenTime;
				}
				
				imageCount=images.Length;
				
				
				// The runtime lists are filled only once; later images get entries from addImage.
				if(enables.Count==0)
				{
					for(int i=0;i<imageCount;i++)
					{
						opacities.Add(0);
						enables.Add(false);
					}
				}
				
				for(int i=0, count=styles.Length; i<count;i++)
				{
					styles[i].normal.background=images[i];
					iGUIRoot.applyImageScaleMode(styles[i],sizes[i],rect,scaleModes[i]);

				}
				
				if(shuffle)
				{
					shuffleAll();
				}
			}else
			{
				// In the editor the side arrays are resized to match images and missing styles
				// created.
				if(styles.Length!=images.Length)
				{
					Array.Resize(ref styles,images.Length);
				}
				
				if(labels.Length!=images.Length)
				{
					Array.Resize(ref labels,images.Length);
				}
				
				if(sizes.Length!=images.Length)
				{
					Array.Resize(ref sizes,images.Length);
				}

				if(scaleModes.Length!=images.Length)
				{
					Array.Resize(ref scaleModes,images.Length);
				}

				setInitialSizes();

				for(int i=0, count=styles.Length; i<count;i++)
				{
					if(styles[i]==null)
					{
						styles[i]=new GUIStyle();
					}
					styles[i].normal.background=images[i];
					iGUIRoot.applyImageScaleMode(styles[i],sizes[i],rect,scaleModes[i]);
				}
			}

		}

		/// <summary>
		/// A zero size takes the texture's size, e.g. (0,0) with a 256x128 texture becomes
		/// (256,128).
		/// </summary>
		void setInitialSizes()
		{
			for(int i=0, count=sizes.Length; i<count;i++)
			{
				if(sizes[i].x==0 && sizes[i].y==0)
				{
					sizes[i].x=images[i].width;
					sizes[i].y=images[i].height;
				}
			}
		}

		internal override void draw()
		{


			if(willStart && Application.isPlaying && imageCount>0)
			{
				// The first image waits one second before fading in.
				StartCoroutine(enableImage(0,1));
				willStart = false;
			}

			if(lastEnabledLocal && !enabled)
			{
				// Stops the three steps by name when the element turns disabled; re-enabling sets
				// willStart again.
				StopCoroutine("enableImage");
				StopCoroutine("waitImage");
				StopCoroutine("disableImage");
			}

			if(!lastEnabledLocal && enabled)
			{
				willStart = true;
			}

			lastEnabledLocal = enabled;
			
			beforeDraw();
			for(int i=0;i<imageCount;i++)
			{
				if(enables[i])
				{
					drawImage(i);
				}
			}
			base.draw();
		}
		
		private IEnumerator enableImage(int index, float delay)
		{
			float startTime = Time.realtimeSinceStartup;
			float timer = startTime+delay;
			while(Time.realtimeSinceStartup<timer)
			{
				yield return null;
			}

			enables[index]=true;
				
			startTime = Time.realtimeSinceStartup;
			timer=startTime+imageFadeInTime;
			float t = 0;
			float speed=1/imageFadeInTime;
				
			while(Time.realtimeSinceStartup<timer)
			{
				t=(Time.realtimeSinceStartup-startTime)*speed;
				// SmoothStep eases the fade; e.g. fade-in 2 seconds, 1 second elapsed gives t 0.5
				// and opacity 0.5.
				opacities[index]=Mathf.SmoothStep(0,1,t);
				yield return null;
			}
				
			opacities[index]=1;
			StartCoroutine(waitImage(index));
		}
			
		/// <summary>
		/// Holds the image at full opacity for imageDuration, then starts its fade-out.
		/// </summary>
		private IEnumerator waitImage(int index)
		{
			float startTime = Time.realtimeSinceStartup;
			float timer = startTime+imageDuration;
			
			while(Time.realtimeSinceStartup<timer)
			{
				yield return null;
			}
			
			StartCoroutine(disableImage(index));
		}
			
			
		/// <summary>
		/// Schedules the next fade-in before fading out so the two overlap; after the last image it
		/// wraps to 0 only with loop, reshuffling first.
		/// </summary>
		private IEnumerator disableImage(int index)
		{
			if(index+1==imageCount)
			{
				if(loop)
				{
					if(shuffle)
					{
						shuffleAll();
					}
					StartCoroutine(enableImage((index+1)%imageCount,timeBetweenDisableEnable));
				}
			}else
			{
				StartCoroutine(enableImage(index+1,timeBetweenDisableEnable));
			}
				
			
			float startTime = Time.realtimeSinceStartup;
			float timer=startTime+imageFadeOutTime;
			float t = 0;
			float speed=1/imageFadeOutTime;

			while(Time.realtimeSinceStartup<timer)
			{
				t=(Time.realtimeSinceStartup-startTime)*speed;
				opacities[index]=Mathf.SmoothStep(1,0,t);
				yield return null;
			}
			
			opacities[index]=0;
			enables[index]=false;

			// Only a non-looping show completes, after its last image is fully faded.
			if(index+1==imageCount && !loop)
			{
				completed=true;
				setEnabled(false);
				
				executeEvent("Complete");
				if(completeCallback!=null)
				{
					completeCallback(this);
				}
				executeActions(onComplete);
			}
		}
		
		
		private void drawImage(int index)
		{
			
			float alpha=GUI.color.a;
			// Scales the current GUI alpha by the image opacity, then puts back a white colour
			// with the old alpha.
			colorLocal.a=alpha*opacities[index];
			GUI.color=colorLocal;
			GUI.Box(rect,labels[index],styles[index]);
			colorLocal.a=alpha;
			GUI.color=colorLocal;
		}

		/// <summary>
		/// Each step picks k with Random.Range(0, nn), nn excluded, decrements nn and swaps entries
		/// nn and k in all seven collections, so they stay aligned.
		/// </summary>
		private void shuffleAll()
		{
			int nn = images.Length-1;
			while(nn > 1) 
			{
				var k = UnityEngine.Random.Range(0, nn);
				nn--;
				Texture2D image = images[nn];
				images[nn] = images[k];
				images[k] = image;

				GUIContent label = labels[nn];
				labels[nn] = labels[k];
				labels[k] = label;

				GUIStyle style = styles[nn];
				styles[nn] = styles[k];
				styles[k] = style;

				bool enable = enables[nn];
				enables[nn] = enables[k];
				enables[k] = enable;

				float opacity=opacities[nn];
				opacities[nn]=opacities[k];
				opacities[k]=opacity;


				Vector2 size=sizes[nn];
				sizes[nn]=sizes[k];
				sizes[k]=size;

				iGUIImageScaleMode scaleMode=scaleModes[nn];
				scaleModes[nn]=scaleModes[k];
				scaleModes[k]=scaleMode;

			}



		}
		
		
		
		
		/// <summary>
		/// Appends a hidden image, grows every side array, fills its size from the texture and
		/// rebuilds all styles.
		/// </summary>
		public void addImage(Texture2D image, iGUIImageScaleMode scaleMode)
		{
			Array.Resize(ref images,images.Length+1);
			images[images.Length-1]=image;
			enables.Add(false);
			opacities.Add(0);
			
			if(styles.Length!=images.Length)
			{
				Array.Resize(ref styles,images.Length);
			}
			
			if(labels.Length!=images.Length)
			{
				Array.Resize(ref labels,images.Length);
			}
			
			if(sizes.Length!=images.Length)
			{
				Array.Resize(ref sizes,images.Length);
			}

			if(scaleModes.Length!=images.Length)
			{
				Array.Resize(ref scaleModes,images.Length);
			}

			scaleModes[scaleModes.Length-1]=scaleMode;
			
			setInitialSizes();
			
			for(int i=0, count=styles.Length; i<count;i++)
			{
				if(styles[i]==null)
				{
					styles[i]=new GUIStyle();
				}
				styles[i].normal.background=images[i];
				iGUIRoot.applyImageScaleMode(styles[i],sizes[i],rect,scaleModes[i]);
			}
			
			refreshStyle();
		}
		
		
		/// <summary>
		/// Removes the index from every array and list, then rebuilds the styles.
		/// </summary>
		public void removeImage(int index)
		{
			images=RemoveAt(images,index);
			enables.RemoveAt(index);
			opacities.RemoveAt(index);
			styles=RemoveAt(styles,index);
			labels=RemoveAt(labels,index);
			sizes=RemoveAt(sizes,index);
			scaleModes=RemoveAt(scaleModes,index);
			
			setInitialSizes();
			for(int i=0, count=styles.Length; i<count;i++)
			{
				if(styles[i]==null)
				{
					styles[i]=new GUIStyle();
				}
				styles[i].normal.background=images[i];
				iGUIRoot.applyImageScaleMode(styles[i],sizes[i],rect,scaleModes[i]);
			}
			
			refreshStyle();
		}
		
		/// <summary>
		/// Removes the first entry holding this texture; nothing happens if none does.
		/// </summary>
		public void removeImage(Texture2D image)
		{
			int find=0;
			foreach(Texture2D i in images)
			{
				if(i==image)
				{
					break;
				}
				find++;
			}
			
			if(find<images.Length)
			{
				removeImage(find);
			}
		}
		
		/// <summary>
		/// Copies the parts before and after index; e.g. length 5, index 2 copies 0..1 and 3..4
		/// into a length-4 array.
		/// </summary>
		internal static T[] RemoveAt<T>(T[] source, int index)
		{
			T[] dest = new T[source.Length - 1];
			if( index > 0 )
				Array.Copy(source, 0, dest, 0, index);
			
			if(index < source.Length - 1 )
				Array.Copy(source, index + 1, dest, index, source.Length - index - 1);
			
			return dest;
		}
	}
}
