// Stand-in for the maker's framework (elbeRo.Statemachine): GameObjectParameter, an action field holding a GameObject.
namespace elbeRo.Statemachine
{
	using System;
	using UnityEngine;

	/// <summary>A GameObject used by an action: the controller parameter named in the parameter field, or, when no parameter is named, the constant GameObject of the constant field.</summary>
	[Serializable]
	public class GameObjectParameter
	{
		#region Fields

		[SerializeField]
		private string parameter;

		[SerializeField]
		private GameObject constant;

		[NonSerialized]
		private StatemachineController controller;

		#endregion

		#region Properties

		public GameObject Value
		{
			get
			{
				if (string.IsNullOrEmpty(this.parameter))
				{
					return this.constant;
				}

				StatemachineParameter found = this.controller != null ? this.controller.FindParameter(this.parameter) : null;
				return found != null ? found.InstanceValue as GameObject : null;
			}

			set
			{
				if (string.IsNullOrEmpty(this.parameter))
				{
					this.constant = value;
					return;
				}

				StatemachineParameter found = this.controller != null ? this.controller.FindParameter(this.parameter) : null;
				if (found != null)
				{
					found.InstanceValue = value;
				}
			}
		}

		#endregion

		#region Methods

		internal void Bind(StatemachineController owner)
		{
			this.controller = owner;
		}

		#endregion
	}
}
