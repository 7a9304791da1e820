/*
 * Acts as the player on this device, layered over AbstractPlayer. Most overrides call the base
 * first and, only when it reports success, persist the whole PlayerRecord to PlayerPrefs and
 * report quest progress, track achievements or send events. Initialize, InitializeWorld and
 * Shutdown bring the world managers up and down around one record. Load connects them by shutting
 * down and reinitializing from the stored record. Mission accept and finish go through dialogs
 * before reaching the base logic. End and start of day are chained through the day-cycle dialog
 * and an interstitial step.
 */
using System;
using UnityEngine;
using elbeRo;
using elbeRo.Serialization;
using PetHotel.Events.Player;
using PetHotel.Events.Quests;
using PetHotel.Camera;
using PetHotel.GameLogic.Agent;
using PetHotel.GameLogic.Animals;
using PetHotel.GameLogic.Items;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Minigames.Statemachine;
using PetHotel.GameLogic.Missions;
using PetHotel.GameLogic.Quests;
using PetHotel.GameLogic.Quests.Goals;
using PetHotel.GameLogic.Quests.Records;
using PetHotel.GameLogic.Tutorial;
using PetHotel.GameLogic.World;
using PetHotel.GameLogic.World.Buildings;
using PetHotel.GameLogic.World.Buildings.Statemachine;
using PetHotel.Platform;
using PetHotel.Platform.Social.Achievements;
using PetHotel.Platform.Ads;
using PetHotel.UI.Dialogs;

namespace PetHotel.GameLogic.Player
{
    /// <summary>
    /// Sealed singleton reached through Instance; the whole game shares the one record it holds.
    /// </summary>
    public sealed class LocalPlayer : AbstractPlayer, ISingleton
    {
        /// <summary>
        /// Raised inside Shutdown after every manager has been shut down and before
        /// PlayerShutdownEvent is sent.
        /// </summary>
        public static event Action OnShutdown;
        public static event Action OnInitialized;

        /// <summary>
        /// Both item events fire only when the base call returned true, and they fire before the
        /// record is saved.
        /// </summary>
        public static event Action<ItemRecord> OnItemRemoved;
        public static event Action<ItemRecord> OnItemAdded;

        private static LocalPlayer instance;
        /// <summary>
        /// Creates the instance on first read; later reads return the same object.
        /// </summary>
        public static LocalPlayer Instance
        {
            get
            {
                if (instance == null)
                    instance = new LocalPlayer();

                return instance;
            }
        }

        /// <summary>
        /// Set true at the end of Initialize and false early in Shutdown, so each of those runs its
        /// body at most once per cycle.
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Publicly settable. When true, EndDayInternal skips the interstitial. StartDayInternal
        /// clears it.
        /// </summary>
        public bool WatchedRewardedVideo { get; set; }
        /// <summary>
        /// Set in the interstitial callback, and makes StartDayInternal wait 0 seconds instead of
        /// 2. It is cleared right after that delay is scheduled.
        /// </summary>
        public bool WatchedOrWaitedForInterstitial { get; set; }

        /// <summary>
        /// Keeps record.Clone() rather than the argument itself. A call made while already
        /// initialized ignores its argument and returns the current Record, so reloading needs
        /// Shutdown first, as Load does.
        /// </summary>
        public PlayerRecord Initialize(PlayerRecord record)
        {
            if(IsInitialized == false)
            {
                Record = record.Clone();
                // The back-reference is set before InitializeWorld, because each manager receives
                // this player.
                Record.Player = this;

                InitializeWorld();

                // From here on, every minigame start or stop saves the record.
                MinigameRuntimeManager.OnMinigameStarted += OnMinigameChanged;
                MinigameRuntimeManager.OnMinigameStopped += OnMinigameChanged;

                IsInitialized = true;

                // Sent last, so listeners already see IsInitialized as true.
                EventSystem.Instance.SendEvent<PlayerInitializedEvent>((e) => { e.Player = this; });
            }

            return Record;
        }

        private void OnMinigameChanged(MinigameRuntime runtime)
        {
            Save();
        }

        /// <summary>
        /// Passes this player to each manager in a fixed order. It is public, but Initialize is the
        /// call shown that runs it.
        /// </summary>
        public void InitializeWorld()
        {
            BuildingManager.Initialize(this);
            AnimalManager.Initialize(this);
            MissionManager.Initialize(this);
            CollectiblesManager.Initialize(this);
            TutorialManager.Initialize(this);
            CameraController.Initialize(this);
            QuestManager.Initialize(this);
        }

