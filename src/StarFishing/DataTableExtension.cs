using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarFishing
{
    /// <summary>
    /// Cell rules of the exported data tables: cells are split on tabs and trimmed of quotes; a vector
    /// or list cell holds comma-separated values.
    /// </summary>
    public static class DataTableExtension
    {
        public static readonly char[] DataSplitSeparators = new char[] { '\t' };
        public static readonly char[] DataTrimSeparators = new char[] { '\"' };

        /// <summary>
        /// "x,y,z" gives new Vector3(x, y, z).
        /// </summary>
        public static Vector3 ParseVector3(this string value)
        {
            string[] values = value.Split(',');
            return new Vector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
        }

        public static List<int> ParseListInt(this string value)
        {
            return ParseList(value, int.Parse);
        }

        public static List<float> ParseListFloat(this string value)
        {
            return ParseList(value, float.Parse);
        }

        public static List<string> ParseListString(this string value)
        {
            return ParseList(value, item => item);
        }

        /// <summary>
        /// An empty cell gives an empty list.
        /// </summary>
        private static List<T> ParseList<T>(string value, Func<string, T> parse)
        {
            List<T> list = new List<T>();
            if (string.IsNullOrEmpty(value))
            {
                return list;
            }
            foreach (string item in value.Split(','))
            {
                list.Add(parse(item));
            }
            return list;
        }
    }
}
