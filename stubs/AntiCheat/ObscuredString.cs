// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredString) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A string that converts to and from string. A null string converts to a null ObscuredString and back.</summary>
    [Serializable]
    public sealed class ObscuredString
    {
        private string m_value;

        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString { m_value = value }; }
        public static implicit operator string(ObscuredString value) { return value == null ? null : value.m_value; }
    }
}
