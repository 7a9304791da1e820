// Stand-in for the Unity engine: EventSystem (the current event system and its input module).
namespace UnityEngine.EventSystems
{
	using System.Collections.Generic;

	/// <summary>Routes input to UI objects. The first enabled event system is the current one.</summary>
	public class EventSystem : UIBehaviour
	{
		#region Fields

		private static readonly List<EventSystem> systems = new List<EventSystem>();

		[SerializeField]
		private int m_DragThreshold = 10;

		#endregion

		#region Constructors

		static EventSystem()
		{
			EngineHost.Resetting += systems.Clear;
		}

		#endregion

		#region Properties

		public static EventSystem current
		{
			get { return systems.Count > 0 ? systems[0] : null; }
		}

		public BaseInputModule currentInputModule
		{
			get
			{
				foreach (BaseInputModule module in this.GetComponents<BaseInputModule>())
				{
					if (module.isActiveAndEnabled)
					{
						return module;
					}
				}

				return null;
			}
		}

		public int pixelDragThreshold
		{
			get { return this.m_DragThreshold; }
			set { this.m_DragThreshold = value; }
		}

		#endregion

		#region MonoBehaviour

		protected override void OnEnable()
		{
			base.OnEnable();
			systems.Add(this);
		}

		protected override void OnDisable()
		{
			systems.Remove(this);
			base.OnDisable();
		}

		#endregion
	}
}
