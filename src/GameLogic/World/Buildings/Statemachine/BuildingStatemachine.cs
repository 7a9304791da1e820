namespace PetHotel.GameLogic.World.Buildings.Statemachine
{
    using System.Collections.Generic;
    using elbeRo.Graphs;
    using elbeRo.Statemachine;

    /// <summary>
    /// The statemachine for a building
    /// </summary>
    public class BuildingStatemachine : SerializedStatemachine
    {
        /// <summary>
        /// The upgrade states that can be unlocked
        /// </summary>
        private IList<UpgradeState> cachedUpgradeStates = new List<UpgradeState>();

        /// <summary>
        /// Gets all the upgrade states in all the levels of this building
        /// </summary>
        public List<UpgradeState> UpgradeStates
        {
            // The same list is cleared and filled again on every read, so a caller that keeps the
            // list sees it change on the next read.
            get
            {
                this.cachedUpgradeStates.Clear();
                this.FindAllStates<UpgradeState>(this.cachedUpgradeStates);
                // This cast works only because the field is always created as a List.
                return (List<UpgradeState>)this.cachedUpgradeStates;
            }
        }

        /// <summary>
        /// Gets the settings
        /// </summary>
        public BuildingSettings BuildingSettings
        {
            get { return (BuildingSettings)this.Controller; }
        }

        /// <summary>
        /// Finds the first state of the specified type
        /// </summary>
        /// <typeparam name="T">the state type</typeparam>
        /// <returns>the state if found, otherwise null</returns>
        private T FindFirstState<T>() where T : SerializedNode
        {
            for (int i = 0, c = this.nodes.Count; i < c; i++)
            {
                if (this.nodes[i] is T)
                {
                    return (T)this.nodes[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Finds all states of the specified type
        /// </summary>
        /// <typeparam name="T">the state type</typeparam>
        /// <param name="results">the result list</param>
        private void FindAllStates<T>(IList<T> results) where T : SerializedNode
        {
            // Keeps node order and adds to results without clearing it first; the caller clears
            // the list.
            for (int i = 0, c = this.nodes.Count; i < c; i++)
            {
                if (this.nodes[i] is T)
                {
                    results.Add((T)this.nodes[i]);
                }
            }
        }
    }
}
