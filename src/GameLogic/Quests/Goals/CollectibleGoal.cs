using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.World;
using UnityEngine;

namespace PetHotel.GameLogic.Quests.Goals
{
	/// <summary>A goal counting collected collectibles, of one item or of any item.</summary>
	public sealed class CollectibleGoal : AbstractGoal
	{
		#region Variables
		/// <summary>The item to collect; none counts every collectible.</summary>
		[SerializeField]
		private ItemSettings item;
		#endregion


		#region Methods
		/// <inheritdoc/>
		public override bool Accepts(QuestProgress progress)
		{
			if(!this.item)
			{
				return true;
			}

			CollectibleRecord collectibleRecord;

			// Compared by id; an item record stores a reference item under its target's id.
			string id = this.item.Type == ItemType.Reference && this.item.Reference ? this.item.Reference.Id : this.item.Id;

			return progress.TryGetParameter("record", out collectibleRecord)
				&& collectibleRecord.ItemRecord != null
				&& collectibleRecord.ItemRecord.ItemSettingsId == id;
		}
		#endregion
	}
}
