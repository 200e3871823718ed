/*
 * Extension methods that let any array, including a null-typed one, call ZLinq operators directly
 * without writing AsValueEnumerable first. Each method checks the array once, throws
 * ArgumentNullException if it is null, wraps it with AsValueEnumerable, and forwards its arguments
 * to the ZLinq operator of the same name. Operators that return a number or bool run at once.
 * Operators that return a ValueEnumerable are lazy structs whose type names FromArray as their
 * source. The methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using ZLinq;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Gmail;

internal static partial class Extensions
{
    /// <summary>
    /// The null check uses the ?? throw form, so a null array fails right here with an exception
    /// that carries no parameter name. No ZLinq code is reached in that case.
    /// </summary>
    public static TSource? Aggregate<TSource>(this TSource[]? source, Func<TSource, TSource, TSource> func)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Aggregate(func);

    /// <summary>
    /// The seed is the first accumulator value. For example, seed 0 and (a, x) =&gt; a + x over [1,
    /// 2, 3] give 0+1+2+3 = 6.
    /// </summary>
    public static TAccumulate Aggregate<TSource, TAccumulate>(this TSource[]? source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Aggregate(seed, func);

    /// <summary>
    /// The resultSelector runs once, on the final accumulator. For example, a running sum of 6 with
    /// s =&gt; s * 10 returns 60.
    /// </summary>
    public static TResult Aggregate<TSource, TAccumulate, TResult>(this TSource[]? source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Aggregate(seed, func, resultSelector);

    /// <summary>
    /// Returns a lazy sequence of key/accumulator pairs, but the null check still happens at call
    /// time, not at first enumeration. Each key starts from the same seed value.
    /// </summary>
    public static ValueEnumerable<AggregateBy<FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this TSource[]? source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().AggregateBy(keySelector, seed, func);

    /// <summary>
    /// The comparer is passed through unchanged and decides which keys count as equal.
    /// </summary>
    public static ValueEnumerable<AggregateBy<FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this TSource[]? source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? comparer)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().AggregateBy(keySelector, seed, func, comparer);

    /// <summary>
    /// Takes a seedSelector instead of a fixed seed, so each key gets its own starting value
    /// computed from the key. The return type uses AggregateBy2 rather than AggregateBy, which lets
    /// the overloads differ by signature.
    /// </summary>
    public static ValueEnumerable<AggregateBy2<FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this TSource[]? source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().AggregateBy(keySelector, seedSelector, func);

    public static ValueEnumerable<AggregateBy2<FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this TSource[]? source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? comparer)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().AggregateBy(keySelector, seedSelector, func, comparer);

    /// <summary>
    /// The predicate is forwarded unchanged. The result comes entirely from ZLinq's All.
    /// </summary>
    public static bool All<TSource>(this TSource[]? source, Func<TSource, bool> predicate)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().All(predicate);

    public static bool Any<TSource>(this TSource[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Any();

    public static bool Any<TSource>(this TSource[]? source, Func<TSource, bool> predicate)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Any(predicate);

    public static ValueEnumerable<Append<FromArray<TSource>, TSource>, TSource> Append<TSource>(this TSource[]? source, TSource element)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Append(element);

    /// <summary>
    /// For a float[] argument, C# prefers this non-generic overload over the generic INumber one
    /// below. So float input returns float, not double.
    /// </summary>
    public static float Average(this float[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    /// <summary>
    /// The nullable form keeps the nullable result type, so its null handling comes from ZLinq's
    /// nullable Average.
    /// </summary>
    public static float? Average(this float?[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    public static float Average<TSource>(this TSource[]? source, Func<TSource, float> selector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    public static float? Average<TSource>(this TSource[]? source, Func<TSource, float?> selector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    /// <summary>
    /// Decimal arrays bind here rather than to the generic overloads, so their averages stay in
    /// decimal precision.
    /// </summary>
    public static decimal Average(this decimal[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    public static decimal? Average(this decimal?[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    public static decimal Average<TSource>(this TSource[]? source, Func<TSource, decimal> selector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    public static decimal? Average<TSource>(this TSource[]? source, Func<TSource, decimal?> selector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    /// <summary>
    /// Catches numeric struct types that have no dedicated overload above, such as int or long, and
    /// returns their average as a double.
    /// </summary>
    public static double Average<TSource>(this TSource[]? source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    public static double? Average<TSource>(this TSource?[]? source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average();

    /// <summary>
    /// TResult is fixed by the selector's return type, not by the element type. This lets any
    /// element be averaged through a numeric projection.
    /// </summary>
    public static double Average<TSource, TResult>(this TSource[]? source, Func<TSource, TResult> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    public static double? Average<TSource, TResult>(this TSource[]? source, Func<TSource, TResult?> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Average(selector);

    /// <summary>
    /// Groups consecutive elements into arrays of the given size. For example, 5 elements with size
    /// 2 give [a,b], [c,d], [e], so the last chunk may be shorter.
    /// </summary>
    public static ValueEnumerable<Chunk<FromArray<TSource>, TSource>, TSource[]> Chunk<TSource>(this TSource[]? source, int size)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Chunk(size);

    /// <summary>
    /// Because the second sequence is already a ValueEnumerable, its struct enumerator type carries
    /// into the result type instead of being boxed. The allows ref struct constraint lets ref
    /// struct enumerators be used too.
    /// </summary>
    public static ValueEnumerable<Concat<FromArray<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this TSource[]? source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Concat(second);

    /// <summary>
    /// A plain IEnumerable second sequence appears as FromEnumerable in the returned type.
    /// </summary>
    public static ValueEnumerable<Concat<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this TSource[]? source, IEnumerable<TSource> second)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Concat(second);

    public static bool Contains<TSource>(this TSource[]? source, TSource value)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Contains(value);

    /// <summary>
    /// The comparer decides equality for the search. The other overload passes none.
    /// </summary>
    public static bool Contains<TSource>(this TSource[]? source, TSource value, IEqualityComparer<TSource>? comparer)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Contains(value, comparer);

    public static int Count<TSource>(this TSource[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Count();

    /// <summary>
    /// Counts only the elements for which the predicate returns true.
    /// </summary>
    public static int Count<TSource>(this TSource[]? source, Func<TSource, bool> predicate)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Count(predicate);

    /// <summary>
    /// Yields one pair per distinct key with its number of occurrences. For example, keys from
    /// ["a","b","a"] by identity give (a,2) and (b,1).
    /// </summary>
    public static ValueEnumerable<CountBy<FromArray<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this TSource[]? source, Func<TSource, TKey> keySelector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().CountBy(keySelector);

    public static ValueEnumerable<CountBy<FromArray<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this TSource[]? source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().CountBy(keySelector, comparer);

    /// <summary>
    /// On an empty array the sequence yields a single default(TSource). Otherwise it yields the
    /// array's elements.
    /// </summary>
    public static ValueEnumerable<DefaultIfEmpty<FromArray<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this TSource[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().DefaultIfEmpty();

    public static ValueEnumerable<DefaultIfEmpty<FromArray<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this TSource[]? source, TSource defaultValue)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().DefaultIfEmpty(defaultValue);

    /// <summary>
    /// Duplicates are detected with ZLinq's default equality when no comparer is given.
    /// </summary>
    public static ValueEnumerable<Distinct<FromArray<TSource>, TSource>, TSource> Distinct<TSource>(this TSource[]? source)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Distinct();

    public static ValueEnumerable<Distinct<FromArray<TSource>, TSource>, TSource> Distinct<TSource>(this TSource[]? source, IEqualityComparer<TSource>? comparer)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().Distinct(comparer);

    /// <summary>
    /// Keeps the first element seen for each key and drops later elements with the same key. For
    /// example, by length, ["ab","cd","e"] yields "ab" and "e".
    /// </summary>
    public static ValueEnumerable<DistinctBy<FromArray<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this TSource[]? source, Func<TSource, TKey> keySelector)
        => (source ?? throw new ArgumentNullException()).AsValueEnumerable().DistinctBy(keySelector);
}
