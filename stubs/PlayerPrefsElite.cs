// Stand-in for the PlayerPrefsElite package: values kept in PlayerPrefs under their own key, each signed with a check value.
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class PlayerPrefsElite
{
	static string secret = "";

	public static void setKeys(string[] keys)
	{
		secret = string.Join("|", keys ?? new string[0]);
	}

	static string Check(string key, string value)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(secret + "\n" + key + "\n" + value));
		return System.Convert.ToHexString(hash, 0, 12);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "#check", Check(key, PlayerPrefs.GetString(key)));
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>True only where the check value beside the key matches its value.</summary>
	public static bool VerifyInt(string key)
	{
		return Verify(key);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		PlayerPrefs.SetString(key + "#check", Check(key, PlayerPrefs.GetString(key)));
	}

	public static bool VerifyFloat(string key)
	{
		return Verify(key);
	}

	static bool Verify(string key)
	{
		return PlayerPrefs.GetString(key + "#check") == Check(key, PlayerPrefs.GetString(key));
	}
}
