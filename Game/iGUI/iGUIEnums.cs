/*
 * Declares the enumerations of the iGUI namespace. None of them sets explicit values, so each
 * member's underlying integer is its zero-based position, and inserting or reordering a member
 * changes the number of every member after it.
 */
using UnityEngine;

namespace iGUI {
/// <summary>
/// Which edge of the screen to attach elements to
/// </summary>
public enum ScreenEdge{
	Top,
	Right,
	Bottom,
	Left
}

/// <summary>
/// Lists Width and Height before Left and Top, unlike the x, y, width, height order of Unity's Rect
/// constructor, so these values can't be matched to Rect parameters by position.
/// </summary>
public enum RectEnum {
	Width,
	Height,
	Left,
	Top
}

/// <summary>
/// Values of this enum are what the SetCursor delegate receives.
/// </summary>
public enum iGUIMouseCursor{
	Arrow,
	Text,
	ResizeVertical,
	ResizeHorizontal,
	Link,
	SlideArrow,
	ResizeUpRight,
	ResizeUpLeft,
	MoveArrow,
	RotateArrow,
	ScaleArrow
}

public enum ColorAnimationTarget{
	Label,
	Background,
	Both
}

public enum iGUIDropDownListDirection{
	Down,
	Up
}

public enum iGUIButtonType{
	Button,
	ButtonBigBlack,
	ButtonBigGreen,
	ButtonBigRed,
	ButtonBigSilver,
	ButtonBigYellow,
	ButtonSmallBlack,
	ButtonSmallBlue,
	ButtonSmallLightBlue,
	ButtonSmallRed,
	ButtonSmallSilver,
	ButtonSmallForward,
	ButtonSmallBack,
	ListItem,
	type2,
	type3,
	Margin_Right
}

public enum iGUIPanelType{
	GlassPanelBlack,
	GlassPanelBlue,
	Box
}

public enum iGUITabAlignment{
	Left,
	Center,
	Right
}

public enum iGUITabType{
	Black,
	Button
}

public enum iGUILayout{
	Free,
	Vertical,
	Horizontal,
	VerticalDense,
	HorizontalDense,
	VerticalDenseFromBottom,
	HorizontalDenseFromRight
}

public enum iGUITabVerticalAlignment{
	Up,
	Middle,
	Down
}

public enum iGUITabPosition{
	Up,
	Down
}

public enum iGUIListDirection{
	TopToBottom,
	BottomToTop,
	LeftToRight,
	RightToLeft
}

public enum iGUIKnobControlType{
	PointAt, 
	PhysicalRotate,
	VerticalSlider,
	HorizontalSlider,
}

public enum iGUIRotateDirection{
	ClockWise,
	CounterClockWise
}

public enum iGUILoading{
	Indicator,
	ProgressBar,
	Both
}

public enum iGUILoadingType{
	Smooth,
	Stepped,
	Custom
}

public enum iGUICheckboxType{
	Toggle,
	Radio,
	BigCheck
}

public enum iGUICheckboxLayout{
	Vertical,
	Horizontal
}

public enum iGUIImageScaleMode{
	OriginalSize,
	ScaleAndFit,
	ScaleAndCrop,
	StretchToFill
}

public enum iGUIResolutionCondition{
	Any,
	Width,
	Height,
	Dpi
}

public enum TooltipRenderStrategy{
	Window,
	Plain
}

public enum AspectRatioFitStrategy{
	ScaleUp,
	ScaleDown,
}

public enum iGUITextureAnimationState{
	Stopped,
	Paused,
	Playing,
}

public enum iGUITextureAnimationLoopType{
	Stop,
	Pause,
	RewindAndPause,
	Loop,
}

/// <summary>
/// Values run in sequence and are not bit flags, so OR-ing two platforms does not reliably give
/// their group: PC (4) | Mac (5) yields 5, which is Mac, not AllStandalone.
/// </summary>
public enum iGUIDevice {
	Any,
	iOS,
	Android,
	AllMobile,
	PC,
	Mac,
	AllStandalone,
	Web,
	Editor,
	WindowsPhone8,
	BlackBerry10
}

}
