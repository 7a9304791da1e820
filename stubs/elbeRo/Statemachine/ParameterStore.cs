// Stand-in for the maker's framework (elbeRo.Statemachine): ParameterStore, the saved values of a controller's parameters.
namespace elbeRo.Statemachine
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>The float and bool parameter values of a statemachine controller, by parameter name. A record keeps one and hands it to <see cref="StatemachineController.InitializeParameters"/>; the controller then writes every change into it, so saving the record saves the values (DataContract).</summary>
	[DataContract]
	public class ParameterStore
	{
		#region Fields

		[DataMember]
		private Dictionary<string, float> floats = new Dictionary<string, float>();

		[DataMember]
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		#endregion

		#region Methods

		internal bool TryGetFloat(string name, out float value)
		{
			value = 0f;
			return this.floats != null && this.floats.TryGetValue(name ?? string.Empty, out value);
		}

		internal bool TryGetBool(string name, out bool value)
		{
			value = false;
			return this.bools != null && this.bools.TryGetValue(name ?? string.Empty, out value);
		}

		internal void SetFloat(string name, float value)
		{
			// The DataContract serializer runs no constructor or initializer, so a loaded store may lack a dictionary.
			if (this.floats == null)
			{
				this.floats = new Dictionary<string, float>();
			}

			this.floats[name ?? string.Empty] = value;
		}

		internal void SetBool(string name, bool value)
		{
			if (this.bools == null)
			{
				this.bools = new Dictionary<string, bool>();
			}

			this.bools[name ?? string.Empty] = value;
		}

		#endregion
	}
}
