// Hot-update script classes: Hotfix.Start loads this test assembly a second time as the hot-update
// assembly, so these run as script types and report what they are handed through Debug.Log.
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using GameFramework.GameFrameworkLog;
using GarnoTix.UI;
using ProtoBuf;
using UnityEngine;

namespace UnityGameMain.Tests.Scripts
{
    /// <summary>
    /// Each message is prefixed with "script" and the level, so tests can tell this helper's output
    /// apart in the captured logs.
    /// </summary>
    public class ScriptLogHelper : ILogHelper
    {
        public void Log(GameFrameworkLogLevel level, object message) => Debug.Log($"script {level} {message}");
    }

    public class ScriptItem : ItemBase
    {
        /// <summary>
        /// Every callback logs its name and arguments, so a test can check both which calls reached
        /// the script item and in what order.
        /// </summary>
        public override void Init(GameObject gameObject, Transform transform) => Debug.Log($"Init {gameObject.name} {transform.name}");
        public override void OnItemClick() => Debug.Log("OnItemClick");
        public override void OnSelectChange() => Debug.Log("OnSelectChange");
        public override void OnDataChange(object data) => Debug.Log($"OnDataChange {data}");
        public override void OnItemTweenComplete() => Debug.Log("OnItemTweenComplete");
        public override void OnAllTweenComplete() => Debug.Log("OnAllTweenComplete");
        public override void OnOpen() => Debug.Log("OnOpen");
        public override void OnClose() => Debug.Log("OnClose");
        public override void OnUpdate(float elapseSeconds, float realElapseSeconds) => Debug.Log($"OnUpdate {elapseSeconds} {realElapseSeconds}");
    }

    /// <summary>Yields 1 then 2.</summary>
    public class ScriptEnumerator : IEnumerator<object>
    {
        /// <summary>
        /// Starts at 0, so Current reads 0 before the first MoveNext or after Reset.
        /// </summary>
        int m_Index;
        public object Current => m_Index;
        /// <summary>
        /// Pre-increments before comparing: the calls return true with Current 1, true with Current
        /// 2, then false as the index reaches 3 and keeps growing.
        /// </summary>
        public bool MoveNext() => ++m_Index <= 2;
        public void Reset() => m_Index = 0;
        /// <summary>
        /// Disposal is logged so tests can check that the enumerator was disposed.
        /// </summary>
        public void Dispose() => Debug.Log("Dispose");
    }

    public class ScriptEnumerable : IEnumerable
    {
        public IEnumerator GetEnumerator() => new ScriptEnumerator();
    }

    /// <summary>Sorts ints from largest to smallest.</summary>
    public class ScriptComparer : IComparer
    {
        /// <summary>
        /// The operands are swapped, so larger values sort first; for example, Compare(1, 2) is
        /// positive. Arguments that are not boxed ints throw InvalidCastException.
        /// </summary>
        public int Compare(object x, object y) => ((int)y).CompareTo((int)x);
    }

    /// <summary>Compares as the number 5.</summary>
    public class ScriptComparable : System.IComparable
    {
        /// <summary>
        /// Always compares 5 against the argument: CompareTo(3) is positive, CompareTo(5) is 0 and
        /// CompareTo(9) is negative.
        /// </summary>
        public int CompareTo(object obj) => 5.CompareTo((int)obj);
    }

    public class ScriptMessage : IExtensible
    {
        /// <summary>
        /// This is the extension storage for ProtoBuf; it stays null until GetExtensionObject asks
        /// for it with createIfMissing set.
        /// </summary>
        IExtension m_Extension;
        /// <summary>
        /// Passes the field by ref, so ProtoBuf's helper can create the extension and store it
        /// here.
        /// </summary>
        public IExtension GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref m_Extension, createIfMissing);
    }

    /// <summary>
    /// It has no members, so any logged text comes from the base EventArgs ToString unless a
    /// subclass overrides it.
    /// </summary>
    public class ScriptEventArgs : System.EventArgs
    {
    }

    // The same script types, overriding ToString.
    public class NamedLogHelper : ScriptLogHelper { public override string ToString() => "named ILogHelper"; }
    /// <summary>
    /// Only ToString differs, so a test can tell which class was handed over from its logged text.
    /// </summary>
    public class NamedItem : ScriptItem { public override string ToString() => "named ItemBase"; }
    public class NamedEnumerator : ScriptEnumerator { public override string ToString() => "named IEnumerator"; }
    public class NamedEnumerable : ScriptEnumerable { public override string ToString() => "named IEnumerable"; }
    public class NamedComparer : ScriptComparer { public override string ToString() => "named IComparer"; }
    public class NamedComparable : ScriptComparable { public override string ToString() => "named IComparable"; }
    public class NamedMessage : ScriptMessage { public override string ToString() => "named IExtensible"; }
    public class NamedEventArgs : ScriptEventArgs { public override string ToString() => "named EventArgs"; }
}
