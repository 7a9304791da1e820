namespace PetHotel.GameLogic.World
{
    using elbeRo;
    using elbeRo.Extensions;
    using UnityEngine;

    /// <summary>
    /// Determines where the player (world) can move.
    /// </summary>
    public sealed class WorldBounds : WeakMonoBehaviourSingleton<WorldBounds>
    {
        /// <summary>
        /// The root of all ui elements.
        /// </summary>
        [SerializeField]
        private Transform uiRoot;

        /// <summary>
        /// The root of all objects.
        /// </summary>
        [SerializeField]
        private Transform objectRoot;

        /// <summary>
        /// The bounds to clamp to screen.
        /// </summary>
        [SerializeField]
        private Rect bounds;

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        public Rect LocalBounds
        {
            get { return this.bounds; }
        }

        /// <summary>
        /// Gets the bounds in world space.
        /// </summary>
        public Vector3[] WorldPoints
        {
            get
            {
                // The rectangle is local to this transform, so the four corners are moved into
                // world space using its current matrix.
                Matrix4x4 matrix = this.transform.localToWorldMatrix;
                Vector3[] points = new Vector3[4];
                for (int i = 0; i < 4; i++)
                {
                    Vector2 localPoint = this.bounds.GetLocalRectPoint(i);
                    // Returns a new array on every read; the corner order comes from
                    // GetLocalRectPoint.
                    points[i] = matrix.MultiplyPoint((Vector3)localPoint);
                }

                return points;
            }
        }

        /// <summary>
        /// On start.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // With no object root assigned, this object's own transform is used.
            if (!this.objectRoot)
            {
                this.objectRoot = this.cachedTransform;
            }
        }
    }
}
