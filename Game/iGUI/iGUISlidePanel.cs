/*
 * A horizontally sliding container that lays its child panels side by side in a scroll area one
 * panel wide each, with a strip of page buttons above or below. refreshRect splits the rect into
 * panel area and button strip, then re-lays the children through afterInit and initItems. Update
 * turns finger drags, swipe gestures and auto-mode flicks into a scroll offset that eases toward a
 * target page. draw renders the scroll view, separators and buttons, and claims the shared
 * dragged-element slot when a touch begins inside. activePanel holds a requested page while
 * isActivePanelSetted is true; otherwise it follows the page nearest the scroll offset, and
 * PanelChange fires once scrolling settles on a new page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUISlidePanel : iGUIElement
	{
		/// <summary>
		/// Run together with the PanelChange event and panelChangeCallback when scrolling settles
		/// on a page other than lastActivePanel.
		/// </summary>
		public iGUIAction[] onPanelChange = new iGUIAction[0];
		[NonSerialized, HideInInspector]
		public iGUIEventCallback panelChangeCallback = null;
		public GUIStyle seperatorStyle;
		public GUIStyle selectedStyle;
		public GUIStyle nonSelectedStyle;
		public RectOffset padding = new RectOffset();
		public RectOffset itemsMargin = new RectOffset();
		public bool useSeperators = true;
		public bool ignoreDisabledElements = false;
		/// <summary>
		/// Built in initItems with itemCount-1 entries; seperatorCount+1 is also used as the number
		/// of page buttons.
		/// </summary>
		private Rect[] seperatorRects;
		private int seperatorCount;
		/// <summary>
		/// Zero or less makes refreshRect skip the button strip; otherwise it is both the strip
		/// height and the width of each button slot.
		/// </summary>
		public float controlPanelHeight=15;
		public iGUITabPosition controlPanelPosition = iGUITabPosition.Down;
		private Vector2 scrollPosition;
		public int activePanel = 0;
		/// <summary>
		/// currentActivePanel is the page whose half-width band contains the scroll offset, and
		/// currentVisiblePanel is the neighbouring page also partly on screen while sliding.
		/// </summary>
		private int currentActivePanel = 0;
		private int currentVisiblePanel = 0;
		/// <summary>
		/// Marks an explicit page request; while set, Update stops overwriting activePanel from the
		/// scroll offset, and it clears once the offset reaches that page.
		/// </summary>
		private bool isActivePanelSetted = false;
		/// <summary>
		/// With autoMode a flick decides the page and velocity is zeroed each frame; without it
		/// velocity carries on as braked inertia.
		/// </summary>
		public bool autoMode = true;
		public float autoModeMinPanelSkipVelocity=300;
		public float brakeSpeed=10;
		public float snapSpeed=5;
		public float slideSpeed=1;
		private Vector2 velocity;
		private Vector2 diff;
		private Rect panelRect;
		private Rect controlRect;
		private Rect[] controls;
		private bool hasControl;
		private Rect scrollArea = new Rect (0, 0, 0, 0);
		private bool drawSeperators = true;
		private float panelWidth;
		private float panelWidthSemi;
		private int lastActivePanel = 0;
		private bool isFirstRun = true;
		/// <summary>
		/// Set when a touch begins here while a scroll view already owns the drag, so a later swipe
		/// gesture flips pages instead.
		/// </summary>
		private bool isPicked;

		/// <summary>
		/// Blocks finger dragging and page-button selection.
		/// </summary>
		public bool isLocked=false;
		/// <summary>
		/// Entry i replaces the background of button i; buttons past the array end draw with
		/// whatever background the style currently holds.
		/// </summary>
		public Texture2D[] customSelectedControlIcons=null;
		public Texture2D[] customNonSelectedControlIcons=null;
		
		//runtime
		int customSelectedIconCount=0;
		int customNonSelectedIconCount=0;
		
		
		public override List<string> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("PanelChange");
			return eventNames;
		}
		
		/// <summary>
		/// The flag makes getTargetPosition aim exactly at this page rather than at the nearest
		/// page plus velocity.
		/// </summary>
		public void setActivePanel(int activePanel)
		{
			this.activePanel = activePanel;
			isActivePanelSetted = true;
		}
		

		public override void onCreate()
		{
			base.onCreate();
			
			this.seperatorStyle=getCopyStyle(seperatorStyle,"SlidePanelSeperator");
			this.selectedStyle=getCopyStyle(selectedStyle,"SlidePanelSelected","button");
			this.nonSelectedStyle=getCopyStyle(nonSelectedStyle,"SlidePanelNonSelected","button");

			if(this.selectedStyle!=null && this.nonSelectedStyle!=null)
			{
				// The strip is twice the taller button, e.g. fixed heights 12 and 16 give 32; if
				// both are 0 the check below falls back to 30.
				this.controlPanelHeight=Mathf.Max (this.selectedStyle.fixedHeight,this.nonSelectedStyle.fixedHeight)*2;
			}

			if(Mathf.Approximately(controlPanelHeight,0))
			{
				controlPanelHeight=30;
			}

			// An all-0.5 rectangle is treated as the untouched default, and width and height are
			// widened to 1.
			if(Mathf.Approximately(this.positionAndSize.x,0.5f) 
			   && Mathf.Approximately(this.positionAndSize.y,0.5f) 
			   && Mathf.Approximately(this.positionAndSize.width,0.5f) && 
			   Mathf.Approximately(this.positionAndSize.height,0.5f))
			{
				this.positionAndSize.width=1;
				this.positionAndSize.height=1;
			}
			
			// A fresh slide panel gets two starter panels; each newPanel call already refreshes
			// layout, and the names are set again here.
			if(transform.childCount==0)
			{
				iGUIPanel panel;
				
				panel=newPanel();
				panel.label.text="Panel 1";
				panel.gameObject.name="1-Panel";
				
				panel=newPanel();
				panel.label.text="Panel 2";
				panel.gameObject.name="2-Panel";

				refreshRect ();
			}
		}
		
		void Update()
		{
			if(isActivePanelSetted && activePanel==currentActivePanel)
			{
				isActivePanelSetted=false;
			}

			// Example with panelWidth 400 and offset 250: (250+200)/400 gives page 1 as active and
			// 250/400 gives page 0 as visible; at offset 100 both are 0, so the visible page
			// becomes 1.
			currentActivePanel = (int)((scrollPosition.x+panelWidthSemi)/panelWidth);
			currentVisiblePanel = (int)((scrollPosition.x)/panelWidth);
			if(currentVisiblePanel==currentActivePanel)
			{
				currentVisiblePanel=currentActivePanel+1;
			}

			if(!isActivePanelSetted)
			{
				activePanel = currentActivePanel;
			}


			// While this element owns the drag and exactly one finger is down, the DPI-scaled
			// finger delta moves the offset the opposite way, scaled by slideSpeed, and the
			// gesture velocity is kept for the flick decision.
			if(iGUIRoot._draggedElement==this && Input.touchCount==1 && !isLocked)
			{
				try
				{
					diff=(Input.GetTouch(0).deltaPosition)/root.dpiScale;
				}
				catch
				{
					// Falls back to no movement if reading the touch throws.
					diff=Vector2.zero;
				}
				scrollPosition-=(diff)*slideSpeed;
				velocity=GestureManager.velocityVector/root.dpiScale;
			}else
			{
				
				// A swipe after isPicked moves one page unless already at the end, and releases
				// both the pick and the drag.
				if(isPicked)
				{
					if(GestureManager.gestureId==GestureManager.SwipeLeft)
					{
						if(activePanel+1!=itemCount)
						{
							setActivePanel(activePanel+1);
							isPicked = false;
							iGUIRoot._draggedElement=null;
						}
					}else if(GestureManager.gestureId==GestureManager.SwipeRight)
					{
						if(activePanel!=0)
						{
							setActivePanel(activePanel-1);
							isPicked = false;
							iGUIRoot._draggedElement=null;
						}
					}
				}
				
				
				if(autoMode)
				{
					if(!isActivePanelSetted && Input.touchCount!=0)
					{
						Touch touch=Input.GetTouch(0);
						if(touch.phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled)
						{
							// At finger lift a flick skips a page only if fast enough and the
							// offset has already passed the current page's origin in that
							// direction; e.g. threshold 300, velocity.x 450, page 1 of 3, width
							// 400, offset 430 gives page 2.
							if(velocity.x>autoModeMinPanelSkipVelocity && currentActivePanel<itemCount-1 && scrollPosition.x>currentActivePanel*panelWidth)
							{
								setActivePanel(currentActivePanel+1);
							}else if(velocity.x<-autoModeMinPanelSkipVelocity && currentActivePanel>0 && scrollPosition.x<currentActivePanel*panelWidth)
							{
								setActivePanel(currentActivePanel-1);
							}
						}
					}
					velocity=Vector2.zero;
				}else
				{
					// Inertia: velocity decays toward zero at brakeSpeed and advances the offset,
					// only while nothing is being dragged.
					if(iGUIRoot._draggedElement==null)
					{
						velocity=iGUIRoot.Vector2Update(velocity,Vector2.zero,brakeSpeed);
						scrollPosition+=velocity*root.deltaTime;
					}
				}
				
				// In every non-drag frame the offset then eases toward the target page at
				// snapSpeed.
				scrollPosition=iGUIRoot.Vector2Update(scrollPosition,getTargetPosition(),snapSpeed);
			}

			// Settled means speed under 10 and within 4 units of the page origin: the offset snaps
			// exactly, only that page stays enabled, PanelChange fires once per new page, and
			// separators are hidden.
			if(Mathf.Abs(velocity.x)<10 && Mathf.Abs(activePanel*panelWidth-scrollPosition.x)<4)
			{
				scrollPosition.x=activePanel*panelWidth;
				for(var i=0; i<itemCount;i++)
				{
					if(activePanel==i)
					{
						items[i].enabled=true;
					}else
					{
						items[i].enabled=false;
					}
				}

				if(lastActivePanel!=activePanel)
				{
					executeEvent("PanelChange");
					if(panelChangeCallback!=null)
					{
						panelChangeCallback(this);
					}
					executeActions(onPanelChange);
					lastActivePanel = activePanel;
				}
				
				drawSeperators=false;
			}else
			{
				
				// While sliding, both the nearest and the neighbouring page stay enabled so both
				// can draw.
				for(var i=0; i<itemCount;i++)
				{
					if(currentActivePanel==i || currentVisiblePanel==i)
					{
						items[i].enabled=true;
					}else
					{
						items[i].enabled=false;
					}
				}
				drawSeperators=true;
			}
			
		}
		
		/// <summary>
		/// The explicit page's origin, or the nearest page's origin plus velocity.x as overshoot; y
		/// is left unchanged.
		/// </summary>
		Vector2 getTargetPosition()
		{
			Vector2 targetPosition=scrollPosition;
			
			if(isActivePanelSetted)
			{
				targetPosition.x=activePanel*panelWidth;
			}else
			{
				targetPosition.x=currentActivePanel*panelWidth + velocity.x;
			}
			
			return targetPosition;
		}

		public override void refreshRect()
		{
			base.refreshRect();

			if(controlPanelHeight>0)
			{
				hasControl=true;
				this.controlRect=rect;
				panelRect=rect;

				if(controlPanelPosition==iGUITabPosition.Down)
				{
					panelRect.height-=controlPanelHeight;
					controlRect.height=controlPanelHeight;
					controlRect.y+=panelRect.height;
				}else
				{
					controlRect.height=controlPanelHeight;
					panelRect.height-=controlPanelHeight;
					panelRect.y+=controlPanelHeight;
				}


				// One square slot per page, centred horizontally; e.g. strip height 30 with 3
				// pages gives width 90, offset (400-90)/2 = 155 in a 400-wide panel area.
				controlRect.width=controlPanelHeight*(seperatorCount+1);
				controlRect.x+=(panelRect.width-controlRect.width)*0.5f;
				// Buttons take the taller fixed height and are centred vertically inside the
				// strip.
				controlRect.y+=(controlPanelHeight-Mathf.Max (selectedStyle.fixedHeight,nonSelectedStyle.fixedHeight))*0.5f;
				controlRect.height=Mathf.Max (selectedStyle.fixedHeight,nonSelectedStyle.fixedHeight);
			}else
			{
				hasControl=false;
				panelRect=rect;
			}

			controls=new Rect[seperatorCount+1];
			
			for(int i=0;i<seperatorCount+1;i++)
			{
				controls[i]=controlRect;
				// The strip is cut into equal slices, one button rect per page.
				controls[i].width=controlRect.width/(seperatorCount+1);
				controls[i].x=controlRect.x+controls[i].width*i;
			}

			this.m_itemCount=items.Length;
			// The scroll area is one panel width per item, so page i starts at i*panelWidth.
			scrollArea.width=itemCount*panelRect.width;
			scrollArea.height=panelRect.height;
			afterInit(); // base.refreshRect laid the panels out before the scroll area was measured

			panelWidth=panelRect.width;
			panelWidthSemi=panelWidth*0.5f;

			// In the editor the offset snaps to activePanel and only that page is enabled, as a
			// preview.
			if(!Application.isPlaying)
			{
				currentActivePanel=activePanel;
				scrollPosition.x=currentActivePanel*panelWidth;
				
				for(var i=0; i<itemCount;i++)
				{
					if(items[i]==null)continue;
					
					if(i==currentActivePanel)
					{
						items[i].enabled=true;
					}else
					{
						items[i].enabled=false;
					}
				}
			}


			// The first layout starts on activePanel without animation; lastActivePanel matches so
			// no PanelChange fires.
			if(isFirstRun)
			{
				currentActivePanel=activePanel;
				lastActivePanel=currentActivePanel;
				scrollPosition.x=currentActivePanel*panelWidth;
				isFirstRun=false;
			}




			// Counts are cached so draw can bounds-check icon indexes.
			if(customSelectedControlIcons!=null)
			{
				customSelectedIconCount=customSelectedControlIcons.Length;
			}else
			{
				customSelectedIconCount = 0;
			}

			if(customNonSelectedControlIcons!=null)
			{
				customNonSelectedIconCount=customNonSelectedControlIcons.Length;
			}else
			{
				customNonSelectedIconCount = 0;
			}
		}

		/// <summary>
		/// Subtracts the scroll offset so children map to on-screen positions; self leaves out this
		/// element's own rect origin, while false adds it.
		/// </summary>
		public override Vector2 getXYDiff(bool self)
		{
			if(self)
			{
				if(isRectStatic)
				{
					return -scrollPosition;
				}else
				{
					return container.getXYDiff(false)-scrollPosition;
				}
			}else
			{
				if(isRectStatic)
				{
					return new Vector2(rect.x,rect.y)-scrollPosition;
				}else
				{
					return container.getXYDiff(false)+new Vector2(rect.x,rect.y)-scrollPosition;
				}
			}
		}


		/// <summary>
		/// rect is swapped for scrollArea so initItems spreads children over the full scroll width,
		/// then restored.
		/// </summary>
		protected override void afterInit()
		{

			Rect oldRect = this.rect;
			rect = scrollArea;
			
			//init items
			fetchItems(ignoreDisabledElements);
			initItems();
			
			rect = oldRect;
			
			initActions(onPanelChange);
		}

		/// <summary>
		/// Does nothing; the base style refresh is not run for this element.
		/// </summary>
		public override void refreshStyle ()
		{
			
		}


		
		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff,true);
		}
		

		/// <summary>
		/// selfCalling true skips the base handler, as used from updatePosition after
		/// base.updatePosition has run; panel area and buttons are shifted either way.
		/// </summary>
		public override void updatePositionDiff(Vector2 animPositionDiff,bool selfCalling=false)
		{
			if(!selfCalling)
			{
				base.updatePositionDiff(animPositionDiff,false);
			}
			
			panelRect.x+=animPositionDiff.x;
			panelRect.y+=animPositionDiff.y;

			for(int i=0;i<seperatorCount+1;i++)
			{
				controls[i].x+=animPositionDiff.x;
				controls[i].y+=animPositionDiff.y;
			}

		}
		
		
		internal override void draw()
		{
			// Clamps the request into range, e.g. 5 with 3 pages becomes 2.
			if(activePanel>itemCount-1)
			{
				activePanel=itemCount-1;
			}else if(activePanel<0)
			{
				activePanel=0;
			}


			beforeDraw();
			
			// The scroll view uses the empty skin so it draws no background or bars; the normal
			// skin is restored for the children.
			GUI.skin=root.emptySkin;
			scrollPosition = GUI.BeginScrollView(panelRect, scrollPosition, scrollArea);
			GUI.skin=iGUIRoot.skin;

			drawItems();
			if(useSeperators && drawSeperators)
			{
				for(int i=0;i<seperatorCount;i++)
				{
					GUI.Box(seperatorRects[i],"",seperatorStyle);
				}
			}

			// Deferred draws queued by children run inside the scroll view coordinates, and the
			// shared list is emptied.
			foreach(iGUIElement g in iGUIRoot._itemsToDrawLater)
			{
				g.lateDraw();
			}
			
			iGUIRoot._itemsToDrawLater.Clear();
			GUI.EndScrollView();


			if(hasControl)
			{
				for(int i=0;i<seperatorCount+1;i++)
				{
					// The highlighted button follows currentActivePanel, the page nearest the
					// offset, not the requested page.
					if(i==currentActivePanel)
					{
						if(i<customSelectedIconCount)
						{
							selectedStyle.normal.background=customSelectedControlIcons[i];
						}
						if(GUI.Button(controls[i],"",selectedStyle) && !isLocked)
						{
							setActivePanel(i);
						}
					}else
					{
						if(i<customNonSelectedIconCount)
						{
							nonSelectedStyle.normal.background=customNonSelectedControlIcons[i];
						}
						if(GUI.Button(controls[i],"",nonSelectedStyle) && !isLocked)
						{
							setActivePanel(i);
						}
					}
				}
			}

			
			// A touch starting inside claims the drag if free; if a scroll view holds it, isPicked
			// is set instead.
			if(iGUIRoot.hasTouch && iGUIRoot.touch.phase==TouchPhase.Began)
			{
				if(getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D))
				{
					if(iGUIRoot._draggedElement==null)
					{
						iGUIRoot._draggedElement = this;
					}else  if(iGUIRoot._draggedElement.GetType()==typeof(iGUIScrollView))
					{ 
						isPicked = true;
					}
					
					velocity=Vector2.zero;
				}
			}
			if(iGUIRoot.hasTouch)
			{
				if(iGUIRoot.touch.phase==TouchPhase.Ended || iGUIRoot.touch.phase==TouchPhase.Canceled)
				{
					// On lift the drag is released if owned, otherwise the pick is dropped.
					if(iGUIRoot._draggedElement==this)
						iGUIRoot._draggedElement=null;
					else
						isPicked = false;
				}
			}
			
			base.draw();
		}
		

		
		internal protected override void initItems()
		{
			Rect newRect=rect;
			newRect.x=padding.left;
			newRect.y=padding.top+itemsMargin.top;
			newRect.width-=padding.left+padding.right;
			newRect.height-=padding.top+padding.bottom;
			
			if(itemCount>1)
			{
				// Each item gets an equal share minus its side margins; e.g. width 1200 for 3
				// items with margins 5 and 5 gives 390, placed at x 5, 405, 805.
				newRect.width=newRect.width/itemCount-(itemsMargin.left+itemsMargin.right);
			}else
			{
				newRect.width-=itemsMargin.left+itemsMargin.right;
			}
			newRect.height-=itemsMargin.top+itemsMargin.bottom;
			
			if(itemCount>1)
			{
				seperatorCount=itemCount-1;
				seperatorRects=new Rect[itemCount-1];
			}else
			{
				seperatorCount=0;
			}
			
			// Separators are this fixed width, centred on the left edge of each item after the
			// first and spanning the vertical margins.
			float sep=seperatorStyle.fixedWidth;
			
			if(Application.isPlaying)
			{
				injectVariables();
			}

			for(int i=0;i<itemCount;i++)
			{
				// Null entries are skipped without advancing x, so the next item takes their slot.
				if(items[i]!=null)
				{
					if(i!=0)
					{
						seperatorRects[i-1]=newRect;
						seperatorRects[i-1].y-=itemsMargin.top;
						seperatorRects[i-1].x-=sep*0.5f;
						seperatorRects[i-1].width=sep;
						seperatorRects[i-1].height+=itemsMargin.top+itemsMargin.bottom;
					}
					
					newRect.x+=itemsMargin.left;
					
					items[i].baseRect=this.rect;
					items[i].isRectStatic=false;
					items[i].init(this,newRect);
					
					newRect.x+=newRect.width;
					newRect.x+=itemsMargin.right;
				}
				
			}
		}
		
		
		
		public iGUIPanel newPanel()
		{
			GameObject gameObject=new GameObject();
			iGUIPanel panel=gameObject.AddComponent<iGUIPanel>();
			
			panel.positionAndSize=new Rect(0.5f,0.5f,1,1);
			panel.onCreate();
			panel.transform.parent=transform;
			// Named after the new child count, e.g. the third child becomes 3-Panel.
			panel.name=transform.GetChildCount().ToString()+"-Panel";
			
			refreshRect();
			afterInit();
			
			return panel;
		}
		
		/// <summary>
		/// Finds the element's index (the last match), destroys it at once and re-lays the rest;
		/// returns false if it is not an item.
		/// </summary>
		public bool removePanel(iGUIElement element)
		{
			bool found=false;
			int removedItemIndex=0;
			int i=0;
			foreach(iGUIElement p in items)
			{
				if(p==element)
				{
					found=true;
					removedItemIndex=i;
				}
				
				i++;
			}
			
			
			if(found)
			{
				GameObject.DestroyImmediate(element.gameObject);
				
				// Keeps the same page in view: removing a page before it shifts activePanel down,
				// e.g. active 2, remove 0 gives 1; removing the active page moves to the previous
				// one unless it was first.
				if(activePanel==removedItemIndex)
				{
					if(removedItemIndex>0)
					{
						activePanel--;
					}

				}else if(activePanel>removedItemIndex)
				{
					activePanel--;
				}
				// Synced so the removal itself fires no PanelChange.
				lastActivePanel=activePanel;
				refreshRect();
				afterInit();
				
				return true;
			}
			
			return false;
		}
		
		protected override bool needsRefresh()
		{
			return this.ignoreDisabledElements;
		}
	}
}
