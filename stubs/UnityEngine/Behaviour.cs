// Stand-in for the Unity engine: Behaviour (a component that can be enabled and disabled).
namespace UnityEngine
{
	/// <summary>
	/// A component with an enabled flag; OnEnable and OnDisable follow it.
	/// </summary>
	public class Behaviour : Component
	{
		#region Fields

		/// <summary>
		/// The enabled flag (serialized, so clones keep it).
		/// </summary>
		[SerializeField]
		private bool m_Enabled = true;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets whether the behaviour is enabled; OnEnable or OnDisable run at once.
		/// </summary>
		public bool enabled
		{
			get
			{
				return this.m_Enabled;
			}

			set
			{
				if (this.m_Enabled != value)
				{
					this.m_Enabled = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets whether the behaviour is enabled and its object active in the hierarchy.
		/// </summary>
		public bool isActiveAndEnabled
		{
			get { return this.m_Enabled && this.gameObject.activeInHierarchy; }
		}

		/// <summary>
		/// Gets whether OnEnable applies and the behaviour is enabled.
		/// </summary>
		internal override bool IsEnabledBehaviour
		{
			get { return this.m_Enabled; }
		}

		#endregion
	}
}
