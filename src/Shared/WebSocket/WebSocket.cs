using System;

namespace Shared.WebSocket
{
	/// <summary>
	/// The envelope of every frame on the gacha-room socket: Type is the payload's full CLR type name,
	/// Value the payload's JSON text.
	/// </summary>
	[Serializable, JsonSerializable]
	public class WebPacketData
	{
		public string Type { get; set; }
		public string Value { get; set; }
	}

	/// <summary>
	/// The first frame a client sends after the socket opens.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Login
	{
		public string LoginId { get; set; }
	}

	/// <summary>
	/// The server's answer to Login.
	/// </summary>
	[Serializable, JsonSerializable]
	public class LoginRes
	{
		public bool Success { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Logout
	{
	}

	[Serializable, JsonSerializable]
	public class Ping
	{
		public string Test { get; set; }
	}

	[Serializable, JsonSerializable]
	public class Pong
	{
		public string Test { get; set; }
	}

	/// <summary>
	/// Sent by the client at intervals while it stays in a room.
	/// </summary>
	[Serializable, JsonSerializable]
	public class Heartbeat
	{
		public string LoginId { get; set; }
		public string BattleHashId { get; set; }
		public long BattleId { get; set; }
	}
}
