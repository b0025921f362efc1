// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat) used by the game's scripts.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>A float that converts to and from float; a default instance holds 0.</summary>
    [Serializable]
    public struct ObscuredFloat
    {
        private float m_value;

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat { m_value = value }; }
        public static implicit operator float(ObscuredFloat value) { return value.m_value; }
    }
}
