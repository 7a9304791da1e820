/*
 * Typed database of OwnerSettings that random owner selection searches.
 */
using elbeRo.Database;

namespace PetHotel.GameLogic.Owner
{
	public sealed class OwnerDatabase : AbstractDatabase<OwnerSettings>
	{
	}
}
