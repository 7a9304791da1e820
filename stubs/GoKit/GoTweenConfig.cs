// Stand-in for the GoKit tween library (this game's variant): GoTweenConfig, the chained description of a tween.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Describes a tween: the values it moves and its timing. Every method returns the config for chaining. A config
/// may be used for several tweens; each tween copies it when created.
/// </summary>
public class GoTweenConfig
{
	#region Properties

	/// <summary>
	/// Gets the values moved (templates, copied per tween).
	/// </summary>
	internal List<GoTweenProperty> Properties { get; } = new List<GoTweenProperty>();

	/// <summary>
	/// Gets the delay before the tween starts, in seconds.
	/// </summary>
	internal float Delay { get; private set; }

	/// <summary>
	/// Gets the number of iterations; -1 loops forever.
	/// </summary>
	internal int Iterations { get; private set; } = 1;

	/// <summary>
	/// Gets how iterations follow each other.
	/// </summary>
	internal GoLoopType LoopType { get; private set; }

	/// <summary>
	/// Gets the easing curve.
	/// </summary>
	internal GoEaseType EaseType { get; private set; }

	/// <summary>
	/// Gets the handler called when the tween completes.
	/// </summary>
	internal Action<AbstractGoTween> CompleteHandler { get; private set; }

	#endregion

	#region Methods

	/// <summary>
	/// Tweens a public float property (or field) of the target by name, e.g. "alpha".
	/// </summary>
	/// <param name="propertyName">The name.</param>
	/// <param name="endValue">The end value (the start value when isFrom).</param>
	/// <param name="isFrom">Whether to run from the value to the current one.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig floatProp(string propertyName, float endValue, bool isFrom)
	{
		this.Properties.Add(new FloatGoTweenProperty(propertyName, endValue, isFrom));
		return this;
	}

	/// <summary>
	/// Tweens a public Color property (or field) of the target by name, e.g. "color".
	/// </summary>
	/// <param name="propertyName">The name.</param>
	/// <param name="endValue">The end value.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig colorProp(string propertyName, Color endValue)
	{
		this.Properties.Add(new ColorGoTweenProperty(propertyName, endValue));
		return this;
	}

	/// <summary>
	/// Moves the target transform's position along a path.
	/// </summary>
	/// <param name="path">The path.</param>
	/// <param name="isRelative">Whether the path is relative to the start position.</param>
	/// <param name="lookAtType">Where the target looks; only None (rotation left alone).</param>
	/// <returns>This config.</returns>
	public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType)
	{
		this.Properties.Add(new PositionPathGoTweenProperty(path, isRelative));
		return this;
	}

	/// <summary>
	/// Tweens the anchored position of the target RectTransform (x and y of the value).
	/// </summary>
	/// <param name="endValue">The end position, or the offset when relative.</param>
	/// <param name="isRelative">Whether the value is added to the start position.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig anchoredPosition(Vector3 endValue, bool isRelative)
	{
		this.Properties.Add(new AnchoredPositionGoTweenProperty(new Vector2(endValue.x, endValue.y), isRelative));
		return this;
	}

	/// <summary>
	/// Tweens the local scale of the target transform.
	/// </summary>
	/// <param name="endValue">The end scale (the start scale for Go.from).</param>
	/// <returns>This config.</returns>
	public GoTweenConfig scale(Vector3 endValue)
	{
		this.Properties.Add(new ScaleGoTweenProperty(endValue));
		return this;
	}

	/// <summary>
	/// Shakes the target transform, ending where it started.
	/// </summary>
	/// <param name="shakeMagnitude">The largest offset per axis (degrees for Eulers).</param>
	/// <param name="shakeType">What is shaken; only Eulers.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig shake(Vector3 shakeMagnitude, GoShakeType shakeType)
	{
		this.Properties.Add(new ShakeGoTweenProperty(shakeMagnitude));
		return this;
	}

	/// <summary>
	/// Tweens the local rotation of the target transform to euler angles.
	/// </summary>
	/// <param name="endValue">The end angles (the start angles when isFrom).</param>
	/// <param name="isFrom">Whether to run from the angles to the current ones.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig localRotation(Vector3 endValue, bool isFrom)
	{
		this.Properties.Add(new LocalRotationGoTweenProperty(endValue, isFrom));
		return this;
	}

	/// <summary>
	/// Sets the easing curve.
	/// </summary>
	/// <param name="easeType">The curve.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		this.EaseType = easeType;
		return this;
	}

	/// <summary>
	/// Sets the delay before the tween starts; the start values are taken when it ends.
	/// </summary>
	/// <param name="seconds">The delay in seconds.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig setDelay(float seconds)
	{
		this.Delay = seconds;
		return this;
	}

	/// <summary>
	/// Sets the number of iterations and how they follow each other.
	/// </summary>
	/// <param name="iterations">The number of iterations; -1 loops forever.</param>
	/// <param name="loopType">How iterations follow each other.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.Iterations = iterations;
		this.LoopType = loopType;
		return this;
	}

	/// <summary>
	/// Sets the clock. The host never scales time, so every tween advances by <c>Time.deltaTime</c> either way.
	/// </summary>
	/// <param name="updateType">The clock.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig setUpdateType(GoUpdateType updateType)
	{
		return this;
	}

	/// <summary>
	/// Sets the handler called with the tween when it completes (not when it is destroyed or killed).
	/// </summary>
	/// <param name="onComplete">The handler.</param>
	/// <returns>This config.</returns>
	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		this.CompleteHandler = onComplete;
		return this;
	}

	#endregion
}
