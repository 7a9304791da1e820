// Stand-in for the maker's framework (elbeRo.Graphs): GraphUtilities, the stable string hash of graph nodes.
namespace elbeRo.Graphs
{
	using System.Text;

	/// <summary>Helpers for the serialized graphs (statemachines).</summary>
	public static class GraphUtilities
	{
		#region Constants

		private const uint OffsetBasis = 2166136261;

		private const uint Prime = 16777619;

		#endregion

		#region Methods

		public static int StringToHash(string value)
		{
			uint hash = OffsetBasis;
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			for (int i = 0; i < bytes.Length; i++)
			{
				hash ^= bytes[i];
				hash *= Prime;
			}

			return unchecked((int)hash);
		}

		#endregion
	}
}
