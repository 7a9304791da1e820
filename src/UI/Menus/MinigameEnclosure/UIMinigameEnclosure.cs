/*
 * Runs the enclosure menu shown while a minigame targets an enclosure. UpdateData reads the
 * current minigame's EnclosureController and sets bowl and clean hooks, which items can be
 * dragged, item counts, mission info, satisfaction, level and the upgrade indicator from its
 * record. Drops from the drag-drop items become named triggers on the minigame controller, and
 * each drop plays pooled success or fail feedback. OnEnable and OnDisable pair their
 * subscriptions. Every item, player, satisfaction or upgrade event reruns UpdateData, so the
 * screen follows game state without polling. The drag and drop handlers do nothing unless a
 * minigame is current and its target is an EnclosureController.
 */
namespace PetHotel.UI.Menus.MinigameEnclosure
{
	using GameLogic;
	using GameLogic.Animals;
	using GameLogic.Items;
	using GameLogic.Minigames;
	using GameLogic.World.Buildings;
	using GameLogic.World.Buildings.Statemachine;
	using elbeRo;
	using elbeRo.Extensions;
	using elbeRo.Serialization;
	using elbeRo.Statemachine;
	using elbeRo.UI.Menu;
	using elbeRo.UI.UGUI;
	using UI.Dialogs;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using Player = GameLogic.Player;
	using EventSystem = global::EventSystem;
	using Events.Animals;
	using Events.Player;
	using Events.World;
	
	/// <summary>
	/// A menu component whose buttons, drag-drop items and texts are wired in the inspector;
	/// VerifyNotNull marks each reference the code uses without a null check.
	/// </summary>
	[UnityEngine.AddComponentMenu("PetHotel/UI/Menus/MinigamePet/UI: MinigameEnclosure")]
	public sealed class UIMinigameEnclosure : AbstractPlayerMenu<UIMinigameEnclosure>
	{
		/// <summary>
		/// Shown only when the local player has a mission whose enclosure is this enclosure's
		/// record.
		/// </summary>
		[VerifyNotNull][Header("Container")]
		[SerializeField] private GameObject infoContainer;
		/// <summary>
		/// Shown only when the enclosure holds animals and is unlocked, so the drag items cannot be
		/// used on an empty or locked enclosure.
		/// </summary>
		[VerifyNotNull][SerializeField] private GameObject interactionContainer;

		[VerifyNotNull][Header("Buttons")]
		[SerializeField] private GameObject backButton;
		[VerifyNotNull][SerializeField] private GameObject customMinigameButton;
		/// <summary>
		/// Each drag-drop item reports a hit through OnTargetHit, and its DragTarget value is
		/// matched against the enclosure's drag targets to pick which ones to highlight.
		/// </summary>
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem foodDragDrop;
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem waterDragDrop;
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem cleanDragDrop;
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem treatDragDrop;
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem customMinigameDragDrop;
		[VerifyNotNull][SerializeField] private UIMinigameEnclosureDragDropItem petDragDrop;
		[VerifyNotNull][SerializeField] private Image customMinigameImage;
		/// <summary>
		/// Opens the upgrade dialog; clicks during a drag are ignored.
		/// </summary>
		[VerifyNotNull][SerializeField] private GameObject upgradeButton;
        
        [Header("Upgrade Data")]
        [SerializeField, VerifyNotNull] private GameObject newUpgradeIndicator;

        [VerifyNotNull][Header("Texts")]
		[SerializeField] private Text infoAnimalNameText;
		[VerifyNotNull][SerializeField] private Text infoDaysText;
		[VerifyNotNull][SerializeField] private Text levelText;
		
		[VerifyNotNull][Header("Hooks")]
		[SerializeField] private GameObject feedingHook;
		[VerifyNotNull][SerializeField] private GameObject drinkingHook;
		[VerifyNotNull][SerializeField] private GameObject cleanHook;

		[VerifyNotNull][SerializeField][Header("Images")]
		private Image satisfactionImage;
		/// <summary>
		/// Turned on only when the enclosure's average satisfaction equals 4.
		/// </summary>
		[VerifyNotNull][SerializeField] private GameObject satsifacionEffect;
        
