// Replacement for ZPlayerPrefs (encrypted PlayerPrefs): the same keys over PlayerPrefs, unencrypted.
using UnityEngine;

public static class ZPlayerPrefs
{
    public static int GetInt(string key) => PlayerPrefs.GetInt(key);
    public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
    public static float GetFloat(string key) => PlayerPrefs.GetFloat(key);
    public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);
}
