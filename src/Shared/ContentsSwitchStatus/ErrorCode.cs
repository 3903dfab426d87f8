
/*
 * Declares an error code enum whose only value, None, equals zero.
 */
namespace Shared.ContentsSwitchStatus
{
	[JsonSerializable]
	public enum ErrorCode
	{
		None = 0
	}
}
