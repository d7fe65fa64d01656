using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES for SecurePlayerPrefs: the key and IV come from the MD5 of the password, text in and
/// Base64 text out.
/// </summary>
public class DESEncryption
{
	public string Encrypt(string value, string password)
	{
		using (DES des = CreateDES(password))
		using (ICryptoTransform encryptor = des.CreateEncryptor())
		{
			byte[] plain = Encoding.UTF8.GetBytes(value);
			return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	// False, with an empty string, for text that does not decrypt with this password.
	public bool TryDecrypt(string value, string password, out string decrypted)
	{
		decrypted = string.Empty;
		try
		{
			using (DES des = CreateDES(password))
			using (ICryptoTransform decryptor = des.CreateDecryptor())
			{
				byte[] cipher = Convert.FromBase64String(value);
				decrypted = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
				return true;
			}
		}
		catch (CryptographicException)
		{
			return false;
		}
		catch (FormatException)
		{
			return false;
		}
	}

	static DES CreateDES(string password)
	{
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
		byte[] key = new byte[8];
		byte[] iv = new byte[8];
		Array.Copy(hash, 0, key, 0, 8);
		Array.Copy(hash, 8, iv, 0, 8);
		DES des = DES.Create();
		des.Key = key;
		des.IV = iv;
		return des;
	}
}
