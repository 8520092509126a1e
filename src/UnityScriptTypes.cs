/*
 * Named integer options that other scripts can store on serialized fields and switch on. Each
 * member's number is written out. Unity saves enum fields by their number, so renumbering a member
 * changes what existing saved values mean. Several enums here start above zero, so a field that is
 * never assigned holds 0, which is not a named member.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
[Serializable]
public enum AAMode : int
{
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}
[Serializable]
public enum BloomScreenBlendMode : int
{
	Screen = 0,
	Add = 1,
}
[Serializable]
public enum BokehDestination : int
{
	Background = 1,
	Foreground = 2,
	/// <summary>
	/// 3 equals the bitwise OR of Background (1) and Foreground (2).
	/// </summary>
	BackgroundAndForeground = 3,
}
[Serializable]
public enum ColorCorrectionMode : int
{
	Simple = 0,
	Advanced = 1,
}
[Serializable]
public enum Dof34QualitySetting : int
{
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}
[Serializable]
public enum DofBlurriness : int
{
	Low = 1,
	High = 2,
	/// <summary>
	/// The values skip 3, so a cast from 3 gives an unnamed value.
	/// </summary>
	VeryHigh = 4,
}
[Serializable]
public enum DofResolution : int
{
	High = 2,
	Medium = 3,
	Low = 4,
}
[Serializable]
public enum EdgeDetectMode : int
{
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
}
[Serializable]
public enum HDRBloomMode : int
{
	Auto = 0,
	On = 1,
	Off = 2,
}
[Serializable]
public enum LensflareStyle34 : int
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
[Serializable]
public enum ShaftsScreenBlendMode : int
{
	Screen = 0,
	Add = 1,
}
[Serializable]
public enum SunShaftsResolution : int
{
	Low = 0,
	Normal = 1,
	High = 2,
}
[Serializable]
public enum TweakMode34 : int
{
	Basic = 0,
	Complex = 1,
}
