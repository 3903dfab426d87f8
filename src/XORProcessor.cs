/// <summary>
/// The decoder of the encrypted asset files (.qt, .qj, ...). These files are the code hiding its
/// resources, so no working decoder is written: DecodeByte returns null, which the callers treat
/// as unreadable. The tables ship as plain text instead (the Windows-editor branch).
/// </summary>
public static class XORProcessor
{
	public static byte[] DecodeByte(byte[] encoded)
	{
		return null;
	}
}
