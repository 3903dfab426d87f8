using System;
using System.Text;

/// <summary>
/// The request-body cipher. The form text's UTF-8 bytes are XORed with the 8 bytes of the time
/// argument (the client's server time in ms, big-endian), cycled. The R field that carries the
/// same time sits inside the ciphered text, so the key travels in the clear as the body's first
/// 8 bytes; the server reads it there and reverses the XOR with DecodeBytes.
/// </summary>
public class XorCipher
{
	private const int KeyLength = 8;

	public byte[] EncodeBytes(string data, long timeMs)
	{
		byte[] text = Encoding.UTF8.GetBytes(data ?? string.Empty);
		byte[] result = new byte[KeyLength + text.Length];
		for (int i = 0; i < KeyLength; ++i)
		{
			result[i] = (byte)(timeMs >> (8 * (KeyLength - 1 - i)));
		}
		for (int i = 0; i < text.Length; ++i)
		{
			result[KeyLength + i] = (byte)(text[i] ^ result[i % KeyLength]);
		}
		return result;
	}

	/// <summary>
	/// The text EncodeBytes ciphered; a body shorter than the key gives the empty string.
	/// </summary>
	public string DecodeBytes(byte[] data)
	{
		if (data == null || data.Length < KeyLength)
		{
			return string.Empty;
		}
		byte[] text = new byte[data.Length - KeyLength];
		for (int i = 0; i < text.Length; ++i)
		{
			text[i] = (byte)(data[KeyLength + i] ^ data[i % KeyLength]);
		}
		return Encoding.UTF8.GetString(text);
	}
}
