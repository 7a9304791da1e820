/*
 * Runs the shower minigame screen, where four drag-and-drop items in the bottom bar each drive a
 * particle effect that follows the pointer while dragged. Soap and towel effects are placed on the
 * canvas plane, while the shower effect is placed in 3D just in front of the target animal. While
 * enabled, the screen listens to state entries of the current minigame runtime and updates the
 * flags of all four items by the name of the entered state's parent state machine. Deactivating
 * the screen stops every effect and returns pooled effect instances.
 */
using elbeRo;
using elbeRo.Extensions;
using elbeRo.Statemachine;
using elbeRo.UI.UGUI;
using PetHotel.GameLogic.Minigames;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Menus.MinigameEnclosure
{
	[AddComponentMenu("PetHotel/UI/Menus/MinigameShower/UI: MinigameShower")]
	public sealed class UIMinigameShower : AbstractMenuSingleton<UIMinigameShower>
	{
		#region Fields (13)

		/// <summary>
		/// Clicks on this object cancel the running minigame; the Escape key reaches the same
		/// handler through Update.
		/// </summary>
		[VerifyNotNull, SerializeField, Header("Buttons")]
		private GameObject backButton;
		[VerifyNotNull, SerializeField, Header("Effects")]
		private ParticleSystem soapEffect;
		[SerializeField, VerifyNotNull]
		private ParticleSystem towelEffect;
		[VerifyNotNull, SerializeField]
		private ParticleSystem towelDryEffect;
		[SerializeField, VerifyNotNull]
		private ParticleSystem showerEffect;
		[VerifyNotNull, SerializeField]
		private ParticleSystem hookEffect;
		/// <summary>
		/// Pooled hook effect instances spawned by ShowHookEffect; StopAllEffects hands them back
		/// to the pool and empties the list.
		/// </summary>
		private List<GameObject> effectInstances = new List<GameObject>();
		[Header("Buttom Bar")]
		[VerifyNotNull, SerializeField]
		private UIMinigameShowerDragDropItem firstShowerDragAndDrop;
		[SerializeField, VerifyNotNull]
		private UIMinigameShowerDragDropItem soapDragAndDrop;
		[SerializeField, VerifyNotNull]
		private UIMinigameShowerDragDropItem secondShowerDragAndDrop;
		[VerifyNotNull, SerializeField]
		private UIMinigameShowerDragDropItem towelDragAndDrop;
		private ParticleSystem currentEffect;
		private bool showEffect;

		#endregion Fields

		#region Methods (19)

		// Public methods (2)

		public override void Deactivate(Action onComplete)
		{
			// Effects are stopped before the base deactivation runs, so no particles or pooled
			// instances are left behind.
			this.StopAllEffects();
			base.Deactivate(onComplete);
		}

		/// <summary>
		/// Stores the flag and, when an effect is current, switches its emission to match.
		/// </summary>
		public void ShowEffect(bool show)
		{
			this.showEffect = show;
			if (this.currentEffect)
			{
				this.currentEffect.EnableEmission(show);
			}
		}

		// Protected methods (2)

		protected override void Awake()
		{
			base.Awake();
			UGUIEventListener.Get(this.backButton).onPointerClick += this.HandleBackButtonClickEvent;
			this.firstShowerDragAndDrop.OnBeginDragging += this.HandleShowerBeginDraggingEvent;
			this.firstShowerDragAndDrop.OnDragging += this.HandleShowerDraggingEvent;
			this.firstShowerDragAndDrop.OnEndDragging += this.HandleShowerEndDraggingEvent;
			// Both shower items share the same three handlers, so either one drives the single
			// shower effect.
			this.secondShowerDragAndDrop.OnBeginDragging += this.HandleShowerBeginDraggingEvent;
			this.secondShowerDragAndDrop.OnDragging += this.HandleShowerDraggingEvent;
			this.secondShowerDragAndDrop.OnEndDragging += this.HandleShowerEndDraggingEvent;
			this.soapDragAndDrop.OnBeginDragging += this.HandleSoapBeginDraggingEvent;
			this.soapDragAndDrop.OnDragging += this.HandleSoapDraggingEvent;
			this.soapDragAndDrop.OnEndDragging += this.HandleSoapEndDraggingEvent;
			this.towelDragAndDrop.OnBeginDragging += this.HandleTowelBeginDraggingEvent;
			this.towelDragAndDrop.OnDragging += this.HandleTowelDraggingEvent;
			this.towelDragAndDrop.OnEndDragging += this.HandleTowelEndDraggingEvent;
			// Shower and soap emission start off and are only switched on between the begin and
			// end of a drag.
			this.showerEffect.EnableEmission(false);
			this.soapEffect.EnableEmission(false);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// Every item is reset with both flags false each time the screen is enabled, before
			// any state entry sets them again.
			this.firstShowerDragAndDrop.UpdateData(false, false);
			this.soapDragAndDrop.UpdateData(false, false);
			this.secondShowerDragAndDrop.UpdateData(false, false);
			this.towelDragAndDrop.UpdateData(false, false);
			if (MinigameRuntimeManager.Current)
			{
				// The shower settings' time is handed to the runtime's controller as
				// "ShowerTargetTime". The handler is added only if a runtime exists at enable
				// time, and OnDisable removes it from whichever runtime is current then.
				MinigameRuntimeManager.Current.Controller.SetFloat("ShowerTargetTime", GameLogic.GameSettings.MinigameShowerSettings.Time);
				MinigameRuntimeManager.Current.OnStateEnter += this.HandleStateEnterEvent;
			}
		}

		private void OnDisable()
		{
			if (MinigameRuntimeManager.Current)
			{
				MinigameRuntimeManager.Current.OnStateEnter -= this.HandleStateEnterEvent;
			}
		}

		private void Update()
		{
			// Escape simulates a back-button click, except while the menu manager reports an open
			// dialog.
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && !MonoBehaviourSingleton<elbeRo.UI.Menu.MenuManager>.Instance.IsAnyDialogActive)
			{
				UGUIEventListener.Get(this.backButton).OnPointerClick(null);
			}
		}

		private GameObject ShowHookEffect(Transform target)
		{
			// The instance is parented to target and placed at its position; recording it lets
			// StopAllEffects return it later.
			GameObject effectInstance = GameObjectPool.Instantiate(this.hookEffect.gameObject, target, target.position);
			this.effectInstances.Add(effectInstance);
			return effectInstance;
		}

		private void StopAllEffects()
		{
			for (int i = 0, iend = this.effectInstances.Count; i < iend; i++)
			{
				// Instances already back in the pool are skipped, so none is returned twice.
				if (!GameObjectPool.Contains(this.effectInstances[i]))
				{
					GameObjectPool.ReturnToPool(this.effectInstances[i]);
				}
			}
			this.effectInstances.Clear();
			if (this.showerEffect)
			{
				// Stop(true) and Clear(true) also act on child systems and remove particles
				// already emitted, not only halt emission.
				this.showerEffect.Stop(true);
				this.showerEffect.Clear(true);
			}
			if (this.soapEffect)
			{
				this.soapEffect.Stop(true);
				this.soapEffect.Clear(true);
			}
			if (this.towelEffect)
			{
				this.towelEffect.Stop(true);
				this.towelEffect.Clear(true);
				this.towelDryEffect.Stop(true);
				this.towelDryEffect.Clear(true);
			}
		}

		// Event handlers (11)

		private void HandleBackButtonClickEvent(GameObject go)
		{
			// Nothing happens when no minigame runtime is current.
			if (MinigameRuntimeManager.Current)
			{
				MinigameRuntimeManager.Current.CancelMinigame();
			}
		}

		private void HandleShowerBeginDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateShowerEffectPosition(this.showerEffect, data);
			this.showerEffect.EnableEmission(true);
		}

		private void HandleShowerDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateShowerEffectPosition(this.showerEffect, data);
		}

		private void HandleShowerEndDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.showerEffect.EnableEmission(false);
		}

		private void HandleSoapBeginDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateScreenEffectPosition(this.soapEffect, data);
			this.soapEffect.EnableEmission(true);
		}

		private void HandleSoapDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateScreenEffectPosition(this.soapEffect, data);
		}

		private void HandleSoapEndDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.soapEffect.EnableEmission(false);
		}

		private void HandleStateEnterEvent(StatemachineRuntime runtime, elbeRo.Statemachine.IState state, elbeRo.Statemachine.IState lastState)
		{
			// The item of the stage being entered gets (true, false), items of earlier stages
			// (false, true) and later ones (false, false). For example, entering a state under
			// "Second Shower" gives first shower and soap (false, true), second shower (true,
			// false) and towel (false, false).
			switch (state.ParentStatemachine.Name)
			{
				case "First Shower":
					firstShowerDragAndDrop.UpdateData(true, false);
					soapDragAndDrop.UpdateData(false, false);
					secondShowerDragAndDrop.UpdateData(false, false);
					towelDragAndDrop.UpdateData(false, false);
					break;

				case "Soap":
					firstShowerDragAndDrop.UpdateData(false, true);
					soapDragAndDrop.UpdateData(true, false);
					secondShowerDragAndDrop.UpdateData(false, false);
					towelDragAndDrop.UpdateData(false, false);
					break;

				case "Second Shower":
					firstShowerDragAndDrop.UpdateData(false, true);
					soapDragAndDrop.UpdateData(false, true);
					secondShowerDragAndDrop.UpdateData(true, false);
					towelDragAndDrop.UpdateData(false, false);
					break;

				case "Towel":
					firstShowerDragAndDrop.UpdateData(false, true);
					soapDragAndDrop.UpdateData(false, true);
					secondShowerDragAndDrop.UpdateData(false, true);
					towelDragAndDrop.UpdateData(true, false);
					break;

				default:
					// Outside the four stages, only the state named "Finished Towel" changes
					// anything, setting the second flag on all four items; any other state leaves
					// them as they are.
					if (state.UniqueName == "Finished Towel")
					{
						firstShowerDragAndDrop.UpdateData(false, true);
						soapDragAndDrop.UpdateData(false, true);
						secondShowerDragAndDrop.UpdateData(false, true);
						towelDragAndDrop.UpdateData(false, true);
					}
					break;
			}
		}

		private void HandleTowelBeginDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateScreenEffectPosition(this.towelEffect, data);
			this.towelEffect.EnableEmission(true);
			// Drying stays off at drag start; HandleTowelDraggingEvent decides it on each drag
			// event.
			this.towelDryEffect.EnableEmission(false);
		}

		private void HandleTowelDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.UpdateScreenEffectPosition(this.towelEffect, data);
			if (MinigameRuntimeManager.Current)
			{
				// A live "ClosestCollider" object converts to true and turns drying on; null or
				// destroyed turns it off. Without a runtime, dry emission keeps its last state.
				UnityEngine.Object clostestObject = MinigameRuntimeManager.Current.Controller.GetObject("ClosestCollider");
				this.towelDryEffect.EnableEmission(clostestObject);
			}
		}

		private void HandleTowelEndDraggingEvent(UGUIDragDropItem dragDropItem, UnityEngine.EventSystems.PointerEventData data)
		{
			this.towelEffect.EnableEmission(false);
			this.towelDryEffect.EnableEmission(false);
		}

		/// <summary>
		/// Updates the place where the user clicks
		/// </summary>
		private void UpdateScreenEffectPosition(ParticleSystem effect, UnityEngine.EventSystems.PointerEventData data)
		{
			// The position comes from InputHelper, not from the pointer data, and is mapped from
			// screen to world space through this menu's RectTransform.
			Vector3 position = InputHelper.GetInputScreenPosition();
			effect.transform.position = cachedRectTransform.ScreenPointToWorldPoint(position);
		}

		/// <summary>
		/// Nothing is moved unless the runtime's target is an AnimalController; the camera is the
		/// one that renders the effect's layer.
		/// </summary>
		private void UpdateShowerEffectPosition(ParticleSystem effect, UnityEngine.EventSystems.PointerEventData data)
		{
			if (MinigameRuntimeManager.Current)
			{
				GameLogic.Animals.AnimalController controller = MinigameRuntimeManager.Current.Target as GameLogic.Animals.AnimalController;
				if (controller)
				{
					GameLogic.Animals.AbstractAnimalAgent agent = controller.Agent as GameLogic.Animals.AbstractAnimalAgent;
					UnityEngine.Camera cam = elbeRo.UI.GUIUtility.FindCameraForLayer(effect.gameObject.layer);
					Vector3 pos = InputHelper.GetInputScreenPosition();
					float dist = Vector3.Distance(cam.transform.position, agent.cachedTransform.position);
					// zDist grows linearly from 0.25 at the screen bottom to 0.75 at the top. With
					// a 1000-pixel screen, pointer y 500 and the animal 10 units from the camera,
					// zDist is 0.5 and the effect sits 9.5 units in front of the camera.
					float zDist = (0.5f * (pos.y / Screen.height) + 0.25f);
					Vector3 testPos = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, dist - zDist));
					effect.transform.position = testPos;
				}
			}
		}
		#endregion Methods
	}
}
