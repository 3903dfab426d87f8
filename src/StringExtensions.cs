/// <summary>
/// Static helper whose IsNullOrEmpty defers to string.IsNullOrEmpty, returning true for null or
/// zero-length strings.
/// </summary>
public static class StringExtensions
{
	public static bool IsNullOrEmpty(string value)
	{
		return string.IsNullOrEmpty(value);
	}
}
