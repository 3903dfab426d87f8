using System;

namespace Shared.BaseSocketItem
{
	/// <summary>
	/// The fields every request carries. On the wire (isShorten) RequestTimeMs, VersionTimeMs, LoginId
	/// and SessionId travel as R, V, L and S; the client pipeline fills them from the session.
	/// </summary>
	[Serializable, JsonSerializable]
	public class BaseRequest
	{
		public BaseRequest()
		{
		}

		public long RequestTimeMs { get; set; }
		public long ProcessTimeMs { get; set; }
		public long VersionTimeMs { get; set; }
		public string LoginId { get; set; }
		public string SessionId { get; set; }
		public bool IsUserRegistered { get; set; }
	}
}
