/*
 * Scene singleton that exposes one serialized Spawnpoint for the bathroom.
 */
using UnityEngine;

namespace PetHotel.GameLogic.World.Buildings {
	[AddComponentMenu("PetHotel/GameLogic/World/Buildings/Bathroom")]
	public class Bathroom : WeakMonoBehaviourSingleton<Bathroom> {
		[SerializeField]
		private Spawnpoint spawnpoint = null;

		public Spawnpoint Spawnpoint {
			get { return this.spawnpoint; }
		}
	}
}
