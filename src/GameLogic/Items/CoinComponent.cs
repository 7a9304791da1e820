/*
 * Item component type that adds no fields or behaviour.
 */
using UnityEngine;
using elbeRo;


namespace PetHotel.GameLogic.Items
{
	[DisallowMultipleComponent(typeof(CoinComponent))]
	[AddComponentMenu("Coin")]
	public sealed class CoinComponent : AbstractItemComponent
	{}

}
