using System;
using System.Text;

namespace Erp
{
	/// <summary>
	/// Encrypts passwords for storing (Connect.ini, the client's password) and decrypts them
	/// again. The form is "[key1=" + eight hex digits of a random start value + "]" + the UTF-8
	/// bytes of the text, each XORed with the next byte of a stream drawn from that start value
	/// and the program's key, as hex digits. This keeps passwords from being read at a glance;
	/// it is no protection against someone who has this code.
	/// </summary>
	public class Encryption
	{
		private const string key = "Renverio";
		private static Random random = new Random();

		public static string encrypt(string text)
		{
			uint start = (uint)random.Next() ^ (uint)Environment.TickCount;
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			StringBuilder result = new StringBuilder("[key1=" + start.ToString("x8") + "]");

			apply(bytes, start);
			foreach(byte b in bytes)
				result.Append(b.ToString("x2"));

			return result.ToString();
		}

		/// <summary>
		/// Text that does not start with "[key1=" was stored unencrypted and comes back as it is.
		/// </summary>
		public static string decrypt(string text)
		{
			if(text == null || !text.StartsWith("[key1="))
				return text;

			int end = text.IndexOf(']');
			uint start = Convert.ToUInt32(text.Substring(6, end - 6), 16);
			byte[] bytes = new byte[(text.Length - end - 1) / 2];

			for(int n = 0; n < bytes.Length; n++)
				bytes[n] = Convert.ToByte(text.Substring(end + 1 + 2 * n, 2), 16);
			apply(bytes, start);

			return Encoding.UTF8.GetString(bytes);
		}

		private static void apply(byte[] bytes, uint state)
		{
			for(int n = 0; n < bytes.Length; n++)
			{
				state = state * 1103515245 + 12345;
				bytes[n] ^= (byte)((state >> 16) ^ key[n % key.Length]);
			}
		}
	}
}
