/*
 * Static helpers with no shared state: a 0 to 100 password strength score, packing strings into
 * zero-padded byte buffers of a fixed size, and joining or splitting byte arrays; none of the
 * methods call one another.
 */
using System;
using System.Web;
using System.Text;
using System.Security.Cryptography;

public class AllShared
{
	/// <summary>Where the HDGUARD.master program lives, for the tools that run beside it.</summary>
	public static class HDGUARDmaster
	{
		public static string PathApplication { get; set; }
	}

	/// <summary>
	/// Adds 33 once for each class present (upper, lower, digit, other) and caps the sum at 100, so
	/// three classes give 99. Lengths 1 to 7 are then scaled down, longer passwords keep the class
	/// score, an empty string gives 0, and null throws.
	/// </summary>
	public static byte HowSecureIsMyPassword(string inPassword)
	{
		byte ret = 0;

		if (inPassword.Length > 0)
		{
			bool upper, lower, num, special;

			upper = lower = num = special = false;

			foreach (char c in inPassword)
			{
				if (c >= 'A' && c <= 'Z')
				{
					if (!upper)
					{
						upper = true;
						ret += 33;
					}
				}
				else if (c >= 'a' && c <= 'z')
				{
					if (!lower)
					{
						lower = true;
						ret += 33;
					}
				}
				else if (c >= '0' && c <= '9')
				{
					if (!num)
					{
						num = true;
						ret += 33;
					}
				}
				else
				{
					if (!special)
					{
						special = true;
						ret += 33;
					}
				}
			}

			if (ret > 100)
			{
				ret = 100;
			}

			// Apart from length 1, ret is divided as an integer before the cast, so for "Ab1"
			// 99/32 = 3, then 3*3 = 9.
			switch (inPassword.Length)
			{
				case 1:
					ret = (byte)Math.Round((Decimal)ret / 128);
					break;
				case 2:
					ret = (byte)Math.Round((Decimal)(ret / 64) * 2);
					break;
				case 3:
					ret = (byte)Math.Round((Decimal)(ret / 32) * 3);
					break;
				case 4:
					ret = (byte)Math.Round((Decimal)(ret / 16) * 4);
					break;
				case 5:
					ret = (byte)Math.Round((Decimal)(ret / 8) * 5);
					break;
				case 6:
					ret = (byte)Math.Round((Decimal)(ret / 8) * 6);
					break;
				case 7:
					ret = (byte)Math.Round((Decimal)(ret / 8) * 7);
					break;
			}
		}

		return ret;
	}

	/// <summary>
	/// Writes the UTF-16 little-endian bytes into exactly inCount bytes, truncating or
	/// zero-padding; "AB" with inCount 6 gives 41 00 42 00 00 00.
	/// </summary>
	static public void InsertUnicodeStringWithFixedLength(out Byte[] outByteArray, string inString, int inCount)
	{
		Byte[] tempString;

		if (inString != null && inString.Length > 0)
		{
			System.Text.UnicodeEncoding tempUnicodeEncoding = new System.Text.UnicodeEncoding();
			tempString = tempUnicodeEncoding.GetBytes(inString);
		}
		else
		{
			tempString = new Byte[0];
		}
		outByteArray = new Byte[inCount];
		for (int i = 0; tempString != null && i < tempString.Length && i < inCount; i++)
		{
			try
			{
				outByteArray[i] = Convert.ToByte(tempString[i]);
			}
			catch
			{
				outByteArray[i] = 0;
			}
		}
	}

	/// <summary>
	/// One byte per char, stopping at a NUL char; a char above 255 makes Convert.ToByte throw, and
	/// that byte is written as 0.
	/// </summary>
	static public void InsertStringWithFixedLength(out Byte[] outByteArray, string inString, int inCount)
	{
		outByteArray = new Byte[inCount];
		for (int i = 0; inString != null && i < inString.Length && inString[i] != 0 && i < inCount; i++)
		{
			try
			{
				outByteArray[i] = Convert.ToByte(inString[i]);
			}
			catch
			{
				outByteArray[i] = 0;
			}
		}
	}

	/// <summary>
	/// A null argument throws inside the try, so an empty array is returned.
	/// </summary>
	static public Byte[] CombineByteArrays(Byte[] byteArrA, Byte[] byteArrB)
	{
		try
		{
			Byte[] byteArr = new Byte[byteArrA.Length + byteArrB.Length];
			System.Buffer.BlockCopy(byteArrA, 0, byteArr, 0, byteArrA.Length);
			System.Buffer.BlockCopy(byteArrB, 0, byteArr, byteArrA.Length, byteArrB.Length);
			return (byteArr);
		}
		catch
		{
			return (new Byte[0]);
		}
	}

	/// <summary>
	/// The split length must lie between 0 and the input length or allocation or copying throws;
	/// true is the only value returned.
	/// </summary>
	static public bool SeperateByteArray(Byte[] inByteArr, out Byte[] outByteArrA, int inLengthByteArrA, out Byte[] outByteArrB)
	{
		byte[] byteArrA = new byte[inLengthByteArrA], byteArrB = new byte[inByteArr.Length - inLengthByteArrA];
		System.Buffer.BlockCopy(inByteArr, 0, byteArrA, 0, byteArrA.Length);
		System.Buffer.BlockCopy(inByteArr, inLengthByteArrA, byteArrB, 0, byteArrB.Length);
		outByteArrA = byteArrA;
		outByteArrB = byteArrB;
		return (true);
	}
}
