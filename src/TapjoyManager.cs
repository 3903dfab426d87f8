/// <summary>
/// The analytics wrapper (event tracking and user properties). Its calls reach nothing: there is no
/// analytics service here, so every method only accepts its arguments and returns.
/// </summary>
public static class TapjoyManager
{
	public static void TrackEvent(string category, string name, long value)
	{
	}

	public static void TrackEvent(string category, string name, string parameter1 = null, string parameter2 = null, long value = 0)
	{
	}

	public static void SetAppDataVersion(string version)
	{
	}

	public static void SetUserLevel(int level)
	{
	}

	public static void SetUserFriendCount(int friendCount)
	{
	}

	public static void SetUserCohortVariable(int variableIndex, string value)
	{
	}
}
