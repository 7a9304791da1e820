// Stand-in for the maker's framework (elbeRo): extensions of ParticleSystem.
using UnityEngine;

namespace elbeRo.Extensions
{
	/// <summary>ParticleSystem helpers.</summary>
	public static class ParticleSystemExtensions
	{
		#region Methods
		public static void EnableEmission(this ParticleSystem particleSystem, bool enabled)
		{
			ParticleSystem.EmissionModule emission = particleSystem.emission;
			emission.enabled = enabled;
		}

		public static void PlayOneShot(this ParticleSystem particleSystem, bool withChildren)
		{
			particleSystem.Stop(withChildren);
			particleSystem.Clear(withChildren);
			particleSystem.Play(withChildren);
		}
		#endregion
	}
}
