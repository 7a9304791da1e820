// Stand-in for the maker's framework (elbeRo): EventSystem, the game's typed event bus (global namespace).
using System;
using System.Collections.Generic;
using elbeRo;

/// <summary>Typed event bus: listeners register per event type, and <see cref="SendEvent{T}"/> creates an event, lets the caller fill it and hands it to every listener of that type.</summary>
public sealed class EventSystem : Singleton<EventSystem>
{
	#region Fields
	private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();
	#endregion

	#region Constructors
	public EventSystem()
	{
		NetworkReachabilityWatcher.Create(this);
	}
	#endregion

	#region Methods
	public void AddListener<T>(Action<T> handler)
	{
		Delegate current;
		this.listeners.TryGetValue(typeof(T), out current);
		this.listeners[typeof(T)] = Delegate.Combine(current, handler);
	}

	public void RemoveListener<T>(Action<T> handler)
	{
		Delegate current;
		if (this.listeners.TryGetValue(typeof(T), out current))
		{
			current = Delegate.Remove(current, handler);
			if (current == null)
			{
				this.listeners.Remove(typeof(T));
			}
			else
			{
				this.listeners[typeof(T)] = current;
			}
		}
	}

	public void SendEvent<T>(Action<T> init) where T : class, new()
	{
		T ev = new T();
		if (init != null)
		{
			init(ev);
		}

		Delegate current;
		if (this.listeners.TryGetValue(typeof(T), out current))
		{
			((Action<T>)current)(ev);
		}
	}
	#endregion
}
