// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs) used by the game's scripts.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// PlayerPrefs with obscured values: an int is kept XOR'ed with a key under its own prefs key.
    /// A key only ever written by plain PlayerPrefs is read as its plain value.
    /// </summary>
    public static class ObscuredPrefs
    {
        private const string m_keyPrefix = "ObscuredPrefs.";
        private const int m_cryptoKey = 0x2E5F1B;

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(m_keyPrefix + key, value ^ m_cryptoKey);
        }

        public static int GetInt(string key, int defaultValue)
        {
            if (PlayerPrefs.HasKey(m_keyPrefix + key))
                return PlayerPrefs.GetInt(m_keyPrefix + key, 0) ^ m_cryptoKey;
            return PlayerPrefs.GetInt(key, defaultValue);
        }
    }
}
