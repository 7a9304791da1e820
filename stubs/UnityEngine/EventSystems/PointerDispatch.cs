// Stand-in for the Unity engine: pointer event dispatch (what the input module and ExecuteEvents do), driven by EngineHost.
namespace UnityEngine.EventSystems
{
	using System;
	using System.Collections.Generic;

	/// <summary>Sends a simulated click or drag through the handler interfaces in Unity's order. A handler is looked for on the object under the pointer and then on its parents; the first object with one takes the event.</summary>
	internal static class PointerDispatch
	{
		#region Internal methods

		internal static void Click(GameObject target)
		{
			PointerEventData data = Press(target);
			Release(data, target);
			data.pointerEnter = null;
		}

		internal static void Drag(GameObject item, GameObject target, float hold)
		{
			PointerEventData data = Press(item);
			data.pointerDrag = GetHandler<IDragHandler>(item);
			if (data.pointerDrag != null)
			{
				Execute<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
				data.dragging = true;
				if (data.pointerPress != data.pointerDrag)
				{
					data.eligibleForClick = false;
					data.pointerPress = null;
				}
			}

			MoveOver(data, target);
			if (data.dragging)
			{
				Execute<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
			}

			EngineHost.Run(hold);
			Release(data, target);
			data.pointerEnter = null;
		}

		#endregion

		#region Private methods

		private static PointerEventData Press(GameObject target)
		{
			PointerEventData data = new PointerEventData();
			StandaloneInputModule module = EventSystem.current ? EventSystem.current.currentInputModule as StandaloneInputModule : null;
			if (module)
			{
				module.SetLastPointerEventData(data);
			}

			MoveOver(data, target);
			data.eligibleForClick = true;
			// The pressed object here is only the nearest click handler, and no pointer down, up,
			// enter or exit handlers are called, unlike Unity's StandaloneInputModule, which sends
			// those and takes the pointer down handler as the pressed object first.
			data.pointerPress = GetHandler<IPointerClickHandler>(target);
			return data;
		}

		private static void Release(PointerEventData data, GameObject over)
		{
			GameObject clickHandler = GetHandler<IPointerClickHandler>(over);
			if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
			{
				Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
			}
			else if (data.pointerDrag != null && data.dragging)
			{
				Execute<IDropHandler>(GetHandler<IDropHandler>(over), h => h.OnDrop(data));
			}

			data.eligibleForClick = false;
			data.pointerPress = null;
			if (data.pointerDrag != null && data.dragging)
			{
				Execute<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
			}

			data.pointerDrag = null;
			data.dragging = false;
		}

		private static void MoveOver(PointerEventData data, GameObject target)
		{
			Vector3 p = target.transform.position;
			// The mouse position is set to the target's world x and y, unlike Unity, where it is
			// in screen pixels.
			Input.mousePosition = new Vector3(p.x, p.y, 0f);
			data.pointerCurrentRaycast = new RaycastResult { gameObject = target };
			data.pointerEnter = target;
		}

		private static void Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
		{
			if (go)
			{
				Handlers<T>(go).ForEach(call);
			}
		}

		private static GameObject GetHandler<T>(GameObject go) where T : class, IEventSystemHandler
		{
			for (Transform t = go ? go.transform : null; t != null; t = t.parent)
			{
				if (Handlers<T>(t.gameObject).Count > 0)
				{
					return t.gameObject;
				}
			}

			return null;
		}

		private static List<T> Handlers<T>(GameObject go) where T : class, IEventSystemHandler
		{
			List<T> list = new List<T>();
			foreach (Component c in go.GetComponents<Component>())
			{
				Behaviour b = c as Behaviour;
				if (c is T handler && (b == null || b.isActiveAndEnabled))
				{
					list.Add(handler);
				}
			}

			return list;
		}

		#endregion
	}
}
