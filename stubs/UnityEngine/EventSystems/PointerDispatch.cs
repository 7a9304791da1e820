// Stand-in for the Unity engine: pointer event dispatch (what the input module and ExecuteEvents do), driven by EngineHost.
namespace UnityEngine.EventSystems
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Sends a simulated click or drag through the handler interfaces in Unity's order. A handler is looked
	/// for on the object under the pointer and then on its parents; the first object with one takes the event.
	/// </summary>
	internal static class PointerDispatch
	{
		#region Internal methods

		/// <summary>
		/// Enter, press, release and click on a target.
		/// </summary>
		/// <param name="target">The object under the pointer.</param>
		internal static void Click(GameObject target)
		{
			PointerEventData data = Press(target);
			Release(data, target);
			Hover(data, null);
		}

		/// <summary>
		/// Press on an item, begin drag, move over the target, drag, hold there for some frames, release (drop),
		/// end drag.
		/// </summary>
		/// <param name="item">The object pressed and dragged.</param>
		/// <param name="target">The object under the pointer at the release.</param>
		/// <param name="hold">The seconds of frames run while the pointer is held over the target.</param>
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
					Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
					data.eligibleForClick = false;
					data.pointerPress = null;
					data.rawPointerPress = null;
				}
			}

			Vector2 from = data.position;
			MoveOver(data, target);
			data.delta = new Vector2(data.position.x - from.x, data.position.y - from.y);
			if (data.dragging)
			{
				Execute<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
			}

			EngineHost.Run(hold);
			Release(data, target);
			Hover(data, null);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Moves the pointer over an object and presses it.
		/// </summary>
		/// <param name="target">The object.</param>
		/// <returns>The pointer data.</returns>
		private static PointerEventData Press(GameObject target)
		{
			PointerEventData data = new PointerEventData(EventSystem.current);
			StandaloneInputModule module = EventSystem.current ? EventSystem.current.currentInputModule as StandaloneInputModule : null;
			if (module)
			{
				module.SetLastPointerEventData(data);
			}

			MoveOver(data, target);
			data.eligibleForClick = true;
			data.pressPosition = data.position;
			data.pointerPressRaycast = data.pointerCurrentRaycast;
			data.clickCount = 1;
			data.rawPointerPress = target;
			data.pointerPress = ExecuteHierarchy<IPointerDownHandler>(target, h => h.OnPointerDown(data)) ?? GetHandler<IPointerClickHandler>(target);
			return data;
		}

		/// <summary>
		/// Releases the pointer over an object: up, then click or drop, then end drag.
		/// </summary>
		/// <param name="data">The pointer data.</param>
		/// <param name="over">The object under the pointer.</param>
		private static void Release(PointerEventData data, GameObject over)
		{
			Execute<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
			GameObject clickHandler = GetHandler<IPointerClickHandler>(over);
			if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
			{
				Execute<IPointerClickHandler>(data.pointerPress, h => h.OnPointerClick(data));
			}
			else if (data.pointerDrag != null && data.dragging)
			{
				ExecuteHierarchy<IDropHandler>(over, h => h.OnDrop(data));
			}

			data.eligibleForClick = false;
			data.pointerPress = null;
			data.rawPointerPress = null;
			if (data.pointerDrag != null && data.dragging)
			{
				Execute<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
			}

			data.pointerDrag = null;
			data.dragging = false;
		}

		/// <summary>
		/// Puts the pointer over an object: position, raycast result, exit and enter.
		/// </summary>
		/// <param name="data">The pointer data.</param>
		/// <param name="target">The object.</param>
		private static void MoveOver(PointerEventData data, GameObject target)
		{
			Vector3 p = target.transform.position;
			data.position = new Vector2(p.x, p.y);
			Input.mousePosition = new Vector3(p.x, p.y, 0f);
			data.pointerCurrentRaycast = new RaycastResult { gameObject = target, screenPosition = data.position };
			Hover(data, target);
		}

		/// <summary>
		/// Sends exit to the objects the pointer leaves and enter to those it enters (up to their common parent).
		/// </summary>
		/// <param name="data">The pointer data.</param>
		/// <param name="newEnter">The object now under the pointer, or null.</param>
		private static void Hover(PointerEventData data, GameObject newEnter)
		{
			HashSet<GameObject> newChain = new HashSet<GameObject>();
			for (Transform t = newEnter ? newEnter.transform : null; t != null; t = t.parent)
			{
				newChain.Add(t.gameObject);
			}

			GameObject common = null;
			for (Transform t = data.pointerEnter ? data.pointerEnter.transform : null; t != null; t = t.parent)
			{
				if (newChain.Contains(t.gameObject))
				{
					common = t.gameObject;
					break;
				}

				Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(data));
			}

			data.pointerEnter = newEnter;
			for (Transform t = newEnter ? newEnter.transform : null; t != null && t.gameObject != common; t = t.parent)
			{
				Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data));
			}
		}

		/// <summary>
		/// Calls a handler on every enabled component of an object that implements it.
		/// </summary>
		/// <typeparam name="T">The handler interface.</typeparam>
		/// <param name="go">The object (may be null).</param>
		/// <param name="call">The call.</param>
		/// <returns>True if some component handled it.</returns>
		private static bool Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
		{
			if (!go)
			{
				return false;
			}

			List<T> handlers = Handlers<T>(go);
			foreach (T handler in handlers)
			{
				call(handler);
			}

			return handlers.Count > 0;
		}

		/// <summary>
		/// Calls a handler on the first object, from go up its parents, that has one.
		/// </summary>
		/// <typeparam name="T">The handler interface.</typeparam>
		/// <param name="go">The object.</param>
		/// <param name="call">The call.</param>
		/// <returns>The object that handled it, or null.</returns>
		private static GameObject ExecuteHierarchy<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
		{
			GameObject handler = GetHandler<T>(go);
			Execute(handler, call);
			return handler;
		}

		/// <summary>
		/// The first object, from go up its parents, with an enabled component implementing T.
		/// </summary>
		/// <typeparam name="T">The handler interface.</typeparam>
		/// <param name="go">The object.</param>
		/// <returns>The object or null.</returns>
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

		/// <summary>
		/// The components of an object that implement T and may receive events (behaviours must be active and enabled).
		/// </summary>
		/// <typeparam name="T">The handler interface.</typeparam>
		/// <param name="go">The object.</param>
		/// <returns>The handlers.</returns>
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
