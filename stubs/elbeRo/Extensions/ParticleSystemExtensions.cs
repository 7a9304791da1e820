// Stand-in for the maker's framework (elbeRo): extensions of ParticleSystem.
using UnityEngine;

namespace elbeRo.Extensions
{
	/// <summary>
	/// ParticleSystem helpers.
	/// </summary>
	public static class ParticleSystemExtensions
	{
		#region Methods
		/// <summary>
		/// Switches emission on or off; particles already out live on (a soft stop).
		/// </summary>
		public static void EnableEmission(this ParticleSystem particleSystem, bool enabled)
		{
			ParticleSystem.EmissionModule emission = particleSystem.emission;
			emission.enabled = enabled;
		}

		/// <summary>
		/// Plays the effect once from its start: stops it, clears its particles and plays it.
		/// </summary>
		public static void PlayOneShot(this ParticleSystem particleSystem, bool withChildren)
		{
			particleSystem.Stop(withChildren);
			particleSystem.Clear(withChildren);
			particleSystem.Play(withChildren);
		}
		#endregion
	}
}
