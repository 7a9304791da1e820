// Stand-in for the maker's framework (elbeRo): MenuManager, switching the menus below it and knowing whether a dialog is open.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.UI.Menu
{
	/// <summary>Switches the menus among its children (found by object name, inactive ones included), keeps the menus left behind as navigation history and records which dialogs are shown.</summary>
	public sealed class MenuManager : MonoBehaviourSingleton<MenuManager>
	{
		#region Fields
		private readonly List<Menu> history = new List<Menu>();
		private readonly HashSet<UnityEngine.Object> activeDialogs = new HashSet<UnityEngine.Object>(ReferenceEqualityComparer.Instance);
		private Menu current;
		#endregion

		#region Properties
		public bool IsAnyDialogActive
		{
			get
			{
				this.activeDialogs.RemoveWhere(d => !d);
				return this.activeDialogs.Count > 0;
			}
		}
		#endregion

		#region Unity messages
		private void Start()
		{
			// The menu that the scene shows at start is the current one.
			if (!this.current)
			{
				Menu[] shown = this.GetComponentsInChildren<Menu>(false);
				this.current = shown.Length > 0 ? shown[0] : null;
			}
		}
		#endregion

		#region Methods
		public void SetDialogActive(UnityEngine.Object dialog, bool active)
		{
			if (active)
			{
				this.activeDialogs.Add(dialog);
			}
			else
			{
				this.activeDialogs.Remove(dialog);
			}
		}

		public void ActivateMenu(string name, Action onComplete = null, MenuDeactivationType deactivationType = MenuDeactivationType.Deactivate)
		{
			Menu menu = this.FindMenu(name);
			if (!menu)
			{
				Debug.LogError("MenuManager: no menu named " + name);
				return;
			}

			Menu previous = this.current;
			if (previous && previous != menu)
			{
				this.history.Add(previous);
				if (previous.gameObject.activeSelf)
				{
					previous.Deactivate();
				}
			}

			this.current = menu;
			menu.Activate(onComplete);
		}

		public void DeactivateMenu(Menu menu)
		{
			if (this.current == menu)
			{
				this.current = null;
			}

			menu.Deactivate();
		}

		public void DeactivateMenuImmediately(string name)
		{
			Menu menu = this.FindMenu(name);
			if (!menu)
			{
				Debug.LogError("MenuManager: no menu named " + name);
				return;
			}

			if (this.current == menu)
			{
				this.current = null;
			}

			menu.gameObject.SetActive(false);
		}

		public void ClearNavigationHistory()
		{
			this.history.Clear();
		}

		private Menu FindMenu(string name)
		{
			Menu[] menus = this.GetComponentsInChildren<Menu>(true);
			for (int i = 0; i < menus.Length; i++)
			{
				if (menus[i].gameObject.name == name)
				{
					return menus[i];
				}
			}

			return null;
		}
		#endregion
	}
}