        public void Shutdown()
        {
            if(IsInitialized)
            {
                // Unsubscribing before StopAllMinigames means any stop events raised while
                // shutting down no longer reach OnMinigameChanged, so they do not save.
                MinigameRuntimeManager.OnMinigameStarted -= OnMinigameChanged;
                MinigameRuntimeManager.OnMinigameStopped -= OnMinigameChanged;

                IsInitialized = false;

                MissionManager.Shutdown();
                AnimalManager.Shutdown();
                BuildingManager.Shutdown();
                MinigameRuntimeManager.StopAllMinigames();
                CollectiblesManager.Shutdown();
                TutorialManager.Shutdown();
                QuestManager.Shutdown();

                if(OnShutdown != null)
                    OnShutdown();

                EventSystem.Instance.SendEvent<PlayerShutdownEvent>((e) => { e.Player = this; });
            }
        }

        /// <summary>
        /// Returns true as soon as the dialog is shown; the real outcome arrives through callback.
        /// On accept, tracking logs the type of animal 0 and the base call runs. On decline, the
        /// mission is denied and callback gets Denied, if callback is not null.
        /// </summary>
        public override bool TryAcceptMission(MissionRecord missionRecord, Action<MissionAcceptResult> callback)
        {
            UIMissionStartDialog.Instance.Show(missionRecord, (accepted) =>
            {
                if(accepted == true)
                {
                    Tracking.LogMissionStart(missionRecord.GetAnimal(0).Settings.Type);
                    base.TryAcceptMission(missionRecord, callback);
                }
                else
                {
                    DenyMission(missionRecord);

                    if(callback != null)
                        callback(MissionAcceptResult.Denied);
                }
            });

            return true;
        }

        public override void TryFinishMission(MissionRecord missionRecord, Action<MissionFinishError> callback)
        {
            // The dialog's only continuation calls the base, so finishing always waits for the
            // dialog to close.
            UIMissionFinishDialog.Instance.Show(missionRecord, () => 
            {
                base.TryFinishMission(missionRecord, callback);
            });
        }

        /// <summary>
        /// Reports the mission's reward value as PlayerGoal progress with the MissionReward
        /// trigger. Nothing is saved here.
        /// </summary>
        public override void AddMissionReward(MissionRecord missionRecord)
        {
            base.AddMissionReward(missionRecord);

            QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(missionRecord.GetReward()).AddParameter("player", Instance).AddParameter("trigger", PlayerGoal.TriggerType.MissionReward));
        }

        /// <summary>
        /// On success, spawns each animal of the mission at a random free spawnpoint of the
        /// enclosure's controller. It saves even when the enclosure or controller is missing and
        /// nothing was spawned.
        /// </summary>
        public override MissionAcceptResult AcceptMission(MissionRecord missionRecord)
        {
            MissionAcceptResult result = base.AcceptMission(missionRecord);

            if(result == MissionAcceptResult.Success)
            {
                if(missionRecord.Enclosure && missionRecord.Enclosure.Controller)
                {
                    missionRecord.ForEachAnimal((animalRecord) =>
                    {
                        Spawnpoint spawnpoint = missionRecord.Enclosure.Controller.GetRandomFreeSpawnpoint();

                        // An animal for which no free spawnpoint is found gets no Spawnpoint and
                        // is not spawned, but it stays in the mission.
                        if(spawnpoint)
                        {
                            animalRecord.Spawnpoint = spawnpoint;

                            AnimalController animalController = AnimalManager.SpawnAnimal(missionRecord.Enclosure.Controller, animalRecord, spawnpoint);
                        }
                    });
                }

                Save();
            }

            return result;
        }

        /// <summary>
        /// On success, destroys every animal controller still in the scene and then saves. Animals
        /// whose Controller is null are skipped.
        /// </summary>
        public override MissionFinishError FinishMission(MissionRecord missionRecord)
        {
            MissionFinishError result = base.FinishMission(missionRecord);

            if(result == MissionFinishError.None)
            {
                missionRecord.ForEachAnimal((animalRecord) =>
                {
                    if(animalRecord.Controller != null)
                    {
                        AnimalManager.DestroyAnimal(animalRecord.Controller as AnimalController);
                    }
                });

                Save();
            }

            return result;
        }

