// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A bool that converts to and from bool; a default instance holds false.</summary>
    [Serializable]
    public struct ObscuredBool
    {
        private bool m_value;

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool { m_value = value }; }
        public static implicit operator bool(ObscuredBool value) { return value.m_value; }
    }
}
