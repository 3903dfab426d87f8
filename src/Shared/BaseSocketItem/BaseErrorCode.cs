namespace Shared.BaseSocketItem
{
	/// <summary>
	/// The outcome of a request, sent by name in the base block's B. Success is 0.
	/// </summary>
	[JsonSerializable]
	public enum BaseErrorCode
	{
		Success,
		Fail,
		ContentStop,
	}
}
