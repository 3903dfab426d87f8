using System;
using System.Collections.Generic;

using Shared.WebSocket;

/// <summary>
/// Routes the gacha room socket's frames to their handlers by the payload's type name (the
/// WebPacketData Type, the payload class's full name); Value is the payload's JSON.
/// </summary>
public class WsPacketContainer<T>
{
	private readonly Dictionary<string, Action<T, string>> _handlers = new Dictionary<string, Action<T, string>>();

	public IJsonDeserializer Deserializer { get; set; }

	/// <summary>
	/// Handlers of one packet type run in the order they were added.
	/// </summary>
	public void AddHandler<TPacket>(Action<T, TPacket> handler) where TPacket : class
	{
		string type = typeof(TPacket).ToString();
		Action<T, string> call = (sender, value) => handler(sender, Deserializer.Deserialize<TPacket>(value));

		Action<T, string> current;
		_handlers[type] = _handlers.TryGetValue(type, out current) ? current + call : call;
	}

	public void ClearHandler()
	{
		_handlers.Clear();
	}

	/// <summary>
	/// A packet of a type with no handler is dropped.
	/// </summary>
	public void Handle(T sender, string type, string value)
	{
		Action<T, string> handler;
		if (type != null && _handlers.TryGetValue(type, out handler))
		{
			handler(sender, value);
		}
	}
}
