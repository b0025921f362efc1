// Stand-in for the Behavior Designer runtime used by the game's scripts: the task base classes
// (Task, Action, Conditional), TaskStatus and the TaskCategory attribute.
// A task is a plain object run by the Behavior (Owner) it was added to; gameObject, transform and
// GetComponent are the owner's. See BehaviorTree.cs for the order of OnAwake, OnStart and OnUpdate.
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Failure, Success, Running }

    public abstract class Task
    {
        internal bool m_awake;

        /// <summary>The tree running this task; set when the task is added to it.</summary>
        public Behavior Owner { get; internal set; }
        public GameObject gameObject { get { return Owner == null ? null : Owner.gameObject; } }
        public Transform transform { get { return Owner == null ? null : Owner.transform; } }

        public T GetComponent<T>() { return Owner.GetComponent<T>(); }

        /// <summary>Once, before the task's first OnStart.</summary>
        public virtual void OnAwake() { }
        /// <summary>Each time the task is entered.</summary>
        public virtual void OnStart() { }
        /// <summary>Each frame while the task runs; Running keeps it running.</summary>
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
    }

    public abstract class Action : Task { }

    public abstract class Conditional : Task { }

    /// <summary>The folder the editor lists the task under, e.g. "Enemy/PVP".</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class TaskCategoryAttribute : Attribute
    {
        public TaskCategoryAttribute(string category) { }
    }
}
