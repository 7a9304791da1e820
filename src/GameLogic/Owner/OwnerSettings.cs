/*
 * Owner asset data: portrait, fixed name id, type and gender. GetRandomOwnerNameLocaId maps type
 * and gender to a name pool and asks Localizer for a random id from it.
 */
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Database;
using PetHotel.GameLogic.Agent;
using UnityEngine;

namespace PetHotel.GameLogic.Owner
{
	public sealed class OwnerSettings : IdAsset
	{
		[Preview(typeof (Sprite))]
		[SerializeField]
		private Sprite portraitImage;

		[LocalizedString]
		[SerializeField]
		private string ownerName;

		/// <summary>
		/// Defaults to Family, whose random names do not depend on gender.
		/// </summary>
		[SerializeField]
		private OwnerType type = OwnerType.Family;

		[SerializeField]
		private Gender gender = Gender.Male;

		public Sprite Portrait
		{
			get { return portraitImage; }
		}

		public string OwnerName
		{
			get { return ownerName; }
		}

		public OwnerType OwnerType
		{
			get { return type; }
		}

		public Gender Gender
		{
			get { return gender; }
		}

		/// <summary>
		/// Police, Fireman and Lifeguard share the adult pools, and Family ignores gender. Any
		/// other type, or a gender that is neither Male nor Female, yields null.
		/// </summary>
		public static string GetRandomOwnerNameLocaId(OwnerSettings owner)
		{
			switch (owner.type)
			{
				case OwnerType.Family:
					return Localizer.GetRandomLocaID("Owner.Name.Family");
				case OwnerType.Kid:
					switch (owner.gender)
					{
						case Gender.Male:
							return Localizer.GetRandomLocaID("Owner.Name.Kid.Male");
						case Gender.Female:
							return Localizer.GetRandomLocaID("Owner.Name.Kid.Female");
					}

					break;
				case OwnerType.Adult:
				case OwnerType.Police:
				case OwnerType.Fireman:
				case OwnerType.Lifeguard:
					switch (owner.gender)
					{
						case Gender.Male:
							return Localizer.GetRandomLocaID("Owner.Name.Adult.Male");
						case Gender.Female:
							return Localizer.GetRandomLocaID("Owner.Name.Adult.Female");
					}

					break;
				case OwnerType.Elder:
					switch (owner.gender)
					{
						case Gender.Male:
							return Localizer.GetRandomLocaID("Owner.Name.Elder.Male");
						case Gender.Female:
							return Localizer.GetRandomLocaID("Owner.Name.Elder.Female");
					}

					break;
			}

			return null;
		}
	}
}
