// Small working replacement for EncryptedPlayerPrefs, the third-party script that keeps values in
// PlayerPrefs under other key names with a check value. A plain PlayerPrefs value of the same name,
// a missing or an altered value reads 0.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs {

	static string Otisk (string text) {
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("koza:" + text)));
	}

	static void Uloz (string klic, string hodnota) {
		PlayerPrefs.SetString(Otisk(klic), hodnota + ":" + Otisk(klic + hodnota));
	}

	static double Nacti (string klic, char typ) {
		string s = PlayerPrefs.GetString(Otisk(klic));
		int i = s.LastIndexOf(':');
		double v;
		if (i < 1 || s[0] != typ || Otisk(klic + s.Substring(0, i)) != s.Substring(i + 1))
			return 0;
		return double.TryParse(s.Substring(1, i - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static void SetInt (string key, int value) { Uloz(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
	public static int GetInt (string key) { return (int)Nacti(key, 'i'); }
	public static void SetFloat (string key, float value) { Uloz(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }
	public static float GetFloat (string key) { return (float)Nacti(key, 'f'); }
}
