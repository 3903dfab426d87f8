/// <summary>
/// A set of flags sent as the decimal text of an integer; bit i is flag i.
/// </summary>
public class Bitmap
{
	private ulong _bits;

	public Bitmap(string bitmap)
	{
		Reset(bitmap);
	}

	/// <summary>
	/// Replaces the flags; an empty or unreadable text clears them all.
	/// </summary>
	public void Reset(string bitmap)
	{
		if (!ulong.TryParse(bitmap, out _bits))
		{
			_bits = 0;
		}
	}

	public bool IsSet(int index)
	{
		return index >= 0 && index < 64 && (_bits & (1UL << index)) != 0;
	}
}
