// Stand-in for the GoKit tween library (this game's variant): GoTweenConfig, the chained description of a tween.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Describes a tween: the values it moves and its timing. Every method returns the config for chaining. A config may be used for several tweens; each tween copies it when created.</summary>
public class GoTweenConfig
{
	#region Properties

	internal List<GoTweenProperty> Properties { get; } = new List<GoTweenProperty>();

	internal float Delay { get; private set; }

	internal int Iterations { get; private set; } = 1;

	internal GoEaseType EaseType { get; private set; }

	internal Action<AbstractGoTween> CompleteHandler { get; private set; }

	#endregion

	#region Methods

	public GoTweenConfig floatProp(string propertyName, float endValue, bool isFrom)
	{
		this.Properties.Add(new NamedGoTweenProperty<float>(propertyName, endValue, (a, b, t) => a + ((b - a) * t)));
		return this;
	}

	public GoTweenConfig colorProp(string propertyName, Color endValue)
	{
		this.Properties.Add(new NamedGoTweenProperty<Color>(propertyName, endValue, Color.Lerp));
		return this;
	}

	public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType)
	{
		this.Properties.Add(new PositionPathGoTweenProperty(path));
		return this;
	}

	public GoTweenConfig anchoredPosition(Vector3 endValue, bool isRelative)
	{
		this.Properties.Add(new AnchoredPositionGoTweenProperty(endValue));
		return this;
	}

	public GoTweenConfig scale(Vector3 endValue)
	{
		this.Properties.Add(new ScaleGoTweenProperty(endValue));
		return this;
	}

	public GoTweenConfig shake(Vector3 shakeMagnitude, GoShakeType shakeType)
	{
		this.Properties.Add(new ShakeGoTweenProperty(shakeMagnitude));
		return this;
	}

	public GoTweenConfig localRotation(Vector3 endValue, bool isFrom)
	{
		this.Properties.Add(new LocalRotationGoTweenProperty(endValue));
		return this;
	}

	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		this.EaseType = easeType;
		return this;
	}

	public GoTweenConfig setDelay(float seconds)
	{
		this.Delay = seconds;
		return this;
	}

	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.Iterations = iterations;
		return this;
	}

	public GoTweenConfig setUpdateType(GoUpdateType updateType)
	{
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		this.CompleteHandler = onComplete;
		return this;
	}

	#endregion
}
