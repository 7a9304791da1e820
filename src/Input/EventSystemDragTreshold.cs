namespace PetHotel.Input
{
    using elbeRo;
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// Updates the pixel drag treshold when the DPI changes.
    /// </summary>
    public class EventSystemDragTreshold : CachedMonoBehaviour
    {
        /// <summary>
        /// The event system.
        /// </summary>
        [VerifyNotNull]
        [SerializeField]
        private EventSystem eventSystem;

        /// <summary>
        /// The reference DPI for the pixel drag treshold.
        /// </summary>
        [SerializeField]
        private int referenceDPI = 100;

        /// <summary>
        /// The pixel drag treshold at <see cref="referenceDPI"/>.
        /// </summary>
        [SerializeField]
        private float referencePixelDrag = 8;

        /// <inheritdoc />
        protected override void Awake()
        {
            base.Awake();
            // Falls back to an EventSystem on the same object.
            if (this.eventSystem == null)
            {
                this.eventSystem = this.GetComponent<EventSystem>();
            }

            // Screen.dpi can be 0 when unknown, which gives a threshold of 0.
            this.UpdatePixelDrag(Screen.dpi);
        }

        /// <summary>
        /// Updates the pixel drag treshold.
        /// </summary>
        /// <param name="screenDpi">The screen dpi.</param>
        public void UpdatePixelDrag(float screenDpi)
        {
            if (this.eventSystem != null)
            {
                // Scales the threshold with screen density: with the defaults, 326 dpi / 100 * 8 =
                // 26.08, which rounds to 26 px. Integer fields are converted to float first, so no
                // integer division takes place.
                this.eventSystem.pixelDragThreshold = Mathf.RoundToInt(screenDpi / this.referenceDPI * this.referencePixelDrag);
            }
        }
    }
}