		[Header("Drag Drop")]
		[VerifyNotNull][SerializeField] private GameObject dropItemFX;
		[VerifyNotNull][SerializeField] private AudioObject dropItemSFX;
		[VerifyNotNull][SerializeField] private GameObject dropItemFailFX;
		[VerifyNotNull][SerializeField] private AudioObject dropItemFailSFX;

		/// <summary>
		/// Pooled effect objects spawned by drops; the list grows with each drop and is emptied
		/// back into the pool when the menu is disabled.
		/// </summary>
		private List<GameObject> dropItemFXInstances;

		protected override void Awake()
		{
			// All handlers are wired once here, and the six drag items share the same begin and
			// end drag handlers for highlighting.
			base.Awake();
			
			UGUIEventListener.Get(backButton).onPointerClick += HandleBackButtonClickEvent;
			UGUIEventListener.Get(upgradeButton).onPointerClick += HandleUpgradeButtonClickEvent;

			foodDragDrop.OnTargetHit += HandleFoodButtonClickEvent;
			waterDragDrop.OnTargetHit += HandleWaterButtonClickEvent;
			cleanDragDrop.OnTargetHit += HandleCleanButtonClickEvent;
			treatDragDrop.OnTargetHit += HandleTreatButtonClickEvent;
			customMinigameDragDrop.OnTargetHit += HandleCustomMinigameButtonClickEvent;
			petDragDrop.OnTargetHit += HandleStartPetEvent;

			foodDragDrop.OnBeginDragging += HandleDragStart;
			waterDragDrop.OnBeginDragging += HandleDragStart;
			cleanDragDrop.OnBeginDragging += HandleDragStart;
			treatDragDrop.OnBeginDragging += HandleDragStart;
			customMinigameDragDrop.OnBeginDragging += HandleDragStart;
			petDragDrop.OnBeginDragging += HandleDragStart;
			
			foodDragDrop.OnEndDragging += HandleDragEnd;
			waterDragDrop.OnEndDragging += HandleDragEnd;
			cleanDragDrop.OnEndDragging += HandleDragEnd;
			treatDragDrop.OnEndDragging += HandleDragEnd;
			customMinigameDragDrop.OnEndDragging += HandleDragEnd;
			petDragDrop.OnEndDragging += HandleDragEnd;

			// Created in Awake so that the list exists before OnEnable, OnDisable or any drop
			// handler uses it.
			dropItemFXInstances = new List<GameObject>();
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// Refreshes before subscribing, so the menu is correct as soon as it appears even if
			// no event follows.
			UpdateData();
			
			Player.LocalPlayer.OnItemAdded += HandleItemAddedEvent;
			Player.LocalPlayer.OnItemRemoved += HandleItemRemovedEvent;
            
			EventSystem.Instance.AddListener<PlayerGiveFoodEvent>(HandlePlayerGiveFoodEvent);
			EventSystem.Instance.AddListener<PlayerGiveTreatEvent>(HandlePlayerGiveTreatEvent);
			EventSystem.Instance.AddListener<PlayerGiveWaterEvent>(HandlePlayerGiveWaterEvent);
			EventSystem.Instance.AddListener<PlayerCleanEnclosureEvent>(HandlePlayerCleanEnclosureEvent);
			EventSystem.Instance.AddListener<SatisfactionChangedEvent>(HandleSatisfactionChangedEvent);
            EventSystem.Instance.AddListener<BuildingUpgradeEvent>(HandleBuildingUpgradeEvent);
        }

		protected override void OnDisable()
		{
			// Walks backwards and returns every spawned effect to the pool, then clears the list
			// so a later enable starts with none.
			for (var i = dropItemFXInstances.Count; --i >= 0;)
			{
				GameObjectPool.ReturnToPool(dropItemFXInstances[i]);
			}
				
			dropItemFXInstances.Clear();
			
			// Mirrors each registration made in OnEnable; a listener left behind would keep
			// calling UpdateData on a disabled menu.
			EventSystem.Instance.RemoveListener<PlayerGiveFoodEvent>(HandlePlayerGiveFoodEvent);
			EventSystem.Instance.RemoveListener<PlayerGiveTreatEvent>(HandlePlayerGiveTreatEvent);
			EventSystem.Instance.RemoveListener<PlayerGiveWaterEvent>(HandlePlayerGiveWaterEvent);
			EventSystem.Instance.RemoveListener<PlayerCleanEnclosureEvent>(HandlePlayerCleanEnclosureEvent);
			EventSystem.Instance.RemoveListener<SatisfactionChangedEvent>(HandleSatisfactionChangedEvent);
            EventSystem.Instance.RemoveListener<BuildingUpgradeEvent>(HandleBuildingUpgradeEvent);

			Player.LocalPlayer.OnItemAdded -= HandleItemAddedEvent;
			Player.LocalPlayer.OnItemRemoved -= HandleItemRemovedEvent;
			
			base.OnDisable();
		}
        
