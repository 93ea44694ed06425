/*
 * Lazily drops items whose key has already been seen, keeping the first item for each key in
 * source order.
 */
using System;
using System.Collections.Generic;

namespace SelvaZa.Utils
{
    /// <summary>
    /// 集合的扩展方法
    /// </summary>
    public static class LinqEx
    {
        /// <summary>
        /// 按键去重，保留每个键第一次出现的项（顺序不变）
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> keys = new HashSet<TKey>();
            foreach (TSource item in source)
            {
                // HashSet.Add returns false for a repeated key, so only first occurrences are
                // yielded.
                if (keys.Add(keySelector(item))) yield return item;
            }
        }
    }
}
