namespace PetHotel.GameLogic.World.Buildings {
	/// <summary>
	/// Something inside an enclosure that a drag item of the enclosure minigame can be dropped on,
	/// for example a bowl. The enclosure collects them from its children.
	/// </summary>
	public interface IEnclosureDragTarget {
		/// <summary>Gets the kind of drag item this target accepts.</summary>
		DragTargetType DragTarget { get; }

		/// <summary>Shows or hides the highlight that marks this target while a matching item is dragged.</summary>
		/// <param name="show">true at drag start, false at drag end</param>
		void ShowHighlight(bool show);
	}
}
