using System;


namespace PetHotel.GameLogic.Agent
{
	/// <summary>
	/// Gender of an animal or an owner. Flags, so settings can allow several genders at once
	/// (<c>(Gender)~0</c> allows all); a single record always holds exactly one bit.
	/// </summary>
	[Flags]
	public enum Gender
	{
		/// <summary>Male.</summary>
		Male = 1,

		/// <summary>Female.</summary>
		Female = 2
	}
}
