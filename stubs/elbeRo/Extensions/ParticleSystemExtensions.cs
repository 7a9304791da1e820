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
		}

		public static void PlayOneShot(this ParticleSystem particleSystem, bool withChildren)
		{
		}
		#endregion
	}
}
