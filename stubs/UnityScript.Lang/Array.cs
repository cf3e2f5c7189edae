// Replacement for UnityScript.Lang.Array, the growing list of UnityScript (not served on NuGet).
// Only the members that the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length
        {
            get { return items.Count; }
        }

        /// <summary>Setting past the end grows the array, filling the gap with nulls.</summary>
        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        public void Add(object value)
        {
            items.Add(value);
        }

        public void Clear()
        {
            items.Clear();
        }

        public void Sort()
        {
            items.Sort(Comparer<object>.Default);
        }
    }
}