        /// <summary>
        /// Base returns nothing, so progress is reported and the record saved on every call,
        /// including for zero credits.
        /// </summary>
        public override void AddCredits(int credits)
        {
            base.AddCredits(credits);

            QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(credits).AddParameter("player", Instance).AddParameter("trigger", PlayerGoal.TriggerType.AddCredits));

            Save();
        }

        /// <summary>
        /// Quest progress and saving happen only when the base accepted the removal. On false,
        /// nothing further happens.
        /// </summary>
        public override bool RemoveCredits(int credits)
        {
            bool result = base.RemoveCredits(credits);

            if(result == true)
            {
                QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(credits).AddParameter("player", Instance).AddParameter("trigger", PlayerGoal.TriggerType.RemoveCredits));

                Save();
            }

            return result;
        }

        public override bool AddItem(ItemRecord itemRecord)
        {
            bool result = base.AddItem(itemRecord);

            if(result == true)
            {
                if(OnItemAdded != null)
                    OnItemAdded(itemRecord);

                Save();
            }

            return result;
        }

        public override bool RemoveItem(ItemRecord itemRecord)
        {
            bool result = base.RemoveItem(itemRecord);

            if(result == true)
            {
                if(OnItemRemoved != null)
                    OnItemRemoved(itemRecord);

                Save();
            }

            return result;
        }

        /// <summary>
        /// Collectible add and remove only save on success; they raise no events and report no
        /// progress.
        /// </summary>
        public override bool AddCollectible(CollectibleRecord collectibleRecord)
        {
            bool result = base.AddCollectible(collectibleRecord);

            if(result == true)
                Save();

            return result;
        }

        public override bool RemoveCollectible(CollectibleRecord collectibleRecord)
        {
            bool result = base.RemoveCollectible(collectibleRecord);

            if(result == true)
                Save();

            return result;
        }

        /// <summary>
        /// On success, the order is achievement, then quest progress carrying the record, then
        /// removing the collectible from CollectiblesManager, then saving.
        /// </summary>
        public override bool Collect(CollectibleRecord collectibleRecord)
        {
            bool result = base.Collect(collectibleRecord);

            if(result == true)
            {
                AchievementsManager.TrackAchievement("Collect", 1);
                QuestManager.ReportQuestProgress(QuestProgress.Create<CollectibleGoal>(1).AddParameter("player", Instance).AddParameter("record", collectibleRecord));

                CollectiblesManager.Instance.RemoveCollectible(collectibleRecord);

                Save();
            }

            return result;
        }

        public void FocusAnimal(AbstractAnimalAgent animal)
        {
            // Clears only the ThreeFingerGesture bit. Nothing here sets it back.
            CameraController.Instance.Flag &= ~CameraStateFlag.ThreeFingerGesture; // do not let the user move the camera by accident
            CameraController.Instance.FocusObject(animal.transform, true);
        }

        /// <summary>
        /// Saves only when the base returns NoError; any other UpgradeError leaves the stored
        /// record as it was.
        /// </summary>
        public override UpgradeError UpgradeBuilding(BuildingRecord record, UpgradeState state)
        {
            UpgradeError error = base.UpgradeBuilding(record, state);

            if(error == UpgradeError.NoError)
                Save();

            return error;
        }

        /// <summary>
        /// Works before initialization by editing the stored record directly: load, unlock, write
        /// back with SaveRecord. That path does not call PlayerPrefsManager.Save. Afterwards, each
        /// value of AnimalType whose bits overlap animalType tracks "Unlock" plus its name. For
        /// example, Hamster|Rat gives two iterations, tracking UnlockHamster and UnlockRat. A
        /// zero-valued member never matches.
        /// </summary>
        public override void UnlockBuildings(AnimalType animalType)
        {
            // lp is the record the rodent check reads: the freshly loaded one when not
            // initialized, otherwise Record.
            PlayerRecord lp = Record;
            if(IsInitialized == false)
            {
                lp = LoadRecord();

                lp.UnlockBuildings(animalType);

                SaveRecord(lp);
            }
            else
            {
                base.UnlockBuildings(animalType);

                Save();
            }

            Array values = Enum.GetValues(typeof(AnimalType));
            for(int i = 0; i < values.Length; i++)
            {
                AnimalType type = (AnimalType)values.GetValue(i);

                if((animalType & type) != 0)
                {
                    switch(type)
                    {
                        case AnimalType.Hamster:
                        case AnimalType.Rat:
                        case AnimalType.Chinchilla:
                            if(lp)
                            {
                                // The check reads UnlockedAnimalTypes after the unlock has been
                                // applied. So unlocking the last missing rodent is what fires
                                // UnlockAllRodents.
                                AnimalType unlockedAnimalTypes = lp.UnlockedAnimalTypes;

                                // All three rodents must be in the updated record's
                                // UnlockedAnimalTypes. If animalType names several rodents, this
                                // is tracked once per matching rodent value.
                                if((unlockedAnimalTypes & AnimalType.Chinchilla) != 0 &&
                                      (unlockedAnimalTypes & AnimalType.Hamster) != 0 &&
                                    (unlockedAnimalTypes & AnimalType.Rat) != 0)
                                {
                                    AchievementsManager.TrackAchievement("UnlockAllRodents", 1);
                                }
                            }
                            break;
                    }

                    AchievementsManager.TrackAchievement("Unlock" + type.ToString(), 1);
                }
            }
        }

        /// <summary>
        /// Writes Record under the "PlayerRecord" key, then flushes PlayerPrefs. SaveRecord alone
        /// only sets the value.
        /// </summary>
        public void Save()
        {
            SaveRecord(Record);

            PlayerPrefsManager.Save();
        }

        /// <summary>
        /// Shutdown has to run first, because Initialize does nothing while IsInitialized is true.
        /// Achievements are rechecked against the newly loaded state.
        /// </summary>
        public void Load()
        {
            if(IsInitialized)
                Shutdown();

            Initialize(LoadRecord());

            AchievementsManager.Instance.CheckAllAchievements(true);
        }

        public static PlayerRecord LoadRecord()
        {
            // When the key is absent, returns a new record with an empty name, Gender.Male and 0.
            return PlayerPrefsManager.GetObject<PlayerRecord>("PlayerRecord", new PlayerRecord(String.Empty, Gender.Male, 0));
        }

        public static void SaveRecord(PlayerRecord record)
        {
            PlayerPrefsManager.SetObject("PlayerRecord", record);
        }

        /// <summary>
        /// Errors are flags, but only one hint is shown, checked in the order dirty, then hungry,
        /// then thirsty. For example, AnimalNeedsFood|AnimalNeedsWater shows only the hunger
        /// message. Each hint is shown for 3 seconds, and its callback starts an interaction on the
        /// matching controller. The error is returned unchanged either way.
        /// </summary>
        public override CycleDayError TryCycleDay()
        {
            CycleDayError error = base.TryCycleDay();

            if(error != CycleDayError.None)
            {
                if((error & CycleDayError.EnclosureIsDirty) == CycleDayError.EnclosureIsDirty)
                {
                    // Finds a dirty building now. The dirty enclosure inside it is searched only
                    // when the message callback runs, so the state at that later moment decides.
                    BuildingRecord dirtyBuilding = Record.Buildings.FindFirst((b) => { return b.IsDirty; });

                    if(dirtyBuilding)
                    {
                        string text = Localizer.Get("TutorialMessage.DayCycle.EnclosureDirty").Substitute("BUILDING", dirtyBuilding.Settings.GetLocalizedName());

                        UITutorialMessage.Instance.Show(text, false, 3.0f, true, true, () =>
                        {
                            EnclosureRecord dirtyEnclosure = dirtyBuilding.FindFirst((e) => { return e.IsDirty; });

                            if(dirtyEnclosure)
                            {
                                if(dirtyEnclosure && dirtyEnclosure.Controller)
                                    dirtyEnclosure.Controller.TryInteraction();
                            }
                            else
                            {
                                Debug.LogWarning("No dirty enclosure found but day cycle error says so.");
                            }
                        });
                    }
                    else
                    {
                        Debug.LogWarning("No dirty building found but day cycle error says so.");
                    }
                }
                else if((error & CycleDayError.AnimalNeedsFood) == CycleDayError.AnimalNeedsFood)
                {
                    // Picks the first occupied enclosure with an empty food bowl. The text names
                    // the type of its animal at index 0.
                    EnclosureRecord hungryAnimalEnclosure = Record.Buildings.FindFirstEnclosure((e) => { return e.IsEmpty == false && e.FoodBowlState == BowlState.Empty; });

                    if(hungryAnimalEnclosure)
                    {
                        string text = Localizer.Get("TutorialMessage.DayCycle.AnimalHungry").Substitute("PETTYPE", Localizer.Get(AnimalSettings.GetAnimalTypeLocaId(hungryAnimalEnclosure.GetAnimal(0).Settings.Type)));

                        UITutorialMessage.Instance.Show(text, false, 3.0f, true, true, () =>
                        {
                            if(hungryAnimalEnclosure && hungryAnimalEnclosure.Controller)
                                hungryAnimalEnclosure.Controller.TryInteraction();
                        });
                    }
                    else
                    {
                        Debug.LogWarning("No hungry animal found but day cycle error says so.");
                    }
                }
                else if((error & CycleDayError.AnimalNeedsWater) == CycleDayError.AnimalNeedsWater)
                {
                    // Same search as the hunger case, but on the water bowl.
                    EnclosureRecord hungryAnimalEnclosure = Record.Buildings.FindFirstEnclosure((e) => { return e.IsEmpty == false && e.WaterBowlState == BowlState.Empty; });

                    if(hungryAnimalEnclosure)
                    {
                        string text = Localizer.Get("TutorialMessage.DayCycle.AnimalThirsty").Substitute("PETTYPE", Localizer.Get(AnimalSettings.GetAnimalTypeLocaId(hungryAnimalEnclosure.GetAnimal(0).Settings.Type)));

                        UITutorialMessage.Instance.Show(text, false, 3.0f, true, true, () =>
                        {
                            if(hungryAnimalEnclosure && hungryAnimalEnclosure.Controller)
                                hungryAnimalEnclosure.Controller.TryInteraction();
                        });
                    }
                    else
                    {
                        Debug.LogWarning("No thirsty animal found but day cycle error says so.");
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Preloads an interstitial only when none is available and none is preloading, then
        /// reports DayCycle progress. After the day-cycle dialog's callback resets the camera, the
        /// base end-of-day runs. If no rewarded video was watched, it runs inside the interstitial
        /// callback, which ignores success, so the day still ends when showing fails.
        /// </summary>
        protected override void EndDayInternal()
        {
            if(!SupersonicManager.Instance.InterstitialAvailable && !SupersonicManager.Instance.IsPreloadingInterstitial)
            {
                SupersonicManager.Instance.PreloadInterstitial();
            }

            QuestManager.ReportQuestProgress(QuestProgress.Create<PlayerGoal>(1).AddParameter("player", Instance).AddParameter("trigger", PlayerGoal.TriggerType.DayCycle));

            UIDayCycleDialog.Instance.Show(() =>
            {
                CameraController.Instance.SetCameraState(CameraController.Instance.InitialState);

                if(!WatchedRewardedVideo)
                {
                    Coroutine.Create(SupersonicManager.Instance.PreloadAndShowInterstitial("DefaultInterstitial", (success) =>
                    {
                        WatchedOrWaitedForInterstitial = true;
                        base.EndDayInternal();

                    }, 2.0f));
                }
                else
                {
                    base.EndDayInternal();
                }
            });
        }

        protected override void StartDayInternal()
        {
            // The delay is computed before the flags are cleared below, so clearing them does not
            // change this wait. The dialog hides, and only then does the base start the day and
            // the record get saved.
            Coroutine.WaitForSeconds(WatchedOrWaitedForInterstitial ? 0.0f : 2.0f, () =>
            {
                UIDayCycleDialog.Instance.Hide(() =>
                {
                    base.StartDayInternal();

                    Save();
                });
            });

            WatchedOrWaitedForInterstitial = false;
            WatchedRewardedVideo = false;
        }

        /// <summary>
        /// Static, and reads only PlayerPrefs. Yes opens the store page for the bundle identifier
        /// and No just records the answer; both persist "Review.Done" and flush. Later has no
        /// callback, so the prompt appears again on the next call. Buttons are passed in the order
        /// No, Later, Yes.
        /// </summary>
        public static void ReviewRequest()
        {
            bool reviewDone = PlayerPrefsManager.GetBool("Review.Done");

            if (!reviewDone)
            {
                UIMessageBoxDialog.ButtonCallback okBtn = new UIMessageBoxDialog.ButtonCallback("MessageBox.Yes", () =>
                    {
                        Application.OpenURL(string.Format("market://details?id={0}", RuntimePlayerSettings.BundleIdentifier));
                        PlayerPrefsManager.SetBool("Review.Done", true);
                        PlayerPrefsManager.Save();
                    });

                UIMessageBoxDialog.ButtonCallback cancelBtn = new UIMessageBoxDialog.ButtonCallback("MessageBox.Later", null);

                UIMessageBoxDialog.ButtonCallback nolBtn = new UIMessageBoxDialog.ButtonCallback("MessageBox.No", () =>
                    {
                        PlayerPrefsManager.SetBool("Review.Done", true);
                        PlayerPrefsManager.Save();
                    });

                UIMessageBoxDialog.Instance.Show("MessageBox.Headline.Review", "MessageBox.Text.Review", new[] { nolBtn, cancelBtn, okBtn});
            }
        }

        /// <summary>
        /// On success, marks the animal's enclosure as having used a treat. It then tracks the
        /// achievement, sends the event and saves.
        /// </summary>
        public override bool GiveTreat(AnimalRecord animalRecord)
        {
            bool result = base.GiveTreat(animalRecord);

            if(result == true)
            {
                animalRecord.Enclosure.UsedTreat = true;

                AchievementsManager.TrackAchievement("Treat", 1);

                EventSystem.Instance.SendEvent<PlayerGiveTreatEvent>((e) =>
                {
                    e.Player = this;
                    e.Animal = animalRecord;
                });

                Save();
            }
                
            return result;
        }

        /// <summary>
        /// Food, water and cleaning share one pattern: after base success, track an achievement,
        /// send an event with player and enclosure, and save. On false, none of this happens.
        /// </summary>
        public override bool GiveFood(EnclosureRecord enclosure)
        {
            bool result = base.GiveFood(enclosure);

            if(result == true)
            {
                AchievementsManager.TrackAchievement("Food", 1);

                EventSystem.Instance.SendEvent<PlayerGiveFoodEvent>((e) =>
                {
                    e.Player = this;
                    e.Enclosure = enclosure;
                });

                Save();
            }

            return result;
        }

        public override bool GiveWater(EnclosureRecord enclosure)
        {
            bool result = base.GiveWater(enclosure);

            if(result == true)
            {
                AchievementsManager.TrackAchievement("Water", 1);

                EventSystem.Instance.SendEvent<PlayerGiveWaterEvent>((e) =>
                {
                    e.Player = this;
                    e.Enclosure = enclosure;
                });

                Save();
            }

            return result;
        }

        public override bool CleanEnclosure(EnclosureRecord enclosure)
        {
            bool result = base.CleanEnclosure(enclosure);

            if(result == true)
            {
                AchievementsManager.TrackAchievement("Clean", 1);

                EventSystem.Instance.SendEvent<PlayerCleanEnclosureEvent>((e) =>
                {
                    e.Player = this;
                    e.Enclosure = enclosure;
                });

                Save();
            }

            return result;
        }

        /// <summary>
        /// Only on success is the quest registered with QuestManager, announced with QuestStarted,
        /// and saved.
        /// </summary>
        public override bool AcceptQuest(QuestRecord questRecord)
        {
            bool success = base.AcceptQuest(questRecord);

            if(success == true)
            {
                QuestManager.AddQuest(questRecord);

                EventSystem.Instance.SendEvent<QuestStarted>((e) => { e.Quest = questRecord; });

                Save();
            }

            return success;
        }

        /// <summary>
        /// Saves on every call, with no success check, because the base returns nothing.
        /// </summary>
        public override void AddQuestReward(QuestRecord record)
        {
            base.AddQuestReward(record);

            Save();
        }

        public override void OnQuestSucceeded(QuestRecord questRecord)
        {
            base.OnQuestSucceeded(questRecord);

            EventSystem.Instance.SendEvent<QuestSucceeded>((e) => { e.Quest = questRecord; });

            Save();
        }

        /// <summary>
        /// On success, removes the quest's controller from QuestManager before sending
        /// QuestFinished and saving.
        /// </summary>
        public override bool FinishQuest(QuestRecord questRecord)
        {
            bool success = base.FinishQuest(questRecord);

            if(success == true)
            {
                QuestManager.RemoveQuest(questRecord.Controller);

                EventSystem.Instance.SendEvent<QuestFinished>((e) => { e.Quest = questRecord; });

                Save();
            }

            return success;
        }

        public void OnDailySpin()
        {
            // Uses local time via DateTime.Now plus the configured interval, and the result is
            // saved immediately.
            Record.NextSpinTime = DateTime.Now + GameSettings.DailySpinInterval;

            Save();
        }
    }
}
