using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurePlayerPrefs
{
    public static void SetString(string key, string value, string password)
    {
        // Create DESEncryption class.
        DESEncryption desEncryption = new DESEncryption();

        // Create secure key.
        string secureKey = GenerateMD5(key);

        // Encrypt.
        string encrypted = desEncryption.Encrypt(value, password);

        // Save the value.
        PlayerPrefs.SetString(secureKey, encrypted);
    }

    public static string GetString(string key, string password)
    {
        // Create secure key.
        string secureKey = GenerateMD5(key);

        if (PlayerPrefs.HasKey(secureKey))
        {
            // Create DESEncryption class.
            DESEncryption desEncryption = new DESEncryption();

            // Get the encrypted value.
            string value = PlayerPrefs.GetString(secureKey);

            // Decrypt.
            string decrypted;
            desEncryption.TryDecrypt(value, password, out decrypted);

            return decrypted;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Gets the string value with the given key.
    /// </summary>
    public static string GetString(string key, string defaultValue, string password)
    {
        if (HasKey(key))
        {
            return GetString(key, password);
        }
        else
        {
            return defaultValue;
        }
    }

    public static bool HasKey(string key)
    {
        // Create secure key.
        string secureKey = GenerateMD5(key);
        return PlayerPrefs.HasKey(secureKey);
    }

    static string GenerateMD5(string text)
    {
        // Create MD5 object.
        MD5 md5 = MD5.Create();

        // Convert string to byte array.
        byte[] bytes = Encoding.UTF8.GetBytes(text);

        // Compute hash.
        byte[] hash = md5.ComputeHash(bytes);

        // Create the result string.
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            result.Append(hash[i].ToString("X2"));
        }


        return result.ToString();
    }
}
