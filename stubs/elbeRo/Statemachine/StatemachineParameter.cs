// Stand-in for the maker's framework (elbeRo.Statemachine): StatemachineParameter, a named parameter of a controller.
namespace elbeRo.Statemachine
{
	using System;
	using UnityEngine;

	/// <summary>A named parameter of a <see cref="StatemachineController"/>: its kind and default value are serialized, its current value lives while the game runs; float values are written through to the bound <see cref="ParameterStore"/>.</summary>
	[Serializable]
	public class StatemachineParameter
	{
		#region Fields

		[SerializeField]
		private string name;

		[SerializeField]
		private StatemachineParameterType type;

		[SerializeField]
		private float floatValue;

		[NonSerialized]
		private object current;

		[NonSerialized]
		private ParameterStore store;

		#endregion

		#region Properties

		public string Name
		{
			get { return this.name; }
		}

		public StatemachineParameterType Type
		{
			get { return this.type; }
		}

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

		internal float NumericValue
		{
			get
			{
				switch (this.type)
				{
					case StatemachineParameterType.Float:
						return this.current is float number ? number : 0f;
					case StatemachineParameterType.Trigger:
						return this.current is bool flag && flag ? 1f : 0f;
					default:
						return 0f;
				}
			}
		}

		#endregion

		#region Operators

		public static implicit operator bool(StatemachineParameter parameter)
		{
			return !(parameter is null);
		}

		#endregion

		#region Methods

		internal void ResetValue()
		{
			switch (this.type)
			{
				case StatemachineParameterType.Float:
					this.current = this.floatValue;
					break;
				case StatemachineParameterType.Trigger:
					this.current = false;
					break;
				default:
					this.current = null;
					break;
			}
		}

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
			else
			{
				this.WriteToStore();
			}
		}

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
		}

		#endregion
	}
}
