// Stand-in for the GoKit tween library: GoTween, a tween of values of one target.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves values of one target over a duration, after a delay, for a number of iterations.</summary>
public class GoTween : AbstractGoTween
{
	#region Constants

	private const float Epsilon = 0.0001f;

	#endregion

	#region Fields

	private readonly object target;

	private readonly float duration;

	private readonly bool isFrom;

	private readonly float delay;

	private readonly int iterations;

	private readonly GoEaseType easeType;

	private readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();

	private float elapsed;

	private bool prepared;

	#endregion

	#region Constructors

	internal GoTween(object target, float duration, GoTweenConfig config, bool isFrom)
	{
		this.target = target;
		this.duration = duration;
		this.isFrom = isFrom;
		this.delay = config.Delay;
		this.iterations = config.Iterations;
		this.easeType = config.EaseType;
		this.CompleteHandler = config.CompleteHandler;
		for (int i = 0; i < config.Properties.Count; i++)
		{
			this.properties.Add(config.Properties[i].Copy());
		}

		// Without a delay the start values are taken (and a from-tween jumps to its from value) right away.
		if (this.delay <= 0f && this.target != null)
		{
			this.Prepare();
			this.ApplyAt(0f);
		}
	}

	#endregion

	#region Properties

	internal override object Target
	{
		get { return this.target; }
	}

	#endregion

	#region Methods

	internal override bool? Advance(float deltaTime)
	{
		UnityEngine.Object unityObject = this.target as UnityEngine.Object;
		if (this.target == null || (!(unityObject is null) && unityObject == null))
		{
			// The target was destroyed: the tween ends quietly.
			return false;
		}

		this.elapsed += deltaTime;
		if (this.elapsed < this.delay)
		{
			return null;
		}

		if (!this.prepared)
		{
			this.Prepare();
		}

		float time = this.elapsed - this.delay;
		if (this.iterations > 0 && time >= (this.duration * this.iterations) - Epsilon)
		{
			this.ApplyAt(this.iterations % 2 == 0 ? 0f : 1f);
			return true;
		}

		if (this.duration <= 0f)
		{
			this.ApplyAt(1f);
			return null;
		}

		float cycles = time / this.duration;
		int index = (int)cycles;
		float t = cycles - index;
		if (index % 2 == 1)
		{
			t = 1f - t;
		}

		this.ApplyAt(t);
		return null;
	}

	private void Prepare()
	{
		this.prepared = true;
		for (int i = 0; i < this.properties.Count; i++)
		{
			this.properties[i].PrepareValues(this.target, this.isFrom);
		}
	}

	private void ApplyAt(float t)
	{
		float eased = GoEasing.Ease(this.easeType, Mathf.Clamp01(t));
		for (int i = 0; i < this.properties.Count; i++)
		{
			this.properties[i].Apply(this.target, eased);
		}
	}

	#endregion
}
