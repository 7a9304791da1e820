namespace PetHotel.Host
{
	using elbeRo.UI.Menu;
	using PetHotel.UI;
	using UnityEngine;

	/// <summary>
	/// What Unity's raycast does with a shown dialog or the shutter: drawn above everything else and covering the
	/// screen, it catches every pointer event aimed at an object outside it.
	/// </summary>
	public static class PointerBlocker
	{
		#region Public methods

		/// <summary>
		/// The object that catches the pointer now: the shutter while it is shown, else the topmost shown dialog
		/// (a shown dialog is the last of the MenuManager's children); null if neither is shown.
		/// </summary>
		/// <returns>The blocking object, or null.</returns>
		public static Transform Find()
		{
			UIShutterMask[] shutters = Object.FindObjectsOfType<UIShutterMask>();
			if (shutters.Length > 0)
			{
				return shutters[0].transform;
			}

			MenuManager[] managers = Object.FindObjectsOfType<MenuManager>();
			Transform top = null;
			if (managers.Length > 0)
			{
				foreach (Transform child in ScenePath.ActiveChildren(managers[0].transform))
				{
					if (!child.GetComponent<Menu>())
					{
						top = child;
					}
				}
			}

			return top;
		}

		/// <summary>
		/// Whether the blocking object catches a pointer event aimed at an object (one not inside it).
		/// </summary>
		/// <param name="t">The object aimed at.</param>
		/// <param name="blocker">The blocking object, or null.</param>
		/// <returns>True if the event does not reach the object.</returns>
		public static bool Blocks(Transform blocker, Transform t)
		{
			if (!blocker)
			{
				return false;
			}

			for (Transform c = t; c; c = c.parent)
			{
				if (c == blocker)
				{
					return false;
				}
			}

			return true;
		}

		#endregion
	}
}
