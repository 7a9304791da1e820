/*
 * Saved owner of a mission: the owner asset plus the name chosen for it. MissionRecord passes that
 * name to Localizer.Get, so it holds a localization id.
 */
using System.Runtime.Serialization;
using elbeRo.Database;
using elbeRo.Serialization;
using UnityEngine;

namespace PetHotel.GameLogic.Owner
{
	[System.Serializable]
	[DataContract]
	public sealed class OwnerRecord : SerializedUnique
	{
		[SerializeField]
		[DataMember]
		AssetRef<OwnerSettings> ownerSettings;

		[DataMember]
		string name;

		public OwnerRecord(OwnerSettings ownerSettings, string name)
		{
			this.ownerSettings = ownerSettings;
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		[IgnoreDataMember]
		public OwnerSettings Settings
		{
			get { return ownerSettings; }
		}
	}
}
