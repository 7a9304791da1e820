namespace PetHotel.Host
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using elbeRo.Database;
	using elbeRo.UI.Menu;
	using PetHotel.Camera;
	using PetHotel.GameLogic;
	using PetHotel.GameLogic.Items;
	using PetHotel.GameLogic.Quests;
	using PetHotel.GameLogic.World;
	using PetHotel.GameLogic.World.Buildings;
	using PetHotel.Input;
	using PetHotel.Platform;
	using PetHotel.Platform.Ads;
	using PetHotel.Platform.PushNotifications;
	using PetHotel.UI;
	using PetHotel.UI.Dialogs;
	using PetHotel.UI.Menus.HUD;
	using PetHotel.UI.Menus.MainMenu;
	using PetHotel.UI.Menus.MinigameEnclosure;
	using PetHotel.UI.Shared;
	using UnityEngine;
	using UnityEngine.UI;
	using Object = UnityEngine.Object;

	/// <summary>
	/// Builds the game's scene in code, the way Unity would load it: the camera, the event system, the managers,
	/// the world (one building per building asset with its enclosures, bowls, toys and spawnpoints) and the canvas
	/// (the menus and dialogs under the MenuManager, the shutter above them). Each root is built inactive and
	/// activated once its serialized fields are set, so every Awake sees a complete scene.
	/// </summary>
	public static class SceneBuilder
	{
		#region Fields

		/// <summary>Spawnpoints per enclosure: a mission brings at most three animals (MissionSettings.numAnimals).</summary>
		public const int EnclosureSpawnpoints = 3;

		/// <summary>Stars of the mission finish dialog: one per satisfaction level.</summary>
		public const int SatisfactionLevels = 4;

		/// <summary>Rows of the quests dialog when the quest database is missing.</summary>
		private const int DefaultQuestSlots = 3;

		#endregion

		#region Public methods

		/// <summary>Builds the scene and activates it (Awake and OnEnable run; Start runs with the first frame).</summary>
		/// <returns>The root objects of the scene.</returns>
		public static GameObject[] Build()
		{
			string resources = Path.Combine(Application.dataPath, "Resources");
			if (!Directory.Exists(resources))
			{
				Debug.LogError("host: no game data: " + resources + " is missing");
			}

			// Stands for the prefab assets of the scene: inactive, so its objects only serve as templates.
			GameObject prefabs = SceneObjects.CreateRoot("Prefabs", false);
			GameObject[] roots =
			{
				BuildCamera(),
				BuildEventSystem(),
				BuildManagers(),
				BuildWorld(prefabs.transform),
				BuildCanvas()
			};

			foreach (GameObject root in roots)
			{
				root.SetActive(true);
			}

			return roots;
		}

		#endregion

		#region Roots

		/// <summary>The camera of the hotel view, looking down on the world.</summary>
		/// <returns>The root.</returns>
		private static GameObject BuildCamera()
		{
			GameObject camera = SceneObjects.CreateRoot("MainCamera", false);
			camera.transform.position = new Vector3(20f, 30f, -30f);
			camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
			camera.AddComponent<UnityEngine.Camera>();
			camera.AddComponent<CameraController>();
			return camera;
		}

		/// <summary>The event system with the game's input module and its drag threshold.</summary>
		/// <returns>The root.</returns>
		private static GameObject BuildEventSystem()
		{
			GameObject root = SceneObjects.CreateRoot("EventSystem", false);
			UnityEngine.EventSystems.EventSystem eventSystem = root.AddComponent<UnityEngine.EventSystems.EventSystem>();
			root.AddComponent<CustomInputModule>();
			SceneObjects.Set(root.AddComponent<EventSystemDragTreshold>(), "eventSystem", eventSystem);
			return root;
		}

		/// <summary>The scene singletons of the platform: quality detection, push notifications, ads.</summary>
		/// <returns>The root.</returns>
		private static GameObject BuildManagers()
		{
			GameObject root = SceneObjects.CreateRoot("Managers", false);
			root.AddComponent<QualityDetection>();
			root.AddComponent<PushNotificationManager>();
			root.AddComponent<SupersonicManager>();
			return root;
		}

		/// <summary>The world: its bounds, one building per building asset, the bathroom and the collectibles.</summary>
		/// <param name="prefabs">Where templates are kept.</param>
		/// <returns>The root.</returns>
		private static GameObject BuildWorld(Transform prefabs)
		{
			GameObject world = SceneObjects.CreateRoot("World", false);
			SceneObjects.Set(world.AddComponent<WorldBounds>(), "bounds", new Rect(-20f, -20f, 120f, 60f));

			// A bowl's look comes from its model, whose animator plays the bowl states.
			GameObject bowlModel = SceneObjects.Create("BowlModel", prefabs, false);
			bowlModel.AddComponent<Animator>();

			// What lights up on a drag target while a matching tool is dragged.
			GameObject highlight = SceneObjects.Create("HighlightFX", prefabs, false);

			AbstractDatabase<BuildingSettings> buildings;
			if (!Data.TryGetDatabase(out buildings) || !buildings)
			{
				Debug.LogError("host: missing asset: the building database (Resources/Databases, a BuildingDatabase); the world has no buildings");
			}
			else
			{
				for (int i = 0; i < buildings.GetAssetCount(); i++)
				{
					BuildingSettings settings = buildings.GetAssetAt(i);
					if (!settings)
					{
						Debug.LogError("host: missing asset: building " + i + " of the building database");
						continue;
					}

					BuildBuilding(world.transform, settings, new Vector3(i * 40f, 0f, 0f), bowlModel, highlight);
				}
			}

			Bathroom bathroom = SceneObjects.Create<Bathroom>("Bathroom", world.transform);
			bathroom.transform.position = new Vector3(-10f, 0f, 10f);
			SceneObjects.Set(bathroom, "spawnpoint", NewSpawnpoint("World/Bathroom", bathroom.transform.position));

			// One spawnpoint per collectible the player may hold at once.
			CollectiblesManager collectibles = SceneObjects.Create<CollectiblesManager>("Collectibles", world.transform);
			Spawnpoint[] spawnpoints = new Spawnpoint[GameSettings.MaxCollectiblesSpawn];
			for (int i = 0; i < spawnpoints.Length; i++)
			{
				spawnpoints[i] = NewSpawnpoint("World/Collectibles/" + (i + 1), new Vector3(i * 10f, 0f, -8f));
			}

			SceneObjects.Set(collectibles, "spawnpoints", spawnpoints);
			return world;
		}

		/// <summary>
		/// The canvas: the collect and satisfaction message templates, the menus and dialogs under the MenuManager,
		/// and the shutter drawn above them.
		/// </summary>
		/// <returns>The root.</returns>
		private static GameObject BuildCanvas()
		{
			GameObject canvas = SceneObjects.CreateRoot("Canvas", true);
			canvas.AddComponent<Canvas>();
			Setup(canvas.AddComponent<UICanvas>());

			MenuManager manager = SceneObjects.Create<MenuManager>("MenuManager", canvas.transform);
			AddMenu<UIMainMenu>(manager.transform, "MainMenu", true);
			AddMenu<UIHUDMenu>(manager.transform, "HUD", false);
			AddMenu<UIMinigameEnclosure>(manager.transform, "MinigameEnclosure", false);
			AddMenu<UIMinigameShower>(manager.transform, "MinigameShower", false);

			// Every dialog of the game; each is placed active and hides itself in OnAwake.
			Type[] dialogs = typeof(UIMainMenu).Assembly.GetTypes().Where(IsDialog).OrderBy(t => t.Name).ToArray();
			foreach (Type type in dialogs)
			{
				GameObject dialog = SceneObjects.Create(type.Name.StartsWith("UI", StringComparison.Ordinal) ? type.Name.Substring(2) : type.Name, manager.transform, true);
				dialog.AddComponent<CanvasGroup>();
				Setup(dialog.AddComponent(type));
			}

			// Last under the canvas, so it draws above the menus and dialogs; it hides itself in OnAwake.
			GameObject shutter = SceneObjects.Create("ShutterMask", canvas.transform, true);
			shutter.AddComponent<CanvasGroup>();
			Setup(shutter.AddComponent<UIShutterMask>());
			return canvas;
		}

		#endregion

		#region World

		/// <summary>One building: its component with the settings, a collider for taps, and its enclosures.</summary>
		/// <param name="world">The world.</param>
		/// <param name="settings">The building asset.</param>
		/// <param name="position">Where it stands.</param>
		/// <param name="bowlModel">The bowls' model template.</param>
		/// <param name="highlight">The drag targets' highlight template.</param>
		private static void BuildBuilding(Transform world, BuildingSettings settings, Vector3 position, GameObject bowlModel, GameObject highlight)
		{
			Building building = SceneObjects.Create<Building>(NameOf(settings, "Building"), world);
			building.transform.position = position;
			building.gameObject.AddComponent<Collider>();
			SceneObjects.Set(building, "settings", settings);

			List<EnclosureSettings> enclosures = SceneObjects.Get<List<EnclosureSettings>>(settings, "enclosures");
			for (int e = 0; e < enclosures.Count; e++)
			{
				if (!enclosures[e])
				{
					Debug.LogError("host: missing asset: enclosure " + e + " of building " + settings.name);
					continue;
				}

				Enclosure enclosure = SceneObjects.Create<Enclosure>(NameOf(enclosures[e], "Enclosure" + (e + 1)), building.transform);
				enclosure.transform.localPosition = new Vector3(e * 15f, 0f, 0f);
				enclosure.gameObject.AddComponent<Collider>();
				SceneObjects.Set(enclosure, "settings", enclosures[e]);
				SceneObjects.Set(enclosure, "highlightFX", highlight);

				string path = "World/" + building.name + "/" + enclosure.name;
				Spawnpoint[] spawnpoints = new Spawnpoint[EnclosureSpawnpoints];
				for (int s = 0; s < spawnpoints.Length; s++)
				{
					spawnpoints[s] = NewSpawnpoint(path + "/" + (s + 1), enclosure.transform.position + new Vector3(s * 3f - 3f, 0f, 2f));
				}

				SceneObjects.Set(enclosure, "spawnpoints", spawnpoints);
				AddBowl(enclosure.transform, "foodBowl", DragTargetType.Food, new Vector3(-4f, 0f, -3f), bowlModel, highlight);
				AddBowl(enclosure.transform, "waterBowl", DragTargetType.Water, new Vector3(4f, 0f, -3f), bowlModel, highlight);

				List<InteractableObjectSettings> objects = SceneObjects.Get<List<InteractableObjectSettings>>(enclosures[e], "interactableObjects");
				for (int o = 0; o < objects.Count; o++)
				{
					if (!objects[o])
					{
						Debug.LogError("host: missing asset: interactable object " + o + " of enclosure " + enclosures[e].name);
						continue;
					}

					InteractableObject interactable = SceneObjects.Create<InteractableObject>(NameOf(objects[o], "Object" + (o + 1)), enclosure.transform);
					interactable.transform.localPosition = new Vector3(o * 2f - 1f, 0f, 4f);
					interactable.gameObject.AddComponent<Collider>();
					SceneObjects.Set(interactable, "settings", objects[o]);
				}
			}
		}

		/// <summary>A food or water bowl of an enclosure.</summary>
		/// <param name="enclosure">The enclosure.</param>
		/// <param name="name">The name.</param>
		/// <param name="target">What is dropped into it.</param>
		/// <param name="localPosition">Where it stands in the enclosure.</param>
		/// <param name="model">The model template.</param>
		/// <param name="highlight">The highlight template.</param>
		private static void AddBowl(Transform enclosure, string name, DragTargetType target, Vector3 localPosition, GameObject model, GameObject highlight)
		{
			Bowl bowl = SceneObjects.Create<Bowl>(name, enclosure);
			bowl.transform.localPosition = localPosition;
			SceneObjects.Set(bowl, "dragTarget", target);
			SceneObjects.Set(bowl, "model", model);
			SceneObjects.Set(bowl, "highlightFX", highlight);

			// The states of the model's animator and the triggers that lead to them.
			SceneObjects.Set(bowl, "emptyState", "Empty");
			SceneObjects.Set(bowl, "halfFilledState", "HalfFilled");
			SceneObjects.Set(bowl, "filledState", "Filled");
			SceneObjects.Set(bowl, "emptyTrigger", "Empty");
			SceneObjects.Set(bowl, "halfFilledTrigger", "HalfFilled");
			SceneObjects.Set(bowl, "filledTrigger", "Filled");
		}

		/// <summary>A spawnpoint whose GUID is the same on every run, so that saved animals and collectibles find it again.</summary>
		/// <param name="key">Its place in the scene.</param>
		/// <param name="position">Its position.</param>
		/// <returns>The spawnpoint.</returns>
		private static Spawnpoint NewSpawnpoint(string key, Vector3 position)
		{
			Spawnpoint spawnpoint = new Spawnpoint();
			SceneObjects.Set(spawnpoint, "guid", SceneObjects.StableGuid(key));
			spawnpoint.position = position;
			return spawnpoint;
		}

		/// <summary>The asset's name as an object name (no spaces, so that paths can be typed), or a fallback.</summary>
		/// <param name="asset">The asset.</param>
		/// <param name="fallback">The name if the asset has none.</param>
		/// <returns>The name.</returns>
		private static string NameOf(Object asset, string fallback)
		{
			return string.IsNullOrEmpty(asset.name) ? fallback : asset.name.Replace(' ', '_').Replace('/', '_');
		}

		#endregion

		#region UI

		/// <summary>A menu under the MenuManager, named as the code asks for it.</summary>
		/// <typeparam name="T">The menu type.</typeparam>
		/// <param name="manager">The MenuManager.</param>
		/// <param name="name">The name passed to MenuManager.ActivateMenu.</param>
		/// <param name="active">Whether the scene shows it at start.</param>
		private static void AddMenu<T>(Transform manager, string name, bool active) where T : Component
		{
			GameObject menu = SceneObjects.Create(name, manager, true);
			menu.AddComponent<CanvasGroup>();
			Setup(menu.AddComponent<T>());
			menu.SetActive(active);
		}

		/// <summary>
		/// Sets what the scene sets on a UI component beyond plain child objects: the templates whose components
		/// the code looks up, row and star counts, drag item kinds; then fills the remaining references.
		/// </summary>
		/// <param name="component">The component.</param>
		private static void Setup(Component component)
		{
			Transform t = component.transform;
			switch (component)
			{
				case UICanvas _:
					Template<UIItemCollectMessage>(component, "collectMessagePrefab");
					// Kept hidden like the collect message template; each copy is switched on when shown.
					GameObject satisfaction = Template<UISatisfactionMessage>(component, "satisfactionPrefab").gameObject;
					satisfaction.AddComponent<CanvasGroup>();
					satisfaction.SetActive(false);
					break;
				case UIHUDMenu _:
					// The spin timer's text sits in its clock, which shows only while the spin is not due.
					GameObject clock = SceneObjects.Create("clock", t, true);
					SceneObjects.Set(component, "clock", clock);
					SceneObjects.Add(component, "dailySpinTimerText", clock.transform);
					break;
				case UIMinigameEnclosure _:
					DragItem(component, "foodDragDrop", DragTargetType.Food, t);
					DragItem(component, "waterDragDrop", DragTargetType.Water, t);
					DragItem(component, "cleanDragDrop", DragTargetType.Clean, t);
					DragItem(component, "treatDragDrop", DragTargetType.Treat, t);
					// The custom minigame's item sits in its button, which the menu shows only for animals that have one.
					GameObject customButton = SceneObjects.Create("customMinigameButton", t, true);
					customButton.AddComponent<Image>();
					SceneObjects.Set(component, "customMinigameButton", customButton);
					DragItem(component, "customMinigameDragDrop", DragTargetType.CustomMinigame, customButton.transform);
					DragItem(component, "petDragDrop", DragTargetType.Pet, t);
					break;
				case UIIAPShopDialog _:
					Template<UIIAPShopItem>(component, "itemPrefab");
					Template<UIIAPShopItem>(component, "bundleItemPrefab");
					break;
				case UIUpgradeDialog _:
					Template<UIUpgradeItem>(component, "upgradeItemPrefab");
					// The rows scroll: the layout sits in a scroll view.
					SceneObjects.Add(component, "layoutGroup", SceneObjects.Create<ScrollRect>("scrollView", t).transform);
					break;
				case UIUpgradeItem _:
					Template<UIUpgradeRewardItem>(component, "rewardItemPrefab");
					break;
				case UIMessageBoxDialog _:
					// A button shows its label in a Text below it.
					GameObject button = SceneObjects.Create("buttonPrefab", t, true);
					button.AddComponent<Image>();
					SceneObjects.Create<Text>("label", button.transform);
					SceneObjects.Set(component, "buttonPrefab", button);
					break;
				case UIMissionFinishDialog _:
					// One star per satisfaction level, faded in through its CanvasGroup.
					GameObject[] stars = new GameObject[SatisfactionLevels];
					for (int i = 0; i < stars.Length; i++)
					{
						stars[i] = SceneObjects.Create<CanvasGroup>("satisfactionIcon" + (i + 1), t).gameObject;
					}

					SceneObjects.Set(component, "satisfactionIcons", stars);
					break;
				case UIDailySpinDialog _:
					// The wheel: three coin prizes and one food or treat prize.
					SceneObjects.Set(component, "rewards", new[]
					{
						SpinReward(3, "Items/Coin", 2f, "Items/Coins25", 1f, "Items/Coins50", 1f),
						SpinReward(1, "Items/DogFood", 2f, "Items/DogTreat", 1f, "Items/CatFood", 1f, "Items/CatTreat", 1f)
					});
					break;
				case UIQuestsDialog _:
					// One row per quest slot of the quest database.
					AbstractDatabase<QuestSettings> quests;
					int slots = Data.TryGetDatabase(out quests) && quests is QuestDatabase ? ((QuestDatabase)quests).ActiveQuests : DefaultQuestSlots;
					UIQuestsDialogItem[] rows = new UIQuestsDialogItem[slots];
					for (int i = 0; i < rows.Length; i++)
					{
						rows[i] = SceneObjects.Create<UIQuestsDialogItem>("quest" + (i + 1), t);
						Setup(rows[i]);
					}

					SceneObjects.Set(component, "items", rows);
					break;
			}

			SceneObjects.Fill(component);
		}

		/// <summary>A template child (a "prefab" of the scene) carrying the component the code looks up on its copies.</summary>
		/// <typeparam name="T">The component.</typeparam>
		/// <param name="owner">The component holding the template field.</param>
		/// <param name="field">The field (GameObject).</param>
		/// <returns>The template's component.</returns>
		private static T Template<T>(Component owner, string field) where T : Component
		{
			T template = SceneObjects.Create<T>(field, owner.transform);
			SceneObjects.Set(owner, field, template.gameObject);
			Setup(template);
			return template;
		}

		/// <summary>A drag item of the enclosure menu and what it is dropped on.</summary>
		/// <param name="menu">The menu.</param>
		/// <param name="field">The field.</param>
		/// <param name="target">The drag target kind.</param>
		/// <param name="parent">Where the item sits.</param>
		private static void DragItem(Component menu, string field, DragTargetType target, Transform parent)
		{
			UIMinigameEnclosureDragDropItem item = SceneObjects.Create<UIMinigameEnclosureDragDropItem>(field, parent);
			SceneObjects.Set(item, "dragTarget", target);
			SceneObjects.Set(menu, field, item);
			Setup(item);
		}

		/// <summary>One reward setup of the daily spin: how many prizes it puts on the wheel and the items they are drawn from.</summary>
		/// <param name="count">The number of prizes.</param>
		/// <param name="items">Pairs of item asset path and weight.</param>
		/// <returns>The setup.</returns>
		private static UIDailySpinDialog.RewardSetup SpinReward(int count, params object[] items)
		{
			UIDailySpinDialog.RewardSetup setup = new UIDailySpinDialog.RewardSetup { count = count };
			for (int i = 0; i + 1 < items.Length; i += 2)
			{
				ItemSettings item = Resources.Load<ItemSettings>((string)items[i]);
				if (!item)
				{
					Debug.LogError("host: missing asset: " + items[i] + " (a daily spin prize)");
					continue;
				}

				WeightedRandomItemSettings entry = new WeightedRandomItemSettings();
				SceneObjects.Set(entry, "itemSettings", item);
				SceneObjects.Set(entry, "weight", (float)items[i + 1]);
				setup.collectibles.Add(entry);
			}

			return setup;
		}

		/// <summary>Whether a type is one of the game's dialogs (a concrete AbstractDialog).</summary>
		/// <param name="type">The type.</param>
		/// <returns>True if so.</returns>
		private static bool IsDialog(Type type)
		{
			for (Type t = type.BaseType; t != null && !type.IsAbstract; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(AbstractDialog<>))
				{
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
