namespace PetHotel.Input
{
    using UnityEngine.EventSystems;

    /// <summary>
    /// A custom input module that exposes the last pointer event data
    /// </summary>
    public sealed class CustomInputModule : StandaloneInputModule
    {
        /// <summary>
        /// Gets the current module
        /// </summary>
        public static CustomInputModule Current
        {
            // Null when there is no event system or when the active module is of another type.
            get { return EventSystem.current.currentInputModule as CustomInputModule; }
        }

        /// <summary>
        /// Gets the last pointer event data for the specified pointer id
        /// </summary>
        /// <param name="id">The pointer id</param>
        /// <returns>The pointer event data</returns>
        public PointerEventData GetLastPointerEventDataPublic(int id)
        {
            // Makes the protected base method callable from outside.
            return this.GetLastPointerEventData(id);
        }
    }
}
