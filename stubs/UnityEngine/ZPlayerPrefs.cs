// Stand-in for the ZPlayerPrefs plug-in: a small replacement that encrypts keys and values with
// AES under a key derived from the password and salt given to Initialize, and keeps them in
// PlayerPrefs. A Get with another password and salt finds nothing and gives the default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    static readonly Dictionary<(string, string), byte[]> keys = new Dictionary<(string, string), byte[]>();
    static byte[] key;

    public static void Initialize(string password, string salt)
    {
        if (!keys.TryGetValue((password, salt), out key))
        {
            byte[] saltBytes = SHA256.HashData(Encoding.UTF8.GetBytes("zpp:" + salt));
            key = keys[(password, salt)] = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password ?? ""), saltBytes, 1000, HashAlgorithmName.SHA256, 32);
        }
    }

    static string Encrypt(string plain, bool deterministic)
    {
        using var aes = Aes.Create();
        aes.Key = key ?? throw new InvalidOperationException("ZPlayerPrefs.Initialize was not called");
        byte[] data = Encoding.UTF8.GetBytes(plain);
        byte[] iv = deterministic ? HMACSHA256.HashData(key, data)[..16] : RandomNumberGenerator.GetBytes(16);
        byte[] cipher = aes.EncryptCbc(data, iv);
        var all = new byte[16 + cipher.Length];
        iv.CopyTo(all, 0); cipher.CopyTo(all, 16);
        return Convert.ToBase64String(all);
    }

    static string Decrypt(string stored)
    {
        try
        {
            byte[] all = Convert.FromBase64String(stored);
            using var aes = Aes.Create();
            aes.Key = key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(all[16..], all[..16]));
        }
        catch (Exception) { return null; }
    }

    static string StoredKey(string k) => Encrypt(k, true);

    public static void SetString(string k, string value) => PlayerPrefs.SetString(StoredKey(k), Encrypt(value ?? "", false));
    public static void SetInt(string k, int value) => SetString(k, value.ToString(CultureInfo.InvariantCulture));
    public static void SetFloat(string k, float value) => SetString(k, value.ToString(CultureInfo.InvariantCulture));

    public static string GetString(string k, string defaultValue = "")
    {
        string sk = StoredKey(k);
        return PlayerPrefs.HasKey(sk) ? Decrypt(PlayerPrefs.GetString(sk)) ?? defaultValue : defaultValue;
    }
    public static int GetInt(string k, int defaultValue = 0, bool isDecrypt = true) =>
        int.TryParse(GetString(k, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
    public static float GetFloat(string k, float defaultValue = 0, bool isDecrypt = true) =>
        float.TryParse(GetString(k, null), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
    public static bool HasKey(string k) => PlayerPrefs.HasKey(StoredKey(k));
}
