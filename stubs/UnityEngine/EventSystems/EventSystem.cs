// Stand-in for the Unity engine: EventSystem (the current event system and its input module).
namespace UnityEngine.EventSystems
{
	using System.Collections.Generic;

	/// <summary>
	/// Routes input to UI objects. The first enabled event system is the current one.
	/// </summary>
	public class EventSystem : UIBehaviour
	{
		#region Fields

		/// <summary>
		/// Enabled event systems, oldest first.
		/// </summary>
		private static readonly List<EventSystem> systems = new List<EventSystem>();

		/// <summary>
		/// The pixels a pointer must move before a drag starts.
		/// </summary>
		[SerializeField]
		private int m_DragThreshold = 10;

		#endregion

		#region Constructors

		/// <summary>
		/// Forgets the event systems on reset.
		/// </summary>
		static EventSystem()
		{
			EngineHost.Resetting += systems.Clear;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the current event system, or null.
		/// </summary>
		public static EventSystem current
		{
			get { return systems.Count > 0 ? systems[0] : null; }
		}

		/// <summary>
		/// Gets the first enabled input module on this object, or null.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the drag threshold in pixels.
		/// </summary>
		public int pixelDragThreshold
		{
			get { return this.m_DragThreshold; }
			set { this.m_DragThreshold = value; }
		}

		#endregion

		#region MonoBehaviour

		/// <summary>
		/// Becomes a candidate for the current event system.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			systems.Add(this);
		}

		/// <summary>
		/// Stops being a candidate.
		/// </summary>
		protected override void OnDisable()
		{
			systems.Remove(this);
			base.OnDisable();
		}

		#endregion
	}
}
