// Stand-in for the Unity engine: ParticleSystem (calls are accepted; no particles).
namespace UnityEngine
{
	/// <summary>A particle effect; its calls do nothing but the emission flag is kept.</summary>
	public class ParticleSystem : Component
	{
		#region Fields

		[SerializeField]
		private bool emissionEnabled = true;

		#endregion

		#region Properties

		public EmissionModule emission
		{
			get { return new EmissionModule(this); }
		}

		#endregion

		#region Public methods

		public void Play(bool withChildren)
		{
		}

		public void Stop(bool withChildren)
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public void Emit(int count)
		{
		}

		#endregion

		#region Nested types

		/// <summary>The emission settings of a particle system (a view on it, as in Unity).</summary>
		public struct EmissionModule
		{
			private readonly ParticleSystem system;

			internal EmissionModule(ParticleSystem system)
			{
				this.system = system;
			}

			public bool enabled
			{
				get { return this.system.emissionEnabled; }
				set { this.system.emissionEnabled = value; }
			}
		}

		#endregion
	}
}
