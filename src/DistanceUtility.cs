using UnityEngine;

namespace Base
{
    /// <summary>
    /// Distance tests without the square root.
    /// </summary>
    public class DistanceUtility
    {
        public static bool DistanceIsLess(Vector3 _a, Vector3 _b, float _distance)
        {
            return (_a - _b).sqrMagnitude < _distance * _distance;
        }
    }
}
