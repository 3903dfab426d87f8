using System;
using Shared.DataClass;

namespace Shared.BaseSocketItem
{
	/// <summary>
	/// The base block of every response: P L D T R U B K A M on the wire (isShorten), plus
	/// IsUserRegistered under its full name.
	/// </summary>
	[Serializable, JsonSerializable]
	public class BaseResponse
	{
		public BaseResponse()
		{
		}

		public string ServicePath { get; set; }
		public long RequestLatency { get; set; }
		public long ProcessDelayMs { get; set; }
		public long ProcessTimeMs { get; set; }
		public long ResponseTimeMs { get; set; }
		public bool NeedUpdateAsset { get; set; }
		/// <summary>
		/// Travels as the member name; Success routes the response to the success callback.
		/// </summary>
		public BaseErrorCode BaseErrorCode { get; set; }
		/// <summary>
		/// An ErrorMessageKey name.
		/// </summary>
		public string MessageKey { get; set; }
		/// <summary>
		/// The message arguments as a JSON text.
		/// </summary>
		public string MessageArg { get; set; }
		public UserMissionInfo[] UpdatedMissionInfos { get; set; }
		public bool IsUserRegistered { get; set; }
	}
}
