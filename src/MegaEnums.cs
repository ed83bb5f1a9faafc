/*
 * Option sets for the Mega spline, loft, rope, hose and path-follow tools; each enum lets a
 * component pick an axis, easing curve, repeat behaviour, solver, smoothing or mesh layout.
 */
using UnityEngine;

public enum MegaAxis
{
	X,
	Y,
	Z
}

/// <summary>
/// Named easing curves in the usual In, Out and InOut families, plus a few other curve types.
/// </summary>
public enum MegaEaseType
{
	bounce,
	InSine,
	InOutSine,
	InOutExpo,
	InOutCirc,
	InQuad,
	OutQuad,
	InOutQuad,
	InOutCubic,
	InOutQuart,
	InQuint,
	OutQuint,
	InOutQuint,
	InBack,
	OutBack,
	InOutBack,
	spring,
	Clerp,
	Lerp,
	Nice
}

public enum MegaFollowMode
{
	Alpha,
	Distance
}

public enum MegaFrameMethod
{
	Old,
	New
}

public enum MegaHandleType
{
	Position,
	Free
}

public enum MegaHoseSmooth
{
	SMOOTHALL,
	SMOOTHNONE,
	SMOOTHSIDES,
	SMOOTHSEGS
}

public enum MegaHoseType
{
	Round,
	Rectangle,
	DSection
}

[System.Serializable]
public enum MegaLoftColMode
{
	Loft,
	Path
}

public enum MegaLoftEaseType
{
	Sine,
	Expo,
	Circ,
	Quad,
	Cubic,
	Quart,
	Quint,
	Back,
	Square,
	Lerp
}

public enum MegaLoftRuleType
{
	Start,
	End,
	Filler,
	Regular,
	Placed
}

public enum MegaLoftType
{
	Simple,
	Complex,
	Clone,
	CloneRules,
	CloneSimple,
	CloneSpline,
	CloneSplineRules,
	CloneSplineSimple,
	Scatter,
	ScatterSimple,
	ScatterSpline,
	MultiMaterial,
	MultiMaterialComplex
}

public enum MegaLoftUVOrigin
{
	SplineStart,
	LoftStart
}

public enum MegaPlanarMode
{
	Normal,
	Local,
	World
}

public enum MegaRepeatMode
{
	Loop,
	Clamp,
	PingPong,
	None
}

/// <summary>
/// Euler and Verlet are the two numerical integration schemes offered for stepping the rope
/// simulation.
/// </summary>
public enum MegaRopeSolverType
{
	Euler,
	Verlet
}

public enum MegaRopeType
{
	Rope,
	Chain,
	Hose,
	Object
}

public enum MegaShapeEase
{
	Linear,
	Sine
}

public enum MegaWalkMode
{
	Alpha,
	Distance
}

public enum MeshShapeType
{
	Fill,
	Tube,
	Box,
	Ribbon
}
