// Stand-in for the Behavior Designer runtime used by the game's scripts: shared variables
// (SharedVariable, SharedVariable<T> and the built-in SharedInt, SharedFloat, SharedBool,
// SharedString, SharedVector3, SharedTransform) and the GlobalVariables that every tree sees.
// A variable is one object held by name: GetVariable hands out that instance, SetVariableValue
// changes its value in place, so a task that kept it sees the change. SetVariableValue on a missing
// name creates a built-in variable from the value's type (int, float, bool, string, Vector3,
// Transform), as the tree asset that would declare it is not written here; other values (null,
// enums, lists) are not created and only log a warning: declare those with SetVariable.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public abstract class SharedVariable
    {
        [SerializeField]
        string mName;

        /// <summary>The tree variable this stands for; empty for a task's own constant.</summary>
        public string Name { get { return mName; } set { mName = value; } }

        public abstract object GetValue();
        public abstract void SetValue(object value);
    }

    [Serializable]
    public abstract class SharedVariable<T> : SharedVariable
    {
        [SerializeField]
        protected T mValue;

        public T Value { get { return mValue; } set { mValue = value; } }

        public override object GetValue() { return mValue; }
        /// <summary>null stores the default; a value of another type throws InvalidCastException.</summary>
        public override void SetValue(object value) { mValue = value == null ? default(T) : (T)value; }
        public override string ToString() { return mValue == null ? "null" : mValue.ToString(); }
    }

    [Serializable]
    public class SharedInt : SharedVariable<int> { }

    [Serializable]
    public class SharedFloat : SharedVariable<float>
    {
        public static implicit operator SharedFloat(float value) { return new SharedFloat { mValue = value }; }
    }

    [Serializable]
    public class SharedBool : SharedVariable<bool>
    {
        public static implicit operator SharedBool(bool value) { return new SharedBool { mValue = value }; }
    }

    [Serializable]
    public class SharedString : SharedVariable<string>
    {
        public static implicit operator SharedString(string value) { return new SharedString { mValue = value }; }
    }

    [Serializable]
    public class SharedVector3 : SharedVariable<Vector3> { }

    [Serializable]
    public class SharedTransform : SharedVariable<Transform>
    {
        public static implicit operator SharedTransform(Transform value) { return new SharedTransform { mValue = value }; }
    }

    /// <summary>Variables by name, as a tree or the global set holds them.</summary>
    internal class VariableSet
    {
        Dictionary<string, SharedVariable> m_variables = new Dictionary<string, SharedVariable>();

        public SharedVariable Get(string name)
        {
            SharedVariable v;
            return name != null && m_variables.TryGetValue(name, out v) ? v : null;
        }

        public void Set(string name, SharedVariable item)
        {
            if (item == null) { m_variables.Remove(name); return; }
            item.Name = name;
            m_variables[name] = item;
        }

        public void SetValue(string name, object value)
        {
            SharedVariable v = Get(name);
            if (v == null)
            {
                v = Create(value);
                if (v == null) { Debug.LogWarning("No shared variable " + name + " to set to " + (value ?? "null")); return; }
                Set(name, v);
            }
            v.SetValue(value);
        }

        static SharedVariable Create(object value)
        {
            if (value is int) return new SharedInt();
            if (value is float) return new SharedFloat();
            if (value is bool) return new SharedBool();
            if (value is string) return new SharedString();
            if (value is Vector3) return new SharedVector3();
            if (value is Transform) return new SharedTransform();
            return null;
        }
    }

    /// <summary>The variables every tree can read, e.g. "m_allNextTarget".</summary>
    public class GlobalVariables
    {
        static GlobalVariables s_instance = new GlobalVariables();
        VariableSet m_variables = new VariableSet();

        public static GlobalVariables Instance { get { return s_instance; } }

        public SharedVariable GetVariable(string name) { return m_variables.Get(name); }
        public void SetVariable(string name, SharedVariable item) { m_variables.Set(name, item); }

        /// <summary>Empties the global variables; UnityHost.Reset calls it between tests.</summary>
        internal static void Reset() { s_instance.m_variables = new VariableSet(); }
    }
}
