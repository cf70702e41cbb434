namespace LandeVio.Core.Label
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// The design lock saved with a design: when protected, only the password given to
	/// <see cref="Protect"/> unlocks it. Only a salted hash of the password is kept.
	/// </summary>
	[Serializable]
	public sealed class LabelProtectData
	{
		private byte[] salt;
		private byte[] hash;

		public bool IsProtected { get; private set; }

		public void Protect(string password)
		{
			salt = new byte[16];
			using (var random = RandomNumberGenerator.Create())
			{
				random.GetBytes(salt);
			}
			hash = Hash(salt, password);
			IsProtected = true;
		}

		/// <summary>Removes the lock when the password matches; returns whether it did.</summary>
		public bool Unprotect(string password)
		{
			if (!IsProtected)
			{
				return true;
			}
			byte[] candidate = Hash(salt, password);
			int difference = candidate.Length ^ hash.Length;
			for (int i = 0; i < Math.Min(candidate.Length, hash.Length); i++)
			{
				difference |= candidate[i] ^ hash[i];
			}
			if (difference != 0)
			{
				return false;
			}
			IsProtected = false;
			salt = null;
			hash = null;
			return true;
		}

		private static byte[] Hash(byte[] salt, string password)
		{
			byte[] text = Encoding.UTF8.GetBytes(password ?? string.Empty);
			var input = new byte[salt.Length + text.Length];
			Buffer.BlockCopy(salt, 0, input, 0, salt.Length);
			Buffer.BlockCopy(text, 0, input, salt.Length, text.Length);
			using (var sha = SHA256.Create())
			{
				return sha.ComputeHash(input);
			}
		}
	}
}
