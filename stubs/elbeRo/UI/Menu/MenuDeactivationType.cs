// Stand-in for the maker's framework (elbeRo): MenuDeactivationType, what becomes of the current menu when another is activated.
namespace elbeRo.UI.Menu
{
	/// <summary>What <see cref="MenuManager.ActivateMenu"/> does with the menu shown so far.</summary>
	public enum MenuDeactivationType
	{
		Deactivate,
	}
}
