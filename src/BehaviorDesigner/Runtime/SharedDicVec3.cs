using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class SharedDicVec3 : SharedVariable
    {
        [SerializeField]
        Dictionary<Vector3, Blindage> mValue;

        public Dictionary<Vector3, Blindage> Value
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
            mValue = (Dictionary<Vector3, Blindage>)value;
        }
    }
}
