// Stand-in for the maker's framework (elbeRo): Coroutine (global namespace), routines started from anywhere and stopped by handle.
using System;
using System.Collections;
using UnityEngine;

/// <summary>A routine running on a hidden runner behaviour, so code that is no behaviour (or whose object may be inactive) can start one. It shadows UnityEngine.Coroutine in the game's files.</summary>
public sealed class Coroutine
{
	#region Fields
	private CoroutineRunner runner;
	private UnityEngine.Coroutine handle;
	private bool killed;
	private bool finished;
	#endregion

	#region Constructors
	private Coroutine()
	{
	}
	#endregion

	#region Static methods
	public static Coroutine Create(IEnumerator routine, bool startImmediately = true, Action onComplete = null)
	{
		Coroutine coroutine = new Coroutine();
		coroutine.runner = CoroutineRunner.Instance;
		UnityEngine.Coroutine handle = coroutine.runner.StartCoroutine(coroutine.Run(routine, startImmediately, onComplete));
		if (!coroutine.finished)
		{
			coroutine.handle = handle;
		}

		return coroutine;
	}

	public static void WaitForSeconds(float seconds, Action callback)
	{
		Create(WaitRoutine(new UnityEngine.WaitForSeconds(seconds), callback));
	}

	public static void WaitForEndOfFrame(Action callback)
	{
		Create(WaitRoutine(new UnityEngine.WaitForEndOfFrame(), callback));
	}

	private static IEnumerator WaitRoutine(object wait, Action callback)
	{
		yield return wait;
		callback();
	}
	#endregion

	#region Methods
	public void KillCoroutine()
	{
		this.killed = true;
		if (this.handle != null && !this.finished && this.runner)
		{
			this.runner.StopCoroutine(this.handle);
		}

		this.handle = null;
	}

	private IEnumerator Run(IEnumerator routine, bool startImmediately, Action onComplete)
	{
		if (!startImmediately)
		{
			yield return null;
		}

		while (!this.killed && routine.MoveNext())
		{
			yield return routine.Current;
		}

		this.finished = true;
		if (!this.killed && onComplete != null)
		{
			onComplete();
		}
	}
	#endregion
}
