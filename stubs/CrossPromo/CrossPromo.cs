// Stand-in for the cross-promotion SDK: CrossPromo, the SDK's entry point. It shows no panel; it logs what it is asked.
namespace CrossPromo
{
	using UnityEngine;

	/// <summary>The cross-promotion panel. The stand-in draws nothing and fetches nothing: every call is logged with <see cref="Debug.Log(object)"/>, and since no panel is ever shown, <see cref="IsVisible"/> stays false.</summary>
	public static class CrossPromo
	{
		#region Properties

		public static bool IsVisible
		{
			get { return false; }
		}

		#endregion

		#region Methods

		public static void Init(Options options)
		{
			Debug.Log("CrossPromo: Init (id " + options.id + ", platform " + options.platform + ", language " + options.language + ")");
		}

		public static void SetState(State state)
		{
			Debug.Log("CrossPromo: SetState " + state);
		}

		#endregion
	}
}
