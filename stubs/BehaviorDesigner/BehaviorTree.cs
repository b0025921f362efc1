// Stand-in for the Behavior Designer runtime used by the game's scripts: Behavior, BehaviorTree
// and ExternalBehaviorTree.
// A tree here is one sequence: its Tasks are run in order from the tree's Update. A task gets
// OnAwake once (just before its first OnStart), OnStart each time it is entered, then OnUpdate each
// frame while it returns Running; any other status ends it and the next task is entered in the same
// frame. After the last task the sequence starts again from the first on the next frame (a tree
// restarts by default). There are no composite nodes, so Failure does not stop the sequence.
// Adding a task sets its Owner and binds its shared-variable fields: a field whose variable has a
// Name is replaced by the tree's variable of that name (or, if the tree has none, becomes it), so
// the task and the tree share one instance; a null public or [SerializeField] field gets a new
// variable, as Unity's serialization never leaves one null. Tasks put straight into Tasks are bound
// when first run. The editor-made tree assets are not written, so a host declares variables with
// SetVariable / SetVariableValue and puts the tasks in with AddTask.
using System;
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class Behavior : MonoBehaviour
    {
        /// <summary>The sequence run each frame, in order. Not copied by Instantiate.</summary>
        [NonSerialized]
        public List<Task> Tasks = new List<Task>();

        VariableSet m_variables = new VariableSet();
        int m_index;
        bool m_entered;

        public SharedVariable GetVariable(string name) { return m_variables.Get(name); }
        public void SetVariable(string name, SharedVariable item) { m_variables.Set(name, item); }
        public void SetVariableValue(string name, object value) { m_variables.SetValue(name, value); }

        public void AddTask(Task task)
        {
            Bind(task);
            Tasks.Add(task);
        }

        void Bind(Task task)
        {
            task.Owner = this;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = task.GetType(); t != typeof(Task) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (!typeof(SharedVariable).IsAssignableFrom(f.FieldType)) continue;
                    var v = (SharedVariable)f.GetValue(task);
                    if (v == null)
                    {
                        if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.FieldType.IsAbstract)
                            f.SetValue(task, Activator.CreateInstance(f.FieldType));
                        continue;
                    }
                    if (string.IsNullOrEmpty(v.Name)) continue;
                    SharedVariable shared = GetVariable(v.Name);
                    if (shared == null) SetVariable(v.Name, v);
                    else if (f.FieldType.IsInstanceOfType(shared)) f.SetValue(task, shared);
                }
        }

        void Update()
        {
            if (m_index >= Tasks.Count) { m_index = 0; m_entered = false; }
            while (m_index < Tasks.Count)
            {
                Task task = Tasks[m_index];
                if (!m_entered)
                {
                    if (task.Owner != this) Bind(task);
                    if (!task.m_awake) { task.m_awake = true; task.OnAwake(); }
                    m_entered = true;
                    task.OnStart();
                }
                if (task.OnUpdate() == TaskStatus.Running) return;
                m_entered = false;
                m_index++;
            }
            m_index = 0;
        }
    }

    public class BehaviorTree : Behavior { }

    /// <summary>A tree asset, loaded from Resources by path. Its content is editor data, not kept here.</summary>
    public class ExternalBehaviorTree : UnityEngine.Object { }
}
