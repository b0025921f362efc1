// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>An int kept XOR'ed with a key; a default instance holds 0.</summary>
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        private static int s_cryptoKey = 444444;

        private int m_currentCryptoKey;
        private int m_hiddenValue;

        private ObscuredInt(int value)
        {
            m_currentCryptoKey = s_cryptoKey;
            m_hiddenValue = value ^ s_cryptoKey;
        }

        public int GetDecrypted()
        {
            return m_hiddenValue ^ m_currentCryptoKey;
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.GetDecrypted(); }

        public static ObscuredInt operator ++(ObscuredInt input) { return new ObscuredInt(input.GetDecrypted() + 1); }
        public static ObscuredInt operator --(ObscuredInt input) { return new ObscuredInt(input.GetDecrypted() - 1); }

        public bool Equals(ObscuredInt other) { return GetDecrypted() == other.GetDecrypted(); }
        public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
        public override int GetHashCode() { return GetDecrypted().GetHashCode(); }
        public override string ToString() { return GetDecrypted().ToString(); }
    }
}
