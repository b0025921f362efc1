/*
 * Wraps a list of Vector4 values as a shared variable, so the tree's untyped accessors and the
 * typed Value property read and write the same list.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class SharedVec4List : SharedVariable
    {
        [SerializeField]
        List<Vector4> mValue;

        public List<Vector4> Value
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
            mValue = (List<Vector4>)value;
        }

        public override string ToString()
        {
            return mValue == null ? "null" : mValue.Count.ToString() + " Objects";
        }

        /// <summary>
        /// The conversion takes a Vector3 list and builds a new Vector4 list, with each w set to 0
        /// by Unity's implicit cast. A null list gives a null value.
        /// </summary>
        public static implicit operator SharedVec4List(List<Vector3> value) { return new SharedVec4List { Value = value == null ? null : value.ConvertAll(v => (Vector4)v) }; }
    }
}
