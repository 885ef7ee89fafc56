/*
 * Uniform random picks; int Random.Range excludes its maximum, so any index from 0 to Count - 1
 * can come up, and an empty input throws.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Vo
{
    public static class VoHelp
    {
        public static T PickRandomFromArray<T>(this T[] array)
        {
            return array[Random.Range(0, array.Length)];
        }

        public static T PickRandom<T>(this IList<T> list)
        {
            return list[Random.Range(0, list.Count)];
        }
    }
}
