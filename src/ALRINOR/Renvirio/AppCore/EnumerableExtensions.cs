/*
 * Extension helpers for sequences: a lambda-based equality comparer drives Distinct, plus ForEach
 * and MaxBy/MinBy. MaxBy and MinBy pair each item with its key once and fold the pairs with
 * Aggregate.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace ALRINOR.Renvirio.AppCore
{
    public class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _expression;

        public LambdaComparer(Func<T, T, bool> lambda)
        {
            _expression = lambda;
        }

        public bool Equals(T x, T y)
        {
            return _expression(x, y);
        }

        /// <summary>
        /// Every item gets the same hash, so hash-based callers such as Distinct fall through to
        /// the lambda for every pair they compare.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return 0;
        }
    }

    public static class EnumerableExtensions
    {
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> list, Func<T, T, bool> lambda)
        {
            return list.Distinct(new LambdaComparer<T>(lambda));
        }

        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (var item in enumeration)
            {
                action(item);
            }
        }

        /// <summary>
        /// An empty sequence throws, because Aggregate has no seed. Only a strictly greater key
        /// replaces the current pick, so the first maximum wins: keys 3, 5, 5 return the item with
        /// the first 5. MinBy keeps the first minimum the same way.
        /// </summary>
        public static T MaxBy<T, R>(this IEnumerable<T> en, Func<T, R> evaluate) where R : IComparable<R>
        {
            return en.Select(t => new Tuple<T, R>(t, evaluate(t)))
                .Aggregate((max, next) => next.Item2.CompareTo(max.Item2) > 0 ? next : max).Item1;
        }

        public static T MinBy<T, R>(this IEnumerable<T> en, Func<T, R> evaluate) where R : IComparable<R>
        {
            return en.Select(t => new Tuple<T, R>(t, evaluate(t)))
                .Aggregate((max, next) => next.Item2.CompareTo(max.Item2) < 0 ? next : max).Item1;
        }
    }
}
