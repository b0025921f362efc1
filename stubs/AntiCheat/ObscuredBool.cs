// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A bool kept as an int XOR'ed with a key; a default instance holds false.</summary>
    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        private static int s_cryptoKey = 215;

        private int m_currentCryptoKey;
        private int m_hiddenValue;

        private ObscuredBool(bool value)
        {
            m_currentCryptoKey = s_cryptoKey;
            m_hiddenValue = (value ? 1 : 0) ^ s_cryptoKey;
        }

        public bool GetDecrypted()
        {
            return (m_hiddenValue ^ m_currentCryptoKey) != 0;
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.GetDecrypted(); }

        public bool Equals(ObscuredBool other) { return GetDecrypted() == other.GetDecrypted(); }
        public override bool Equals(object obj) { return obj is ObscuredBool && Equals((ObscuredBool)obj); }
        public override int GetHashCode() { return GetDecrypted().GetHashCode(); }
        public override string ToString() { return GetDecrypted().ToString(); }
    }
}
