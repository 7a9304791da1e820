// Stand-in for the GoKit tween library: Go, starts, runs and kills tweens on the host's frames.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Starts tweens and advances them every frame through a hidden runner behaviour (created on first use) by <see cref="Time.deltaTime"/>; a tween's complete handler runs on the frame its time is up. Cleared when the engine host resets.</summary>
public static class Go
{
	#region Fields

	private static readonly List<AbstractGoTween> Tweens = new List<AbstractGoTween>();

	private static GoRunner runner;

	#endregion

	#region Constructors

	static Go()
	{
		EngineHost.Resetting += Clear;
	}

	#endregion

	#region Methods

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		return Add(new GoTween(target, duration, config, false));
	}

	public static GoTween from(object target, float duration, GoTweenConfig config)
	{
		return Add(new GoTween(target, duration, config, true));
	}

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

	internal static void RemoveTween(AbstractGoTween tween)
	{
		tween.IsDestroyed = true;
		Tweens.Remove(tween);
	}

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

	private static GoTween Add(GoTween tween)
	{
		if (!runner)
		{
			runner = new GameObject("Go").AddComponent<GoRunner>();
		}

		Tweens.Add(tween);
		return tween;
	}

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
