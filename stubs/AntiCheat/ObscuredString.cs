// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredString) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A string whose characters are kept XOR'ed with a key. A null string converts to a null ObscuredString and back.</summary>
    [Serializable]
    public sealed class ObscuredString : IEquatable<ObscuredString>
    {
        private static char s_cryptoKey = (char)0x5A3C;

        private char[] m_hiddenChars;

        private ObscuredString(string value)
        {
            m_hiddenChars = Xor(value.ToCharArray());
        }

        private static char[] Xor(char[] chars)
        {
            for (int i = 0; i < chars.Length; i++)
                chars[i] = (char)(chars[i] ^ s_cryptoKey);
            return chars;
        }

        public string GetDecrypted()
        {
            return new string(Xor((char[])m_hiddenChars.Clone()));
        }

        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString value) { return value == null ? null : value.GetDecrypted(); }

        public bool Equals(ObscuredString other) { return !ReferenceEquals(other, null) && GetDecrypted() == other.GetDecrypted(); }
        public override bool Equals(object obj) { return Equals(obj as ObscuredString); }
        public override int GetHashCode() { return GetDecrypted().GetHashCode(); }
        public override string ToString() { return GetDecrypted(); }
    }
}
