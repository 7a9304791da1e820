// Stand-in for the maker's framework (elbeRo.Graphs): GraphUtilities, the stable string hash of graph nodes.
namespace elbeRo.Graphs
{
	using System.Text;

	/// <summary>
	/// Helpers for the serialized graphs (statemachines).
	/// </summary>
	public static class GraphUtilities
	{
		#region Constants

		/// <summary>
		/// FNV-1a 32 bit offset basis.
		/// </summary>
		private const uint OffsetBasis = 2166136261;

		/// <summary>
		/// FNV-1a 32 bit prime.
		/// </summary>
		private const uint Prime = 16777619;

		#endregion

		#region Methods

		/// <summary>
		/// Hashes a string with FNV-1a over its UTF-8 bytes. The value is the same in every run, so it may be saved in
		/// player records; it is the hash of <see cref="SerializedNode.GuidHash"/> and of
		/// <see cref="elbeRo.Statemachine.SerializedStatemachine.FindNode"/>.
		/// </summary>
		/// <param name="value">The string; null hashes like the empty string.</param>
		/// <returns>The hash.</returns>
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
