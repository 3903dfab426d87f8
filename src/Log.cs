/// <summary>
/// Short log calls: D debug, W warning.
/// </summary>
public static class Log
{
	public static void D(object message)
	{
		DebugWrapper.Log(message);
	}

	public static void W(object message)
	{
		DebugWrapper.LogWarning(message);
	}
}
