// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>An int that converts to and from int; a default instance holds 0.</summary>
    [Serializable]
    public struct ObscuredInt
    {
        private int m_value;

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt { m_value = value }; }
        public static implicit operator int(ObscuredInt value) { return value.m_value; }

        public override string ToString() { return m_value.ToString(); }
    }
}
