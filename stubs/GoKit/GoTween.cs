// Stand-in for the GoKit tween library: GoTween, a tween of values of one target.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves values of one target over a duration, after a delay, for a number of iterations.
/// </summary>
public class GoTween : AbstractGoTween
{
	#region Constants

	/// <summary>
	/// Slack for summing frame times, so a 0.5 s tween completes on frame 15 at 30 frames per second.
	/// </summary>
	private const float Epsilon = 0.0001f;

	#endregion

	#region Fields

	/// <summary>The target.</summary>
	private readonly object target;

	/// <summary>The duration of one iteration, in seconds.</summary>
	private readonly float duration;

	/// <summary>Whether the tween runs from the given values to the current ones.</summary>
	private readonly bool isFrom;

	/// <summary>The delay in seconds.</summary>
	private readonly float delay;

	/// <summary>The number of iterations; -1 loops forever.</summary>
	private readonly int iterations;

	/// <summary>How iterations follow each other.</summary>
	private readonly GoLoopType loopType;

	/// <summary>The easing curve.</summary>
	private readonly GoEaseType easeType;

	/// <summary>This tween's copies of the values.</summary>
	private readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();

	/// <summary>The seconds since the tween was created.</summary>
	private float elapsed;

	/// <summary>Whether the start values were taken.</summary>
	private bool prepared;

	#endregion

	#region Constructors

	/// <summary>
	/// Creates the tween from a config.
	/// </summary>
	/// <param name="target">The target.</param>
	/// <param name="duration">The duration of one iteration, in seconds.</param>
	/// <param name="config">The config.</param>
	/// <param name="isFrom">Whether the tween runs from the given values to the current ones.</param>
	internal GoTween(object target, float duration, GoTweenConfig config, bool isFrom)
	{
		this.target = target;
		this.duration = duration;
		this.isFrom = isFrom;
		this.delay = config.Delay;
		this.iterations = config.Iterations;
		this.loopType = config.LoopType;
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

	/// <inheritdoc />
	internal override object Target
	{
		get { return this.target; }
	}

	#endregion

	#region Methods

	/// <inheritdoc />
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
			bool endsBackwards = this.loopType == GoLoopType.PingPong && this.iterations % 2 == 0;
			this.ApplyAt(endsBackwards ? 0f : 1f);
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
		if (this.loopType == GoLoopType.PingPong && index % 2 == 1)
		{
			t = 1f - t;
		}

		this.ApplyAt(t);
		return null;
	}

	/// <summary>
	/// Takes the start values; values the target lacks are dropped.
	/// </summary>
	private void Prepare()
	{
		this.prepared = true;
		for (int i = this.properties.Count - 1; i >= 0; i--)
		{
			if (!this.properties[i].Prepare(this.target, this.isFrom))
			{
				this.properties.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Sets every value at a linear progress.
	/// </summary>
	/// <param name="t">The linear progress, 0 to 1.</param>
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
