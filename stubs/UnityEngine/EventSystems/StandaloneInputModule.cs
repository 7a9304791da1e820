// Stand-in for the Unity engine: StandaloneInputModule (keeps the last pointer event EngineHost sent).
namespace UnityEngine.EventSystems
{
	using System.Collections.Generic;

	/// <summary>The mouse and touch input module. Here the host's pointer dispatch records its events in it.</summary>
	public class StandaloneInputModule : BaseInputModule
	{
		#region Fields

		private readonly Dictionary<int, PointerEventData> pointerData = new Dictionary<int, PointerEventData>();

		#endregion

		#region Internal methods

		internal void SetLastPointerEventData(PointerEventData data)
		{
			this.pointerData[data.pointerId] = data;
		}

		#endregion

		#region Protected methods

		protected PointerEventData GetLastPointerEventData(int id)
		{
			PointerEventData data;
			this.pointerData.TryGetValue(id, out data);
			return data;
		}

		#endregion
	}
}
