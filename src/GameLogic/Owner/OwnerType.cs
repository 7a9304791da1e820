using System;

namespace PetHotel.GameLogic.Owner
{
	/// <summary>The kind of pet owner; a flag set, so an owner setup can allow several kinds.</summary>
	[Flags]
	public enum OwnerType
	{
		/// <summary>A family.</summary>
		Family = 1,

		/// <summary>A child.</summary>
		Kid = 2,

		/// <summary>An adult.</summary>
		Adult = 4,

		/// <summary>A police officer.</summary>
		Police = 8,

		/// <summary>A firefighter.</summary>
		Fireman = 16,

		/// <summary>A lifeguard.</summary>
		Lifeguard = 32,

		/// <summary>An elderly person.</summary>
		Elder = 64
	}
}
