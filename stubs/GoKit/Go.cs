// Stand-in for the GoKit tween library: Go, starts, runs and kills tweens on the host's frames.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tweens and advances them every frame through a hidden runner behaviour (created on first use) by
/// <see cref="Time.deltaTime"/>; a tween's complete handler runs on the frame its time is up. Cleared when the
/// engine host resets.
/// </summary>
public static class Go
{
	#region Fields

	/// <summary>
	/// The running tweens, in start order.
	/// </summary>
	private static readonly List<AbstractGoTween> Tweens = new List<AbstractGoTween>();

	/// <summary>
	/// The runner behaviour, or null before first use.
	/// </summary>
	private static GoRunner runner;

	#endregion

	#region Constructors

	/// <summary>
	/// Hooks the engine host's reset.
	/// </summary>
	static Go()
	{
		EngineHost.Resetting += Clear;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Starts a tween from the target's current values to the config's values.
	/// </summary>
	/// <param name="target">The target (a component such as a Transform, CanvasGroup, Image or Text).</param>
	/// <param name="duration">The duration of one iteration, in seconds.</param>
	/// <param name="config">The config.</param>
	/// <returns>The tween.</returns>
	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		return Add(new GoTween(target, duration, config, false));
	}

	/// <summary>
	/// Starts a tween from the config's values to the target's current values.
	/// </summary>
	/// <param name="target">The target.</param>
	/// <param name="duration">The duration of one iteration, in seconds.</param>
	/// <param name="config">The config.</param>
	/// <returns>The tween.</returns>
	public static GoTween from(object target, float duration, GoTweenConfig config)
	{
		return Add(new GoTween(target, duration, config, true));
	}

	/// <summary>
	/// Stops every tween of a target where it is, without calling complete handlers.
	/// </summary>
	/// <param name="target">The target.</param>
	public static void killAllTweensWithTarget(object target)
	{
		for (int i = Tweens.Count - 1; i >= 0; i--)
		{
			if (ReferenceEquals(Tweens[i].Target, target))
			{
				Tweens[i].IsDestroyed = true;
				Tweens.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Stops a tween without calling its complete handler.
	/// </summary>
	/// <param name="tween">The tween.</param>
	internal static void RemoveTween(AbstractGoTween tween)
	{
		tween.IsDestroyed = true;
		Tweens.Remove(tween);
	}

	/// <summary>
	/// Advances every tween by one frame and runs the complete handlers of those that finished.
	/// </summary>
	/// <param name="deltaTime">The frame time.</param>
	internal static void Update(float deltaTime)
	{
		AbstractGoTween[] running = Tweens.ToArray();
		for (int i = 0; i < running.Length; i++)
		{
			AbstractGoTween tween = running[i];
			if (tween.IsDestroyed)
			{
				continue;
			}

			bool? result = tween.Advance(deltaTime);
			if (result == null)
			{
				continue;
			}

			RemoveTween(tween);
			if (result == true && tween.CompleteHandler != null)
			{
				tween.CompleteHandler(tween);
			}
		}
	}

	/// <summary>
	/// Registers a new tween and makes sure the runner exists.
	/// </summary>
	/// <param name="tween">The tween.</param>
	/// <returns>The tween.</returns>
	private static GoTween Add(GoTween tween)
	{
		if (!runner)
		{
			runner = new GameObject("Go").AddComponent<GoRunner>();
		}

		Tweens.Add(tween);
		return tween;
	}

	/// <summary>
	/// Drops every tween and the runner (the host destroys the runner's object itself).
	/// </summary>
	private static void Clear()
	{
		for (int i = 0; i < Tweens.Count; i++)
		{
			Tweens[i].IsDestroyed = true;
		}

		Tweens.Clear();
		runner = null;
	}

	#endregion
}
