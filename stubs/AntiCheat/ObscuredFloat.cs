// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A float whose bits are kept XOR'ed with a key; a default instance holds 0.</summary>
    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        private static int s_cryptoKey = 230887;

        private int m_currentCryptoKey;
        private int m_hiddenValue;

        private ObscuredFloat(float value)
        {
            m_currentCryptoKey = s_cryptoKey;
            m_hiddenValue = BitConverter.SingleToInt32Bits(value) ^ s_cryptoKey;
        }

        public float GetDecrypted()
        {
            return BitConverter.Int32BitsToSingle(m_hiddenValue ^ m_currentCryptoKey);
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.GetDecrypted(); }

        public static ObscuredFloat operator ++(ObscuredFloat input) { return new ObscuredFloat(input.GetDecrypted() + 1f); }
        public static ObscuredFloat operator --(ObscuredFloat input) { return new ObscuredFloat(input.GetDecrypted() - 1f); }

        public bool Equals(ObscuredFloat other) { return GetDecrypted().Equals(other.GetDecrypted()); }
        public override bool Equals(object obj) { return obj is ObscuredFloat && Equals((ObscuredFloat)obj); }
        public override int GetHashCode() { return GetDecrypted().GetHashCode(); }
        public override string ToString() { return GetDecrypted().ToString(); }
    }
}
