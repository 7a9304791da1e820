// Stand-in for the maker's framework (elbeRo): Menu, a screen that the MenuManager switches.
using System;

namespace elbeRo.UI.Menu
{
	/// <summary>A screen under the MenuManager, addressed by its object's name. Activation and deactivation have no transition here: they happen at once, then the callback runs.</summary>
	public class Menu : CachedMonoBehaviour
	{
		#region Methods
		public virtual void Activate(Action onComplete = null)
		{
			this.cachedGameObject.SetActive(true);
			if (onComplete != null)
			{
				onComplete();
			}
		}

		public virtual void Deactivate(Action onComplete = null)
		{
			this.cachedGameObject.SetActive(false);
			if (onComplete != null)
			{
				onComplete();
			}
		}
		#endregion
	}
}
