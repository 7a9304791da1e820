namespace PetHotel.Host
{
	using System.Collections.Generic;
	using System.IO;
	using elbeRo.UI.Menu;
	using elbeRo.UI.UGUI;
	using PetHotel.GameLogic.Animals;
	using PetHotel.GameLogic.World.Buildings;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	/// <summary>
	/// Prints what a person sees and can use: each active menu and dialog, and under it every active object that
	/// takes a click, a drag or a drop (bowls, enclosures and animals take the enclosure tools) and every active
	/// text; then the same for the rest of the scene.
	/// </summary>
	public static class ScenePrinter
	{
		#region Public methods

		/// <summary>Prints the active menus, dialogs and the rest of the scene.</summary>
		/// <param name="output">Where the lines go.</param>
		public static void Print(TextWriter output)
		{
			List<Transform> roots = ScenePath.Roots();
			Transform blocker = PointerBlocker.Find();
			MenuManager[] managers = Object.FindObjectsOfType<MenuManager>();
			Transform managerTransform = managers.Length > 0 ? managers[0].transform : null;

			int shown = 0;
			if (managerTransform)
			{
				foreach (Transform screen in ScenePath.ActiveChildren(managerTransform))
				{
					output.WriteLine((screen.GetComponent<Menu>() ? "menu " : "dialog ") + ScenePath.Segment(screen));
					List<string> lines = new List<string>();
					Collect(screen, managerTransform, null, blocker, lines);
					lines.ForEach(output.WriteLine);
					shown++;
				}
			}

			if (shown == 0)
			{
				output.WriteLine("no menu or dialog is active");
			}

			foreach (Transform root in roots)
			{
				List<string> lines = new List<string>();
				Collect(root, null, managerTransform, blocker, lines);
				if (lines.Count > 0)
				{
					output.WriteLine("scene " + ScenePath.Segment(root));
					lines.ForEach(output.WriteLine);
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>Adds the lines of an active object and its active children.</summary>
		/// <param name="t">The object.</param>
		/// <param name="above">Where the printed paths start (not included); null for the root.</param>
		/// <param name="skip">A subtree left out (the menu manager, printed on its own); may be null.</param>
		/// <param name="blocker">What catches the pointer now (a shown dialog or the shutter); may be null.</param>
		/// <param name="lines">The lines.</param>
		private static void Collect(Transform t, Transform above, Transform skip, Transform blocker, List<string> lines)
		{
			if (t == skip)
			{
				return;
			}

			string path = ScenePath.Of(t, above);
			bool click = false, drag = false, drop = false;
			string state = PointerBlocker.Blocks(blocker, t) ? " (blocked)" : string.Empty;
			string dragState = state;
			List<string> texts = new List<string>();
			foreach (Component c in t.GetComponents<Component>())
			{
				click |= c is IPointerClickHandler;
				drag |= c is IBeginDragHandler || c is IDragHandler;

				// Enclosure tools are dropped on drag targets (bowls, the enclosure) and on animals.
				drop |= c is IDropHandler || c is IEnclosureDragTarget || c is AbstractAnimalAgent;
				UGUIEventListener listener = c as UGUIEventListener;
				if (listener && !listener.Interactable)
				{
					state += " (not interactable)";
				}

				UGUIDragDropItem item = c as UGUIDragDropItem;
				if (item && !item.IsDraggable)
				{
					dragState += " (not draggable)";
				}

				Text text = c as Text;
				if (text)
				{
					texts.Add("  text  " + path + " = \"" + (text.text ?? string.Empty).Replace("\n", "\\n") + "\"");
				}
			}

			if (click)
			{
				lines.Add("  click " + path + state);
			}

			if (drag)
			{
				lines.Add("  drag  " + path + dragState);
			}

			if (drop)
			{
				lines.Add("  drop  " + path + (PointerBlocker.Blocks(blocker, t) ? " (blocked)" : string.Empty));
			}

			lines.AddRange(texts);

			foreach (Transform child in ScenePath.ActiveChildren(t))
			{
				Collect(child, above, skip, blocker, lines);
			}
		}

		#endregion
	}
}
