// Stand-in for Code Stage Anti-Cheat Toolkit: ObscuredInt, an int kept XOR-ed with a random key in memory.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Only hides the value with a random XOR key per value. Unlike the real type, it never reports
    /// tampering to a cheating detector.
    /// </summary>
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        static readonly Random keys = new Random();
        readonly int key, hidden;

        ObscuredInt(int value)
        {
            lock (keys) key = keys.Next(int.MinValue, int.MaxValue);
            hidden = value ^ key;
        }

        int Value { get { return hidden ^ key; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }
        public static ObscuredInt operator ++(ObscuredInt v) { return new ObscuredInt(v.Value + 1); }
        public static ObscuredInt operator --(ObscuredInt v) { return new ObscuredInt(v.Value - 1); }

        public bool Equals(ObscuredInt other) { return Value == other.Value; }
        public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }
    }
}
