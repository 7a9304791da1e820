// Stand-in for the Unity engine: Behaviour (a component that can be enabled and disabled).
namespace UnityEngine
{
	/// <summary>A component with an enabled flag; OnEnable and OnDisable follow it.</summary>
	public class Behaviour : Component
	{
		#region Fields

		[SerializeField]
		private bool m_Enabled = true;

		#endregion

		#region Properties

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

		public bool isActiveAndEnabled
		{
			get { return this.m_Enabled && this.gameObject.activeInHierarchy; }
		}

		internal override bool IsEnabledBehaviour
		{
			get { return this.m_Enabled; }
		}

		#endregion
	}
}
