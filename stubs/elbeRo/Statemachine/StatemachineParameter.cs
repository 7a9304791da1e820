// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineParameter, a named parameter of a controller.
namespace elbeRo.Statemachine
{
	using System;
	using UnityEngine;

	/// <summary>
	/// A named parameter of a <see cref="StatemachineController"/>: its kind and default value are serialized, its
	/// current value lives while the game runs; float and bool values are written through to the bound
	/// <see cref="ParameterStore"/>.
	/// </summary>
	[Serializable]
	public class StatemachineParameter
	{
		#region Fields

		/// <summary>
		/// The name.
		/// </summary>
		[SerializeField]
		private string name;

		/// <summary>
		/// The kind.
		/// </summary>
		[SerializeField]
		private StatemachineParameterType type;

		/// <summary>
		/// The default value of a float parameter.
		/// </summary>
		[SerializeField]
		private float floatValue;

		/// <summary>
		/// The default value of a bool parameter.
		/// </summary>
		[SerializeField]
		private bool boolValue;

		/// <summary>
		/// The default value of an object parameter.
		/// </summary>
		[SerializeField]
		private UnityEngine.Object objectValue;

		/// <summary>
		/// The current value: a float, a bool (also for triggers) or an object.
		/// </summary>
		[NonSerialized]
		private object current;

		/// <summary>
		/// The store float and bool values are written to, or null.
		/// </summary>
		[NonSerialized]
		private ParameterStore store;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Gets the kind.
		/// </summary>
		public StatemachineParameterType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Gets or sets the current value. A float parameter takes any number, a bool or trigger parameter a bool, an
		/// object parameter any object.
		/// </summary>
		public object InstanceValue
		{
			get { return this.current; }
			set
			{
				switch (this.type)
				{
					case StatemachineParameterType.Float:
						this.current = value == null ? 0f : Convert.ToSingle(value);
						break;
					case StatemachineParameterType.Bool:
					case StatemachineParameterType.Trigger:
						this.current = value != null && Convert.ToBoolean(value);
						break;
					default:
						this.current = value;
						break;
				}

				this.WriteToStore();
			}
		}

		/// <summary>
		/// Gets the value as a number: floats as they are, bools and triggers as 1 / 0, objects as 1 when set.
		/// </summary>
		internal float NumericValue
		{
			get
			{
				switch (this.type)
				{
					case StatemachineParameterType.Float:
						return this.current is float number ? number : 0f;
					case StatemachineParameterType.Bool:
					case StatemachineParameterType.Trigger:
						return this.current is bool flag && flag ? 1f : 0f;
					default:
						UnityEngine.Object unityObject = this.current as UnityEngine.Object;
						bool isSet = unityObject is null ? this.current != null : (bool)unityObject;
						return isSet ? 1f : 0f;
				}
			}
		}

		#endregion

		#region Operators

		/// <summary>
		/// A parameter tests true when it exists.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public static implicit operator bool(StatemachineParameter parameter)
		{
			return !(parameter is null);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Puts the default value back.
		/// </summary>
		internal void ResetValue()
		{
			switch (this.type)
			{
				case StatemachineParameterType.Float:
					this.current = this.floatValue;
					break;
				case StatemachineParameterType.Bool:
					this.current = this.boolValue;
					break;
				case StatemachineParameterType.Trigger:
					this.current = false;
					break;
				default:
					this.current = this.objectValue;
					break;
			}
		}

		/// <summary>
		/// Binds a store: a float or bool value found in it replaces the current value, otherwise the current value is
		/// written into it. Null unbinds.
		/// </summary>
		/// <param name="parameterStore">The store, or null.</param>
		internal void Bind(ParameterStore parameterStore)
		{
			this.store = parameterStore;
			if (this.store == null)
			{
				return;
			}

			if (this.type == StatemachineParameterType.Float && this.store.TryGetFloat(this.name, out float number))
			{
				this.current = number;
			}
			else if (this.type == StatemachineParameterType.Bool && this.store.TryGetBool(this.name, out bool flag))
			{
				this.current = flag;
			}
			else
			{
				this.WriteToStore();
			}
		}

		/// <summary>
		/// Writes a float or bool value into the bound store.
		/// </summary>
		private void WriteToStore()
		{
			if (this.store == null)
			{
				return;
			}

			if (this.type == StatemachineParameterType.Float)
			{
				this.store.SetFloat(this.name, this.current is float number ? number : 0f);
			}
			else if (this.type == StatemachineParameterType.Bool)
			{
				this.store.SetBool(this.name, this.current is bool flag && flag);
			}
		}

		#endregion
	}
}
