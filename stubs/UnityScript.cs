// Stand-in for UnityScript's library: its Array, made from an array and read by index.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public Array(IEnumerable items)
        {
            foreach (object item in items)
            {
                this.items.Add(item);
            }
        }

        public object this[int index] => items[index];
    }
}
