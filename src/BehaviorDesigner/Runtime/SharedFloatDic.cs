/*
 * Wraps a string-to-float dictionary as a behavior-tree shared variable, so the tree's untyped
 * GetValue/SetValue calls and the typed Value property read and write the same field.
 */
using UnityEngine;
using System;
using BehaviorDesigner.Runtime;
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class SharedFloatDic : SharedVariable
    {
        [SerializeField]
        Dictionary<string, float> mValue;

        public Dictionary<string, float> Value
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
            // Any object that is not a Dictionary<string, float> throws InvalidCastException here,
            // and null is stored as null.
            mValue = (Dictionary<string, float>)value;
        }

        public override string ToString()
        {
            // Shows the entry count, e.g. three entries give "3 Objects".
            return mValue == null ? "null" : mValue.Count.ToString() + " Objects";
        }

        public static implicit operator SharedFloatDic(Dictionary<string, float> value) 
        { 
            return new SharedFloatDic { Value = value }; 
        }
    }
}
