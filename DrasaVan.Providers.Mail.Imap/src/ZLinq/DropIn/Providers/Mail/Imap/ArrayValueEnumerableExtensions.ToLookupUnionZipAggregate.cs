// ZLinq Drop-in replacement for System.Linq
using System;
using System.Collections.Generic;

namespace ZLinq.DropIn.Providers.Mail.Imap
{
    internal static partial class ArrayValueEnumerableExtensions
    {
        public static System.Linq.ILookup<TKey, TSource> ToLookupByKey<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        {
            return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, comparer);
        }
        
        public static System.Linq.ILookup<TKey, TElement> ToLookupByKeyAndElement<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, elementSelector);
        }
        
        public static System.Linq.ILookup<TKey, TElement> ToLookupByKeyElementAndComparer<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer)
        {
            return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, elementSelector, comparer);
        }
        
        public static bool TryGetCountWithoutEnumerating<TSource>(this TSource[] source, out int count)
        {
            return ValueEnumerableExtensions.TryGetNonEnumeratedCount(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), out count);
        }
        
        public static ValueEnumerable<Linq.Union<Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> UnionWithSequence<TEnumerator2, TSource>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second)
            where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second);
        }
        
        public static ValueEnumerable<Linq.Union<Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> UnionWithSequenceAndComparer<TEnumerator2, TSource>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
            where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, comparer);
        }
        
        public static ValueEnumerable<Linq.Union<Linq.FromArray<TSource>, Linq.FromEnumerable<TSource>, TSource>, TSource> UnionWithEnumerable<TSource>(this TSource[] first, IEnumerable<TSource> second)
        {
            return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second);
        }
        
        public static ValueEnumerable<Linq.Union<Linq.FromArray<TSource>, Linq.FromEnumerable<TSource>, TSource>, TSource> UnionWithEnumerableAndComparer<TSource>(this TSource[] first, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
        {
            return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, comparer);
        }
        
        public static ValueEnumerable<Linq.UnionBy<Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionByKeyWithSequence<TEnumerator2, TSource, TKey>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector)
            where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, keySelector);
        }
        
        public static ValueEnumerable<Linq.UnionBy<Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionByKeyWithSequenceAndComparer<TEnumerator2, TSource, TKey>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
            where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, keySelector, comparer);
        }
        
        public static ValueEnumerable<Linq.UnionBy<Linq.FromArray<TSource>, Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionByKeyWithEnumerable<TSource, TKey>(this TSource[] first, IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
        {
            return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, keySelector);
        }
        
        public static ValueEnumerable<Linq.UnionBy<Linq.FromArray<TSource>, Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionByKeyWithEnumerableAndComparer<TSource, TKey>(this TSource[] first, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        {
            return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, keySelector, comparer);
        }
        
        public static ValueEnumerable<Linq.ArrayWhere<TSource>, TSource> FilterArray<TSource>(this TSource[] source, Func<TSource, bool> predicate)
        {
            return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), predicate);
        }
        
        public static ValueEnumerable<Linq.Where2<Linq.FromArray<TSource>, TSource>, TSource> FilterArrayByIndex<TSource>(this TSource[] source, Func<TSource, int, bool> predicate)
        {
            return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), predicate);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> ZipWithSequence<TEnumerator2, TFirst, TSecond>(this TFirst[] first, ValueEnumerable<TEnumerator2, TSecond> second)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ZipWithTwoSequences<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this TFirst[] first, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
            where TEnumerator3 : struct, IValueEnumerator<TThird>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, third);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> ZipWithSelector<TEnumerator2, TFirst, TSecond, TResult>(this TFirst[] first, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
            , allows ref struct
#endif
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, resultSelector);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> ZipWithEnumerable<TFirst, TSecond>(this TFirst[] first, IEnumerable<TSecond> second)
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, Linq.FromEnumerable<TSecond>, Linq.FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ZipWithTwoEnumerables<TFirst, TSecond, TThird>(this TFirst[] first, IEnumerable<TSecond> second, IEnumerable<TThird> third)
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, third);
        }
        
        public static ValueEnumerable<Linq.Zip<Linq.FromArray<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> ZipWithEnumerableSelector<TFirst, TSecond, TResult>(this TFirst[] first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
        {
            return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(nameof(first))), second, resultSelector);
        }
        
        public static TSource AggregateSequence<TSource>(this IEnumerable<TSource> source, Func<TSource, TSource, TSource> func)
        {
            return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), func);
        }
        
        public static TAccumulate AggregateWithSeed<TSource, TAccumulate>(this IEnumerable<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
        {
            return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), seed, func);
        }
        
        public static TResult AggregateWithSeedAndResult<TSource, TAccumulate, TResult>(this IEnumerable<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
        {
            return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), seed, func, resultSelector);
        }
        
        public static ValueEnumerable<Linq.AggregateBy<Linq.FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByKey<TSource, TKey, TAccumulate>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
        {
            return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, seed, func);
        }
        
        public static ValueEnumerable<Linq.AggregateBy<Linq.FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByKeyAndComparer<TSource, TKey, TAccumulate>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
        {
            return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, seed, func, keyComparer);
        }
        
        public static ValueEnumerable<Linq.AggregateBy2<Linq.FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByKeyWithKeySeed<TSource, TKey, TAccumulate>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
        {
            return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, seedSelector, func);
        }
        
        public static ValueEnumerable<Linq.AggregateBy2<Linq.FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByKeyWithKeySeedAndComparer<TSource, TKey, TAccumulate>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
        {
            return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), keySelector, seedSelector, func, keyComparer);
        }
        
        public static bool AllMatch<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            return ValueEnumerableExtensions.All(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), predicate);
        }
        
        public static bool AnyElements<TSource>(this IEnumerable<TSource> source)
        {
            return ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))));
        }
        
        public static bool AnyMatch<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            return ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))), predicate);
        }
    }
}
