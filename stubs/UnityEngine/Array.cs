// Stand-in for the Unity engine's UnityScript array, so that the game's scripts build and run
// outside it. It is not Unity's code.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public void Add(object item) { items.Add(item); }
        public object this[int index] { get { return items[index]; } }
        public int length { get { return items.Count; } }
    }
}
