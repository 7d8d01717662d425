// Stand-in for the UnityScript runtime (UnityScript.Lang): only the members the game's scripts call.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's untyped, growable array.</summary>
    public class Array : CollectionBase
    {
        public static explicit operator Array(System.Array items)
        {
            var array = new Array();
            foreach (object item in items) array.InnerList.Add(item);
            return array;
        }

        public void Reverse() { InnerList.Reverse(); }

        /// <summary>A typed array of the items, e.g. Transform[] for typeof(Transform).</summary>
        public System.Array ToBuiltin(Type type)
        {
            System.Array typed = System.Array.CreateInstance(type, Count);
            InnerList.CopyTo(typed);
            return typed;
        }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
        public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
    }
}
