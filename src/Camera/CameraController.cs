using PetHotel.GameLogic.Player;
using UnityEngine;


namespace PetHotel.Camera
{
	/// <summary>
	/// The camera of the hotel view (a component on the camera object). It remembers the view of
	/// the scene as its initial state, moves to focus an object and goes back to a saved state.
	/// </summary>
	[AddComponentMenu("PetHotel/Camera/Camera Controller")]
	public sealed class CameraController : MonoBehaviourSingleton<CameraController>
	{

		#region Variables
		/// <summary>The seconds an animated focus takes.</summary>
		[SerializeField]
		private float focusTime = 0.5f;

		/// <summary>The view of the scene, taken when the camera wakes.</summary>
		private CameraState initialState;

		/// <summary>Whether an animated move is running.</summary>
		private bool moving;

		/// <summary>The position the move started at.</summary>
		private Vector3 moveFrom;

		/// <summary>The position the move ends at.</summary>
		private Vector3 moveTo;

		/// <summary>The seconds the move has run.</summary>
		private float moveTime;
		#endregion


		#region Properties
		/// <summary>Gets or sets the gestures the player may move the camera with.</summary>
		/// <value>The flag.</value>
		public CameraStateFlag Flag { get; set; }

		/// <summary>Gets the view of the scene as it was loaded, with every gesture allowed.</summary>
		/// <value>The initial state.</value>
		public CameraState InitialState
		{
			get { return this.initialState; }
		}
		#endregion


		#region Methods
		/// <summary>
		/// Starts a game session: the camera goes back to the scene's view with every gesture
		/// allowed.
		/// </summary>
		/// <param name="player">The player.</param>
		public static void Initialize(IPlayer player)
		{
			if (Instance)
			{
				Instance.SetCameraState(Instance.InitialState);
			}
		}

		/// <inheritdoc/>
		protected override void OnAwake()
		{
			base.OnAwake();

			this.Flag = CameraStateFlag.ThreeFingerGesture;
			this.initialState = new CameraState(this.cachedTransform.position, this.cachedTransform.rotation, this.Flag);
		}

		/// <summary>
		/// Moves the camera, keeping its rotation, so that it looks at the target from the distance
		/// it looks down to the target's height now.
		/// </summary>
		/// <param name="target">The object to look at.</param>
		/// <param name="animated">true to move there over the focus time, false to jump.</param>
		public void FocusObject(Transform target, bool animated)
		{
			if (!target)
			{
				return;
			}

			Vector3 forward = this.cachedTransform.rotation * Vector3.forward;
			Vector3 position = this.cachedTransform.position;
			Vector3 lookAt = target.position;

			// The distance along the view to the height of the target; looking level or upwards,
			// the straight distance is used.
			float distance = Vector3.Distance(position, lookAt);
			if (forward.y < -0.0001f && lookAt.y < position.y)
			{
				distance = (lookAt.y - position.y) / forward.y;
			}

			Vector3 destination = lookAt - forward * distance;

			if (animated && this.focusTime > 0f)
			{
				this.moving = true;
				this.moveFrom = position;
				this.moveTo = destination;
				this.moveTime = 0f;
			}
			else
			{
				this.moving = false;
				this.cachedTransform.position = destination;
			}
		}

		/// <summary>Puts the camera into a saved view at once, gestures included.</summary>
		/// <param name="state">The view.</param>
		public void SetCameraState(CameraState state)
		{
			if (state == null)
			{
				return;
			}

			this.moving = false;
			this.cachedTransform.position = state.Position;
			this.cachedTransform.rotation = state.Rotation;
			this.Flag = state.Flag;
		}

		/// <summary>Runs the animated move, eased in and out.</summary>
		private void Update()
		{
			if (!this.moving)
			{
				return;
			}

			this.moveTime += Time.deltaTime;
			float t = Mathf.Clamp01(this.moveTime / this.focusTime);
			t = t * t * (3f - 2f * t);

			this.cachedTransform.position = this.moveFrom + (this.moveTo - this.moveFrom) * t;
			this.moving = t < 1f;
		}
		#endregion

	}

}
