// Stand-in for the cross-promotion SDK: PlatformID, the store the promoted games link to.
namespace CrossPromo
{
	/// <summary>The store platform.</summary>
	public enum PlatformID
	{
		GOOGLE_PLAY,
	}
}
