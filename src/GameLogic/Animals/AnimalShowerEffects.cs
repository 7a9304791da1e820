using System;
using UnityEngine;
using elbeRo.Extensions;


namespace PetHotel.GameLogic.Animals
{

	/// <summary>
	/// Animal shower effects.
	/// </summary>
	[AddComponentMenu("DogHotel3D/GameLogic/Animals/Animal Shower Effects")]
	public class AnimalShowerEffects : CachedMonoBehaviour
	{

		#region Enums
		/// <summary>
		/// Type.
		/// </summary>
		public enum Type
		{
			Foam,
			Wet
		}
		#endregion


		#region Variables
		/// <summary>
		/// The foam effect.
		/// </summary>
		[SerializeField]
		private GameObject foamEffect;

		/// <summary>
		/// The wet effect.
		/// </summary>
		[SerializeField]
		private GameObject wetEffect;

		/// <summary>
		/// The effects mapping.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		private EffectMapping[] effectsMapping;

		/// <summary>
		/// The colliders.
		/// </summary>
		private Collider[] colliders = new Collider[0];
		#endregion


		#region Properties
		/// <summary>
		/// Gets the collider.
		/// </summary>
		/// <value>The collider.</value>
		public Collider[] Collider
		{
			get { return colliders; }
		}
		#endregion


		#region Methods
		/// <inheritdoc/>
		protected override void Awake()
		{
			base.Awake();

			// The true argument also collects colliders on inactive children. The array is filled
			// once in Awake, so colliders added later are not included.
			colliders = GetComponentsInChildren<Collider>(true);
		}

		/// <summary>
		/// Plays the effect.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="colliders">Colliders.</param>
		public void PlayEffect(Type type, params Collider[] colliders)
		{
			// Colliders with no entry in the mapping table are skipped silently. An empty argument
			// list does nothing.
			for (int i = 0, imax = colliders.Length; i < imax; i++) {
				Collider col = colliders[i];
				EffectMapping mapping = GetMapping(col);

				if (mapping == null) {
					continue;
				}

				switch (type) {
					case Type.Foam:
						if (mapping.foamEffect) {
							// Play(true) also starts child systems, and emission is turned back on
							// in case an earlier soft stop switched it off.
							mapping.foamEffect.Play(true);
							mapping.foamEffect.EnableEmission(true);
						}
						break;
					case Type.Wet:
						if (mapping.wetEffect) {
							mapping.wetEffect.Play(true);
							mapping.wetEffect.EnableEmission(true);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Stops the effect.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="immediately">If set to <c>true</c> immediately.</param>
		/// <param name="colliders">Colliders.</param>
		public void StopEffect(Type type, bool immediately, params Collider[] colliders)
		{
			for (int i = 0, imax = colliders.Length; i < imax; i++) {
				Collider col = colliders[i];
				EffectMapping mapping = GetMapping(col);

				if (mapping == null) {
					continue;
				}

				ParticleSystem particleSystem = null;
				switch(type) {
					case Type.Foam:
						particleSystem = mapping.foamEffect;
						break;
					case Type.Wet:
						particleSystem = mapping.wetEffect;
						break;
				}

				if (particleSystem) {
					// Stopping and clearing removes the visible particles at once. Otherwise only
					// emission stops, and particles already emitted play out their lifetime.
					if (immediately) {
						particleSystem.Stop(true);
						particleSystem.Clear(true);
					}
					else {
						particleSystem.EnableEmission(false);
					}
				}
			}
		}

		/// <summary>
		/// Gets the mapping.
		/// </summary>
		/// <returns>The mapping.</returns>
		/// <param name="collider">Collider.</param>
		private EffectMapping GetMapping(Collider collider)
		{
			// Matches by reference equality and takes the first entry; a collider listed twice
			// only ever uses its first mapping. A null table throws here.
			for (int i = 0, imax = effectsMapping.Length; i < imax; i++) {
				EffectMapping mapping = effectsMapping[i];

				if (mapping.collider == collider) {
					return mapping;
				}
			}

			return null;
		}
		#endregion


		#region Nested classes
		/// <summary>
		/// Effect mapping.
		/// </summary>
		[Serializable]
		public class EffectMapping
		{

			#region Variables
			/// <summary>
			/// The collider.
			/// </summary>
			public Collider collider;

			/// <summary>
			/// The foam effect.
			/// </summary>
			public ParticleSystem foamEffect;

			/// <summary>
			/// The wet effect.
			/// </summary>
			public ParticleSystem wetEffect;
			#endregion

		}
		#endregion

	}

}