		private void Update()
		{
			// Escape works as the back button, but not while a dialog is open or an item is being
			// dragged; the click is sent with null event data.
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && MenuManager.Instance.IsAnyDialogActive == false && UGUIDragDropItem.IsAnyDrag == false)
			{
				UGUIEventListener.Get(backButton).OnPointerClick(null);
			}
		}

		private void UpdateData()
		{
			// Hides the custom button and all hooks first, so they stay hidden when there is no
			// current minigame or its target is not an enclosure.
			customMinigameButton.SetActive(false);
			feedingHook.SetActive(false);
			drinkingHook.SetActive(false);
			cleanHook.SetActive(false);

			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					feedingHook.SetActive(enclosure.Record.FoodBowlState != BowlState.Empty);
					drinkingHook.SetActive(enclosure.Record.WaterBowlState != BowlState.Empty);
					cleanHook.SetActive(!enclosure.Record.IsDirty);

					// A bowl can only be filled while it is empty and cleaning only works while
					// dirty, so a full bowl shows its hook and blocks the drag.
					foodDragDrop.IsDraggable = enclosure.Record.FoodBowlState == BowlState.Empty;
					waterDragDrop.IsDraggable = enclosure.Record.WaterBowlState == BowlState.Empty;
					cleanDragDrop.IsDraggable = enclosure.Record.IsDirty;

					FoodImage.ApplySprite(enclosure.Record.Settings.Building.FoodItem.Image, true, false);
					TreatImage.ApplySprite(enclosure.Record.Settings.Building.TreatItem.Image, true, false);

					// Counts come from the local player's inventory; for example, holding 3 food
					// items shows "x3".
					FoodNumberText.text = "x" + Player.LocalPlayer.Instance.GetNumberOfItems(enclosure.Record.Settings.FoodItem); 
					TreatNumberText.text = "x" + Player.LocalPlayer.Instance.GetNumberOfItems(enclosure.Record.Settings.TreatItem); 

					// The first animal in the enclosure decides whether a custom minigame exists;
					// the same lookup is repeated when the custom item is dropped.
					var instance = enclosure.FindFirst(c => true);
			
					if (instance && instance.AnimalRecord.Settings.CustomMinigame)
					{
						customMinigameButton.SetActive(true);
						
						customMinigameImage.ApplySprite(instance.AnimalRecord.Settings.CustomMinigame.Image, true, false);
					}

					// Matches by reference, so only a mission holding this exact enclosure record
					// counts.
					var missionRecord = Player.LocalPlayer.Instance.Record.Missions.FindFirst(m => ReferenceEquals(m.Enclosure, enclosure.Record));
					
					infoContainer.SetActive(missionRecord);

					if (missionRecord)
					{
						// Shows progress as current day over duration, for example "3/7".
						infoDaysText.text = missionRecord.CurrentDay + "/" + missionRecord.Duration;
						infoAnimalNameText.text = missionRecord.GetLocalizedAnimalNames();
						
						satisfactionImage.ApplySprite(GameSettings.GetSatisfactionIcon(enclosure.Record.GetAverageSatisfaction()), true, false);
						satsifacionEffect.SetActive(enclosure.Record.GetAverageSatisfaction() == 4);
					}

					// Fills the LEVEL placeholder of the localized "Level" text with the
					// building's current level.
					levelText.text = Localizer.Get("Level", null).Substitute("LEVEL", enclosure.BuildingController.Record.GetCurrentLevel());

					interactionContainer.SetActive(!enclosure.IsEmpty && enclosure.IsUnlocked);
				}
			}
            
			// Runs outside the enclosure check because UpdateUpgradeData does its own check on the
			// target.
			UpdateUpgradeData();
		}

        private void UpdateUpgradeData()
        {
            if (MinigameRuntimeManager.Current)
            {
                if ((MinigameRuntimeManager.Current.Target is EnclosureController enclosure))
                {
                    var record = enclosure.BuildingController.Building.Record;
                    // Asks for the state one level above the current one; at level 2 it looks up
                    // level 3, and no state there means no indicator.
                    var upgradeState = record.GetUpgradeState(record.GetCurrentLevel() + 1, true);

                    newUpgradeIndicator.SetActive(upgradeState && Player.LocalPlayer.Instance.CanAfford(upgradeState.Costs));
                }
            }
        }

        /// <summary>
        /// Turns on the highlight of each enclosure drag target whose DragTarget equals the dragged
        /// item's; HandleDragEnd turns the same set off. Every item wired to these handlers is a
        /// UIMinigameEnclosureDragDropItem, which the cast relies on.
        /// </summary>
        private void HandleDragStart(UGUIDragDropItem dragItem, PointerEventData eventData)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					var dragTargets = enclosure.Enclosure.DragTargets;

					foreach (var dragDrop in dragTargets)
					{		
						if (dragDrop.DragTarget == (dragItem as UIMinigameEnclosureDragDropItem).DragTarget)
						{
							dragDrop.ShowHighlight(true);
						}
					}
				}
			}
		}

		private void HandleDragEnd(UGUIDragDropItem dragItem, PointerEventData eventData)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					var dragTargets = enclosure.Enclosure.DragTargets;

					foreach (var dragDrop in dragTargets)
					{		
						if (dragDrop.DragTarget == (dragItem as UIMinigameEnclosureDragDropItem).DragTarget)
						{
							dragDrop.ShowHighlight(false);
						}
					}
				}
			}
		}

		private void HandleDragDropItemTrigger(GameObject go, bool success = true)
		{			
			// Places the feedback at the current pointer or touch position, converted into a world
			// point on this menu's rect and parented to the menu.
			var localPosition = cachedRectTransform.ScreenPointToWorldPoint(InputHelper.GetInputScreenPosition());

			// Success and failure each have an optional effect and an optional sound; a missing
			// one is skipped and the other still plays.
			if (success)
			{
				if (dropItemFX)
				{
					dropItemFXInstances.Add(GameObjectPool.Instantiate(dropItemFX, cachedTransform, localPosition));
				}
					
				if (dropItemSFX)
				{
					AudioManager.Play(dropItemSFX);
				}
			}
			else
			{
				if (dropItemFailFX)
				{
					dropItemFXInstances.Add(GameObjectPool.Instantiate(dropItemFailFX, cachedTransform, localPosition));
				}
					
				if (dropItemFailSFX)
				{
					AudioManager.Play(dropItemFailSFX);
				}
			}
		}

		private void HandleBackButtonClickEvent(GameObject go)
		{
			// Cancels the running minigame; ignored while an item is being dragged so a drag
			// cannot close the menu.
			if (MinigameRuntimeManager.Current && UGUIDragDropItem.IsAnyDrag == false)
			{
				MinigameRuntimeManager.Current.CancelMinigame();
			}
		}
        
		private void HandleTreatButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					var numberOfItems = Player.LocalPlayer.Instance.GetNumberOfItems(enclosure.Record.Settings.TreatItem);

					// With at least one treat the controller gets GiveTreat; with none, the shop
					// opens on the treat item and failure feedback plays instead.
					if (numberOfItems > 0)
					{
						MinigameRuntimeManager.Current.Controller.SetTrigger("GiveTreat");
						
						HandleDragDropItemTrigger(button);
					}
					else
					{
						UIShopDialog.Instance.Show(enclosure.Record.Settings.TreatItem);
						
						HandleDragDropItemTrigger(button, false);
					}
				}
			}
		}
		
		private void HandleFoodButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					var numberOfItems = Player.LocalPlayer.Instance.GetNumberOfItems(enclosure.Record.Settings.FoodItem);

					if (numberOfItems > 0)
					{
						// The GiveFood trigger is sent whenever the player has food, but success
						// feedback plays only if the bowl was empty; with no food the shop opens
						// instead.
						HandleDragDropItemTrigger(button, enclosure.FoodBowlState == BowlState.Empty);
						
						MinigameRuntimeManager.Current.Controller.SetTrigger("GiveFood");
					}
					else
					{
						UIShopDialog.Instance.Show(enclosure.Record.Settings.FoodItem);
						
						HandleDragDropItemTrigger(button, false);
					}
				}
			}
		}

		private void HandleWaterButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					// No item count is checked for water; the trigger is always sent, and feedback
					// succeeds only when the water bowl is empty.
					HandleDragDropItemTrigger(button, enclosure.WaterBowlState == BowlState.Empty);
					
					MinigameRuntimeManager.Current.Controller.SetTrigger("GiveWater");
				}
			}
		}

		private void HandleCleanButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					// Cleaning always sends the trigger and plays success feedback, whatever the
					// dirty state.
					MinigameRuntimeManager.Current.Controller.SetTrigger("Clean");
					
					HandleDragDropItemTrigger(button);
				}
			}
		}
		
		private void HandleCustomMinigameButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					var instance = enclosure.FindFirst(c => true);
					
					if (instance && instance.AnimalRecord.Settings.CustomMinigame)
					{
						// The CustomMinigame object is set before the trigger fires, so the state
						// entered by StartCustomMinigame can read it.
						MinigameRuntimeManager.Current.Controller.SetObject("CustomMinigame", instance.AnimalRecord.Settings.CustomMinigame);
						MinigameRuntimeManager.Current.Controller.SetTrigger("StartCustomMinigame");
						
						HandleDragDropItemTrigger(button);
					}
				}
			}
		}
		
		private void HandleStartPetEvent(GameObject animal)
		{
			if (MinigameRuntimeManager.Current)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosure)
				{
					// Flags the enclosure record for petting, then passes the animal record of the
					// agent that owns the dropped object through the Animal parameter when the
					// controller defines it.
					enclosure.Record.PetAnimal = true;

					var parameter = MinigameRuntimeManager.Current.Controller.GetParameter("Animal");
		
					if (parameter)
					{
						parameter.InstanceValue = animal.GetComponentInParent<AbstractAnimalAgent>().Record;
					}
					
					MinigameRuntimeManager.Current.Controller.SetTrigger("StartPet");
					
					HandleDragDropItemTrigger(animal);
				}
			}
		}

		private void HandleUpgradeButtonClickEvent(GameObject button)
		{
			if (MinigameRuntimeManager.Current && UGUIDragDropItem.IsAnyDrag == false)
			{
				if (MinigameRuntimeManager.Current.Target is EnclosureController enclosureController)
				{
					// Opens the upgrade dialog for the building record that owns this enclosure.
					UIUpgradeDialog.Instance.Show(enclosureController.BuildingController.Record);
				}
			}
		}
        
		private void HandleItemAddedEvent(ItemRecord itemRecord)
		{
			// Any inventory change reruns UpdateData so the food and treat counts stay current.
			UpdateData();
		}

		private void HandleItemRemovedEvent(ItemRecord itemRecord)
		{
			UpdateData();
		}

		private void HandlePlayerGiveFoodEvent(PlayerGiveFoodEvent @event)
		{
			UpdateData();
		}

		private void HandlePlayerGiveTreatEvent(PlayerGiveTreatEvent @event)
		{
			UpdateData();
		}
		
		private void HandlePlayerGiveWaterEvent(PlayerGiveWaterEvent @event)
		{
			UpdateData();
		}
		
		private void HandlePlayerCleanEnclosureEvent(PlayerCleanEnclosureEvent @event)
		{
			UpdateData();
		}
		
		private void HandleSatisfactionChangedEvent(SatisfactionChangedEvent @event)
		{
			// Satisfaction changes refresh the icon and the effect shown at average satisfaction
			// 4.
			UpdateData();
		}
		
        private void HandleBuildingUpgradeEvent(BuildingUpgradeEvent @event)
        {
            // An upgrade changes the level text and the next-level state, so the whole menu is
            // rebuilt.
            UpdateData();
        }

        protected override void HandlePlayerRecordEvent(Events.Player.PlayerRecordEvent @event)
        {
            base.HandlePlayerRecordEvent(@event);

            // Credits updated
            if (@event.Player == Player.LocalPlayer.Instance)
            {
                // Type is a flag set, so the masked check matches any change that includes
                // Credits; only the upgrade indicator is refreshed, since affordability is what
                // credits affect here.
                if ((@event.Type & Events.Player.PlayerRecordEvent.RecordChangeType.Credits) ==
                    Events.Player.PlayerRecordEvent.RecordChangeType.Credits)
                {
                    UpdateUpgradeData();
                }
            }
        }
    }
}
