// Stand-in for the Unity engine: RectTransform (the transform of UI objects).
namespace UnityEngine
{
	/// <summary>The transform of a UI object. Anchors and pivot sit at the centres, so the anchored position is the local x and y and the rectangle is centred on the pivot with the size sizeDelta.</summary>
	public sealed class RectTransform : Transform
	{
		#region Properties

		public Vector2 anchoredPosition
		{
			get { return new Vector2(this.localPosition.x, this.localPosition.y); }
			set { this.localPosition = new Vector3(value.x, value.y, this.localPosition.z); }
		}

		public Vector2 sizeDelta { get; set; }

		public Rect rect
		{
			get { return new Rect(-this.sizeDelta.x / 2f, -this.sizeDelta.y / 2f, this.sizeDelta.x, this.sizeDelta.y); }
		}

		#endregion
	}
}
