/*
 * Update reply: error code, common table data strings, two server version strings, server status,
 * VersionTimeMs as long, serializer and server define strings, a base URL, comic data and the
 * client version.
 */
using Shared.BaseSocketItem;
using Shared.DataClass;

namespace Shared.Update
{
	[JsonSerializable]
	public class Response : BaseResponse
	{
		public Response()
		{
		}

		public ErrorCode ErrorCode { get; set; }
		public string[] CommonTableData { get; set; }
		public string ServerVersion { get; set; }
		public string ServerVersionNow { get; set; }
		public string ServerStatus { get; set; }
		public long VersionTimeMs { get; set; }
		public string JsonSerializerString { get; set; }
		public string ServerDefineString { get; set; }
		public string BaseUrl { get; set; }
		public ComicGroupRefineData ComicData { get; set; }

		public string ClientVersion { get; set; }
	}
}
