// Stand-in for the Unity engine: ParticleSystem (calls are accepted; no particles).
namespace UnityEngine
{
	/// <summary>
	/// A particle effect; its calls do nothing but the emission flag is kept.
	/// </summary>
	public class ParticleSystem : Component
	{
		#region Fields

		/// <summary>
		/// Whether emission is on.
		/// </summary>
		[SerializeField]
		private bool emissionEnabled = true;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the emission module.
		/// </summary>
		public EmissionModule emission
		{
			get { return new EmissionModule(this); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Plays (no effect).
		/// </summary>
		/// <param name="withChildren">Whether child systems play too.</param>
		public void Play(bool withChildren)
		{
		}

		/// <summary>
		/// Stops (no effect).
		/// </summary>
		/// <param name="withChildren">Whether child systems stop too.</param>
		public void Stop(bool withChildren)
		{
		}

		/// <summary>
		/// Removes all particles (no effect).
		/// </summary>
		/// <param name="withChildren">Whether child systems are cleared too.</param>
		public void Clear(bool withChildren)
		{
		}

		/// <summary>
		/// Emits particles (no effect).
		/// </summary>
		/// <param name="count">The number of particles.</param>
		public void Emit(int count)
		{
		}

		#endregion

		#region Nested types

		/// <summary>
		/// The emission settings of a particle system (a view on it, as in Unity).
		/// </summary>
		public struct EmissionModule
		{
			/// <summary>
			/// The system.
			/// </summary>
			private readonly ParticleSystem system;

			/// <summary>
			/// Creates the view.
			/// </summary>
			/// <param name="system">The system.</param>
			internal EmissionModule(ParticleSystem system)
			{
				this.system = system;
			}

			/// <summary>
			/// Gets or sets whether the system emits.
			/// </summary>
			public bool enabled
			{
				get { return this.system.emissionEnabled; }
				set { this.system.emissionEnabled = value; }
			}
		}

		#endregion
	}
}
