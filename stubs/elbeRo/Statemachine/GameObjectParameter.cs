// Stand-in for the maker's framework (elbeRo.Statemachine): GameObjectParameter, an action field holding a GameObject.
namespace elbeRo.Statemachine
{
	using System;
	using UnityEngine;

	/// <summary>
	/// A GameObject used by an action: the controller parameter named in the parameter field, or, when no parameter is
	/// named, the constant GameObject of the constant field.
	/// </summary>
	[Serializable]
	public class GameObjectParameter
	{
		#region Fields

		/// <summary>
		/// The name of the controller's object parameter; empty to use the constant.
		/// </summary>
		[SerializeField]
		private string parameter;

		/// <summary>
		/// The constant GameObject used when no parameter is named.
		/// </summary>
		[SerializeField]
		private GameObject constant;

		/// <summary>
		/// The controller whose parameter is used, set when the controller links its graph.
		/// </summary>
		[NonSerialized]
		private StatemachineController controller;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the GameObject: the named parameter's value, or the constant. Setting a named parameter the
		/// controller lacks does nothing.
		/// </summary>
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

		/// <summary>
		/// Binds the field to the controller and reports a named parameter the controller lacks, unless optional.
		/// </summary>
		/// <param name="owner">The controller.</param>
		/// <param name="optional">Whether the parameter may be missing.</param>
		/// <param name="user">The action or condition holding the field, for the error text.</param>
		internal void Bind(StatemachineController owner, bool optional, string user)
		{
			this.controller = owner;
			if (!string.IsNullOrEmpty(this.parameter) && owner.FindParameter(this.parameter) == null && !optional)
			{
				Debug.LogError("Statemachine " + owner.name + ": " + user + " uses missing parameter " + this.parameter);
			}
		}

		#endregion
	}
}
