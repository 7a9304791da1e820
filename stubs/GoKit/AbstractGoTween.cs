// Stand-in for the GoKit tween library: AbstractGoTween, the base of running tweens.
using System;

/// <summary>A running tween, advanced by <see cref="Go"/> on the host's frames.</summary>
public abstract class AbstractGoTween
{
	#region Properties

	internal Action<AbstractGoTween> CompleteHandler { get; set; }

	internal bool IsDestroyed { get; set; }

	internal abstract object Target { get; }

	#endregion

	#region Methods

	public void destroy()
	{
		Go.RemoveTween(this);
	}

	internal abstract bool? Advance(float deltaTime);

	#endregion
}
