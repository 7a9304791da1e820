// Stand-in for the Unity engine: StandaloneInputModule (keeps the last pointer event EngineHost sent).
namespace UnityEngine.EventSystems
{
	using System.Collections.Generic;

	/// <summary>
	/// The mouse and touch input module. Here the host's pointer dispatch records its events in it.
	/// </summary>
	public class StandaloneInputModule : BaseInputModule
	{
		#region Fields

		/// <summary>
		/// The last event per pointer id.
		/// </summary>
		private readonly Dictionary<int, PointerEventData> pointerData = new Dictionary<int, PointerEventData>();

		#endregion

		#region Internal methods

		/// <summary>
		/// Records the last event of a pointer.
		/// </summary>
		/// <param name="data">The event.</param>
		internal void SetLastPointerEventData(PointerEventData data)
		{
			this.pointerData[data.pointerId] = data;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// The last event of a pointer (the left mouse button is -1), or null.
		/// </summary>
		/// <param name="id">The pointer id.</param>
		/// <returns>The event or null.</returns>
		protected PointerEventData GetLastPointerEventData(int id)
		{
			PointerEventData data;
			this.pointerData.TryGetValue(id, out data);
			return data;
		}

		#endregion
	}
}
