// Stand-in for the GoKit tween library: AbstractGoTween, the base of running tweens.
using System;

/// <summary>
/// A running tween, advanced by <see cref="Go"/> on the host's frames.
/// </summary>
public abstract class AbstractGoTween
{
	#region Properties

	/// <summary>
	/// Gets or sets the handler called when the tween completes.
	/// </summary>
	internal Action<AbstractGoTween> CompleteHandler { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether the tween has ended (completed, destroyed or killed).
	/// </summary>
	internal bool IsDestroyed { get; set; }

	/// <summary>
	/// Gets the object the tween moves.
	/// </summary>
	internal abstract object Target { get; }

	#endregion

	#region Methods

	/// <summary>
	/// Stops the tween where it is, without calling its complete handler.
	/// </summary>
	public void destroy()
	{
		Go.RemoveTween(this);
	}

	/// <summary>
	/// Advances the tween.
	/// </summary>
	/// <param name="deltaTime">The seconds passed.</param>
	/// <returns>Null while running, true when it completed, false when it ended without completing.</returns>
	internal abstract bool? Advance(float deltaTime);

	#endregion
}
