/*
 * Holds only declarations: an interface that exposes a property name, and the option enums that
 * tween settings choose from. Nothing here runs.
 */
using System;

#region Interfaces

public interface IGenericProperty
{
	string propertyName{ get; }
}

#endregion

#region Enums

public enum GoDuplicatePropertyRuleType
{
	None,
	RemoveRunningProperty,
	DontAddCurrentProperty
}

public enum GoLogLevel
{
	None,
	Info,
	Warn,
	Error
}

public enum GoLookAtType
{
	None,
	NextPathNode,
	TargetTransform
}

public enum GoLoopType
{
	RestartFromBeginning,
	PingPong
}

/// <summary>
/// Each value is a distinct bit, so shake kinds combine; for example, Position | Eulers is 5.
/// </summary>
[FlagsAttribute]
public enum GoShakeType
{
	Position = 1,
	Scale = 2,
	Eulers = 4
}

public enum GoSmoothingType
{
	Lerp,
	Slerp
}

public enum GoSplineType
{
	StraightLine,
	QuadraticBezier,
	CubicBezier,
	CatmullRom
}

public enum GoTweenState
{
	Running,
	Paused,
	Complete,
	Destroyed
}

public enum GoUpdateType
{
	Update,
	LateUpdate,
	FixedUpdate,
	TimeScaleIndependentUpdate
}

#endregion
