// Stand-in for the Unity engine: StandaloneInputModule (keeps the last pointer event EngineHost sent).
namespace UnityEngine.EventSystems
{
	/// <summary>The mouse and touch input module. Here the host's pointer dispatch records its events in it.</summary>
	public class StandaloneInputModule : BaseInputModule
	{
		#region Fields

		private PointerEventData lastData;

		#endregion

		#region Internal methods

		internal void SetLastPointerEventData(PointerEventData data)
		{
			this.lastData = data;
		}

		#endregion

		#region Protected methods

		protected PointerEventData GetLastPointerEventData(int id)
		{
			// The host has one pointer, Unity's mouse (id -1).
			return this.lastData;
		}

		#endregion
	}
}
