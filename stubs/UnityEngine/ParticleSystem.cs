// Stand-in for the Unity engine: ParticleSystem (calls are accepted; no particles).
namespace UnityEngine
{
	/// <summary>A particle effect; its calls do nothing.</summary>
	public class ParticleSystem : Component
	{
		#region Public methods

		public void Play(bool withChildren)
		{
		}

		public void Stop(bool withChildren)
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public void Emit(int count)
		{
		}

		#endregion
	}
}
