// Stand-in for the Messenger event bus: named events delivered to the listeners of the same name and arity.
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

static class MessengerTable<D> where D : System.Delegate
{
	static readonly Dictionary<string, D> listeners = new Dictionary<string, D>();

	public static void Add(string eventType, D handler)
	{
		D current;
		listeners.TryGetValue(eventType, out current);
		listeners[eventType] = (D)System.Delegate.Combine(current, handler);
	}

	public static void Remove(string eventType, D handler)
	{
		D current;
		if (!listeners.TryGetValue(eventType, out current)) return;
		current = (D)System.Delegate.Remove(current, handler);
		if (current == null) listeners.Remove(eventType);
		else listeners[eventType] = current;
	}

	public static D Get(string eventType)
	{
		D current;
		listeners.TryGetValue(eventType, out current);
		return current;
	}
}

public static class Messenger
{
	public static void AddListener(string eventType, Callback handler) { MessengerTable<Callback>.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback handler) { MessengerTable<Callback>.Remove(eventType, handler); }
	public static void Invoke(string eventType)
	{
		Callback callback = MessengerTable<Callback>.Get(eventType);
		if (callback != null) callback();
	}
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Callback<T> handler) { MessengerTable<Callback<T>>.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T> handler) { MessengerTable<Callback<T>>.Remove(eventType, handler); }
	public static void Invoke(string eventType, T arg1)
	{
		Callback<T> callback = MessengerTable<Callback<T>>.Get(eventType);
		if (callback != null) callback(arg1);
	}
}

public static class Messenger<T, U>
{
	public static void AddListener(string eventType, Callback<T, U> handler) { MessengerTable<Callback<T, U>>.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T, U> handler) { MessengerTable<Callback<T, U>>.Remove(eventType, handler); }
	public static void Invoke(string eventType, T arg1, U arg2)
	{
		Callback<T, U> callback = MessengerTable<Callback<T, U>>.Get(eventType);
		if (callback != null) callback(arg1, arg2);
	}
}

public static class Messenger<T, U, V>
{
	public static void AddListener(string eventType, Callback<T, U, V> handler) { MessengerTable<Callback<T, U, V>>.Add(eventType, handler); }
	public static void RemoveListener(string eventType, Callback<T, U, V> handler) { MessengerTable<Callback<T, U, V>>.Remove(eventType, handler); }
	public static void Invoke(string eventType, T arg1, U arg2, V arg3)
	{
		Callback<T, U, V> callback = MessengerTable<Callback<T, U, V>>.Get(eventType);
		if (callback != null) callback(arg1, arg2, arg3);
	}
}
