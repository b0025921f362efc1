/*
 * Wraps a list of strings as a shared variable, so the tree's untyped accessors and the typed
 * Value property read and write the same list.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    class SharedListStr : SharedVariable
    {
        [SerializeField]
        List<string> mValue;

        public List<string> Value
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
            // Any object that is not a List<string> throws InvalidCastException here, and null is
            // stored as is.
            mValue = (List<string>)value;
        }

        public override string ToString()
        {
            return mValue == null ? "null" : mValue.Count.ToString() + " Objects";
        }

        /// <summary>
        /// Lets a plain List&lt;string&gt; be assigned where the shared variable is expected, and
        /// the new wrapper holds that same list.
        /// </summary>
        public static implicit operator SharedListStr(List<string> value) { return new SharedListStr { Value = value }; }

    }
}
