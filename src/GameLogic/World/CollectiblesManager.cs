namespace PetHotel.GameLogic.World
{
    using System;
    using System.Collections.Generic;
    using elbeRo;
    using PetHotel.GameLogic.Items;
    using PetHotel.GameLogic.Player;
    using PetHotel.GameLogic.World.Buildings;
    using UnityEngine;

    /// <summary>
    /// The managed and easy-to-use collectibles system.
    /// </summary>
    public sealed class CollectiblesManager : WeakMonoBehaviourSingleton<CollectiblesManager>
    {
        /// <summary>
        /// The points where collectibles spawn.
        /// </summary>
        [VerifyContiguous]
        [SerializeField]
        private Spawnpoint[] spawnpoints;

        /// <summary>
        /// The range in seconds to wait until the next collectible spawns.
        /// </summary>
        [MinMaxRange(0, 600)]
        [SerializeField]
        private MinMaxFloat timeRange = new MinMaxFloat(30, 60);

        /// <summary>
        /// The collectible instances.
        /// </summary>
        private List<Collectible> collectibleInstances = new List<Collectible>();

        /// <summary>
        /// The current player.
        /// </summary>
        private IPlayer currentPlayer;

        /// <summary>
        /// containts all spawnpoints that are not currently used by a collectible.
        /// Used internally to spawn another collectible.
        /// </summary>
        private List<Spawnpoint> randomSpawnpoints = new List<Spawnpoint>();

        /// <summary>
        /// Gets the spawnpoints.
        /// </summary>
        public Spawnpoint[] Spawnpoints
        {
            get { return this.spawnpoints; }
        }

        /// <summary>
        /// Udpate this instance.
        /// </summary>
        private void Update()
        {
            if (this.currentPlayer != null && this.currentPlayer.Record)
            {
                if (this.currentPlayer.Record.CanAddCollectible)
                {
                    // Catch-up loop. For each missed interval, one collectible is spawned and the
                    // next time moves forward by a random 30–60 s by default. So after a 2 minute
                    // absence about 2 to 4 spawn at once, until the player can take no more.
                    while (this.currentPlayer.Record.NextCollectibleSpawn < DateTime.Now)
                    {
                        if (this.currentPlayer.Record.CanAddCollectible)
                        {
                            // If no free spawnpoint is left, nothing spawns, but the time still
                            // moves on, so the loop keeps making progress.
                            this.SpawnRandomCollectible(this.currentPlayer, false);
                            // Adds to the old scheduled time rather than to now, so the loop ends
                            // once the schedule passes the current time.
                            this.currentPlayer.Record.NextCollectibleSpawn += TimeSpan.FromSeconds(this.timeRange.RandomRange());
                        }
                        else
                        {
                            // When the player is full, the timer is reset from now instead. This
                            // stops a backlog from building up while the player stays full.
                            this.currentPlayer.Record.NextCollectibleSpawn = DateTime.Now + TimeSpan.FromSeconds(this.timeRange.RandomRange());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// initializes this instance.
        /// </summary>
        /// <param name="player">The player.</param>
        public static void Initialize(IPlayer player)
        {
            // Rebuilds the instances from the saved records; nothing is added to the player here.
            // A record whose spawnpoint is unknown or null falls back to its stored position.
            for (int i = 0; i < player.Record.Collectibles.Count; i++)
            {
                CollectibleRecord collectibleRecord = player.Record.Collectibles[i];
                Spawnpoint spawnpoint;
                if (MonoBehaviourSingleton<CollectiblesManager>.Instance.TryGetSpawnpoint(collectibleRecord.SpawnpointSettingsId, out spawnpoint))
                {
                    CollectiblesManager.SpawnCollectible(spawnpoint, collectibleRecord);
                }
                else
                {
                    CollectiblesManager.SpawnCollectible(collectibleRecord.Position, collectibleRecord.Rotation, collectibleRecord);
                }
            }

            // The player is set only after loading, so Update spawns nothing for this player until
            // the saved collectibles are placed.
            MonoBehaviourSingleton<CollectiblesManager>.Instance.currentPlayer = player;
        }

        /// <summary>
        /// shuts down this instance.
        /// </summary>
        public static void Shutdown()
        {
            // Always takes index 0: each instance goes back to the pool and then leaves the list.
            // The player's records are left as they are.
            while (MonoBehaviourSingleton<CollectiblesManager>.Instance.collectibleInstances.Count > 0)
            {
                Collectible collectible = MonoBehaviourSingleton<CollectiblesManager>.Instance.collectibleInstances[0];
                GameObjectPool.ReturnToPool(collectible.cachedGameObject);
                MonoBehaviourSingleton<CollectiblesManager>.Instance.collectibleInstances.RemoveAt(0);
            }

            MonoBehaviourSingleton<CollectiblesManager>.Instance.currentPlayer = null;
        }

        /// <summary>
        /// Spawns the random collectible.
        /// </summary>
        /// <param name="player">The player.</param>
        /// <param name="autoCollect">if set to <c>true</c> [auto collect].</param>
        /// <returns>true if the collectible was spawned, otherwise false.</returns>
        public bool SpawnRandomCollectible(IPlayer player, bool autoCollect)
        {
            Spawnpoint randomSpawnpoint = this.GetRandomFreeSpawnpoint(player);
            if (randomSpawnpoint != null)
            {
                // The item is picked at random only after a free spawnpoint is found. A player
                // that refuses the record means no object is spawned.
                return CollectiblesManager.SpawnCollectible(player, randomSpawnpoint, GameSettings.GetRandomItem(), autoCollect);
            }

            return false;
        }

        /// <summary>
        /// Spawns a collectible at the specified position and rotation
        /// </summary>
        /// <param name="player">The player to add it to.</param>
        /// <param name="position">The position.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="item">The item.</param>
        /// <param name="autoCollect">if set to <c>true</c> [auto collect].</param>
        /// <returns>true if the collectible was spawned, otherwise false.</returns>
        public static bool SpawnCollectible(IPlayer player, Vector3 position, Quaternion rotation, ItemSettings item, bool autoCollect)
        {
            ItemRecord itemRecord = new ItemRecord(item);
            CollectibleRecord collectibleRecord = new CollectibleRecord(position, rotation, itemRecord, autoCollect);
            // The record is added to the player first; the object is spawned only if the player
            // accepts it.
            if (player.AddCollectible(collectibleRecord))
            {
                CollectiblesManager.SpawnCollectible(position, rotation, collectibleRecord);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Spawns a collectible at the specified spawnpoint
        /// </summary>
        /// <param name="player">The player.</param>
        /// <param name="spawnpoint">The spawnpoint to spawn at.</param>
        /// <param name="item">The item.</param>
        /// <param name="autoCollect">if set to <c>true</c> [auto collect].</param>
        /// <returns>true if the collectible was spawned, otherwise false.</returns>
        private static bool SpawnCollectible(IPlayer player, Spawnpoint spawnpoint, ItemSettings item, bool autoCollect)
        {
            ItemRecord itemRecord = new ItemRecord(item);
            CollectibleRecord collectibleRecord = new CollectibleRecord(spawnpoint, itemRecord, autoCollect);
            if (player.AddCollectible(collectibleRecord))
            {
                CollectiblesManager.SpawnCollectible(spawnpoint, collectibleRecord);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Spawns a collectible at the specified spawnpoint
        /// </summary>
        /// <param name="spawnpoint">The spawnpoint.</param>
        /// <param name="collectibleRecord">The collectible record.</param>
        private static void SpawnCollectible(Spawnpoint spawnpoint, CollectibleRecord collectibleRecord)
        {
            SpawnCollectible(spawnpoint.position, spawnpoint.rotation, collectibleRecord);
        }

        /// <summary>
        /// Spawns a collectible at the specified position and rotation
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="collectibleRecord">The collectible record.</param>
        private static void SpawnCollectible(Vector3 position, Quaternion rotation, CollectibleRecord collectibleRecord)
        {
            ItemRecord itemRecord = collectibleRecord.ItemRecord;

            // Items without a ModelComponent are saved on the player but get no object in the
            // world and no tracked instance.
            ModelComponent modelComponent = itemRecord.ItemSettings.GetComponent<ModelComponent>();
            if (modelComponent)
            {
                GameObject collectibleGameObject = GameObjectPool.Instantiate(
                    modelComponent.Model,
                    position: position,
                    rotation: rotation);

                // The pooled model must have a Collectible component; the instance is tracked
                // before the record is bound to it.
                Collectible collectible = collectibleGameObject.GetComponent<Collectible>();
                MonoBehaviourSingleton<CollectiblesManager>.Instance.collectibleInstances.Add(collectible);

                collectible.UpdateData(collectibleRecord);
            }
        }

        /// <summary>
        /// Removes the collectible.
        /// </summary>
        /// <param name="collectibleRecord">The collectible record.</param>
        /// <returns>true if the collectible was removed, otherwise false.</returns>
        public bool RemoveCollectible(CollectibleRecord collectibleRecord)
        {
            int i = this.collectibleInstances.Count;
            // Searches from the end so removing by index is cheap. Only the first match from the
            // end is removed; the player record is not touched.
            while (--i >= 0)
            {
                Collectible collectible = this.collectibleInstances[i];
                if (collectible.CollectibleRecord == collectibleRecord)
                {
                    this.collectibleInstances.RemoveAt(i);
                    GameObjectPool.ReturnToPool(collectible.cachedGameObject);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries to find the spawnpoint
        /// </summary>
        /// <param name="spawnpointGuid">The spawnpoint settings GUID.</param>
        /// <param name="spawnpoint">The spawnpoint.</param>
        /// <returns>true if found, otherwise false.</returns>
        public bool TryGetSpawnpoint(string spawnpointGuid, out Spawnpoint spawnpoint)
        {
            spawnpoint = null;
            for (int i = 0; i < this.spawnpoints.Length; i++)
            {
                // Plain string comparison; a null GUID matches only a spawnpoint whose GUID is
                // also null.
                if (this.spawnpoints[i].Guid == spawnpointGuid)
                {
                    spawnpoint = this.spawnpoints[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a random free spawn point
        /// </summary>
        /// <param name="player">The player whos current collectibles are taken into account for finding spawnpoints</param>
        /// <returns>Returns a spawn point that is currently free for the given player, or null in cas no free spawn points are available.</returns>
        public Spawnpoint GetRandomFreeSpawnpoint(IPlayer player)
        {
            // The list is reused between calls, so the method is not re-entrant.
            this.randomSpawnpoints.Clear();
            for (int i = 0; i < this.spawnpoints.Length; i++)
            {
                CollectibleRecord record;
                // A spawnpoint counts as taken when the player has a collectible keyed by its
                // GUID. Collectibles placed by position have a null id and take no spawnpoint.
                if (!player.Record.TryGetCollectible(this.spawnpoints[i].Guid, out record))
                {
                    this.randomSpawnpoints.Add(this.spawnpoints[i]);
                }
            }

            if (this.randomSpawnpoints.Count > 0)
            {
                // Picks a random free spawnpoint from the list.
                return this.randomSpawnpoints.RandomElement();
            }

            return null;
        }
    }
}
