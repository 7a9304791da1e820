// Stand-in for the maker's framework (elbeRo.Statemachine): ParameterStore, the saved values of a controller's parameters.
namespace elbeRo.Statemachine
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>The float parameter values of a statemachine controller, by parameter name. A record keeps one and hands it to <see cref="StatemachineController.InitializeParameters"/>; the controller then writes every change into it, so saving the record saves the values (DataContract).</summary>
	[DataContract]
	public class ParameterStore
	{
		#region Fields

		[DataMember]
		private Dictionary<string, float> floats = new Dictionary<string, float>();

		#endregion

		#region Methods

		internal bool TryGetFloat(string name, out float value)
		{
			value = 0f;
			return this.floats != null && this.floats.TryGetValue(name ?? string.Empty, out value);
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

		#endregion
	}
}
