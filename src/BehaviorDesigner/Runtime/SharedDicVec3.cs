using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    /// <summary>The covers' blindages by position, as the enemy tasks share them.</summary>
    [Serializable]
    public class SharedDicVec3 : SharedVariable<Dictionary<Vector3, Blindage>> { }
}
