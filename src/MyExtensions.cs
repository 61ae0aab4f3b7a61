/*
 * Three general helpers: one uses reflection to replace an object's null string properties with
 * empty strings. Another splits a sequence into consecutive runs. The third turns Persian digits
 * in a string into ASCII digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace WebShopSync
{
    public static class MyExtensions
    {
        /// <summary>
        /// Uses the runtime type's public properties, so properties declared on derived types are
        /// covered. Non-string properties and non-null strings are left untouched, and a null
        /// object throws on GetType.
        /// </summary>
        public static void ConvertNullToEmpty<T>(this T myObject)
        {
            PropertyInfo[] properties = myObject.GetType().GetProperties();
            foreach (PropertyInfo pi in properties)
            {
                if (pi.PropertyType == typeof(string))
                {
                    if (pi.GetValue(myObject, null) == null)
                        pi.SetValue(myObject, string.Empty, null);
                }
            }
        }

        /// <summary>
        /// Each element after the first joins the current run if predicate is true for it, and
        /// starts a new run otherwise. For 1, 2, -3, 4 with x &gt; 0, this yields [1, 2] and [-3,
        /// 4], and an empty source yields nothing.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> GroupWhile<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            using (var iterator = source.GetEnumerator())
            {
                if (iterator.MoveNext())
                {
                    var list = new List<T> { iterator.Current };
                    while (iterator.MoveNext())
                    {
                        if (predicate(iterator.Current))
                        {
                            list.Add(iterator.Current);
                        }
                        else
                        {
                            yield return list;
                            list = new List<T> { iterator.Current };
                        }
                    }
	                    yield return list;
                }
            }
        }

        public static string PersianToEnglish(this string persianStr)
        {
            Dictionary<string, string> LettersDictionary = new Dictionary<string, string>
            {
                ["۰"] = "0",
                ["۱"] = "1",
                ["۲"] = "2",
                ["۳"] = "3",
                ["۴"] = "4",
                ["۵"] = "5",
                ["۶"] = "6",
                ["۷"] = "7",
                ["۸"] = "8",
                ["۹"] = "9"
            };

            // Only the ten listed digits change; other characters pass through, and a null input
            // throws at the first Replace.
            return LettersDictionary.Aggregate(persianStr, (current, item) => current.Replace(item.Key, item.Value));
        }
    }
}
