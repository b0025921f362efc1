/*
 * Wraps a list of Vector3 points as a shared variable, so the tree's untyped accessors and the
 * typed Value property read and write the same list.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class SharedVec3List : SharedVariable
    {
        [SerializeField]
        List<Vector3> mValue;

        public List<Vector3> Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
        public override object GetValue()
        {
            return mValue;
        }
        public override void SetValue(object value)
        {
            // Any object that is not a List<Vector3> throws InvalidCastException here.
            mValue = (List<Vector3>)value;
        }

        public override string ToString()
        {
            // Reports only the element count, e.g. four points give "4 Objects".
            return mValue == null ? "null" : mValue.Count.ToString() + " Objects";
        }

        public static implicit operator SharedVec3List(List<Vector3> value) { return new SharedVec3List { Value = value }; }
    }
}
