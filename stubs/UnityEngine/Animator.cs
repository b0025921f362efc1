// Stand-in for the Unity engine: Animator without a controller. It keeps the current state of each
// layer: CrossFade sets it at once and plays it from the start, and its normalizedTime advances each
// frame after Update by deltaTime * speed over a state length of 1 s. A state is named
// "Layer.State"; "Base Layer" (or "BaseLayer") and a name with no layer are layer 0, other layers
// are numbered in the order they are first named. Bool parameters are kept by name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string m_fullPath, m_name;
        internal float m_normalizedTime;

        /// <summary>Whole part: the loops done; fraction: the progress in the current loop.</summary>
        public float normalizedTime { get { return m_normalizedTime; } }
        /// <summary>True for the full path "Layer.State" or the state's own name.</summary>
        public bool IsName(string name) { return name != null && (name == m_fullPath || name == m_name); }
    }

    public class Animator : Behaviour
    {
        internal const float StateLength = 1;
        public float speed = 1;
        // Not copied by Instantiate: a copy starts with no state, as in Unity.
        Dictionary<int, AnimatorStateInfo> m_states = new Dictionary<int, AnimatorStateInfo>();
        Dictionary<string, int> m_layers = new Dictionary<string, int> { { "Base Layer", 0 }, { "BaseLayer", 0 } };
        Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        static Animator() { UnityHost.Frame += Step; }

        public void CrossFade(string stateName, float transitionDuration)
        {
            int cut = stateName.LastIndexOf('.');
            int layer = 0;
            if (cut >= 0)
            {
                string layerName = stateName.Substring(0, cut);
                if (!m_layers.TryGetValue(layerName, out layer)) m_layers[layerName] = layer = m_layers.Values.Max() + 1;
            }
            m_states[layer] = new AnimatorStateInfo { m_fullPath = stateName, m_name = stateName.Substring(cut + 1) };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            m_states.TryGetValue(layerIndex, out info);
            return info;
        }

        public void SetBool(string name, bool value) { m_bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_bools.TryGetValue(name, out v) && v; }

        static void Step()
        {
            foreach (Animator a in FindObjectsOfType<Animator>())
            {
                if (!a.m_enabled) continue;
                foreach (int layer in a.m_states.Keys.ToArray())
                {
                    AnimatorStateInfo info = a.m_states[layer];
                    info.m_normalizedTime += Time.deltaTime * a.speed / StateLength;
                    a.m_states[layer] = info;
                }
            }
        }
    }
}
