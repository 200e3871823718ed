/*
 * Gives `Span<T>` LINQ-style operators by forwarding each call to the ZLinq operator of the same
 * name on `span.AsValueEnumerable()`, so a span can be queried without first being copied into a
 * collection. The methods are grouped into C# extension blocks, and each block sets the receiver
 * type and constraints its members need. Pipeline operators return a concrete `ValueEnumerable`
 * struct that nests `FromSpan` inside the operator type, so chained calls keep one struct pipeline
 * and go through no interface. Terminal members such as `MinBy`, `Single`, `Sum`, `ToArray` and
 * `ToDictionary` enumerate the span at once and return a plain value.
 */
using System.Numerics;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Mime
{
    internal static partial class ValueEnumerableFacade
    {
        /// <summary>
        /// Holds the ordering and prepend operators; every member here wraps the span in `FromSpan`
        /// before applying the named operator.
        /// </summary>
        extension<TSource> (Span<TSource> span)
        {
            // Enumerates immediately and returns the element whose selected key compares lowest,
            // using the comparer passed in.
            public TSource MinBy<TKey>(Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => span.AsValueEnumerable().MinBy(keySelector, comparer);
            // `Order` sorts the elements by themselves, so `OrderBy` is built with `TSource` as
            // its key type; this is why the return type repeats `TSource` where `OrderBy` has
            // `TKey`.
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TSource>, TSource> Order() => span.AsValueEnumerable().Order();
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TSource>, TSource> Order(IComparer<TSource>? comparer) => span.AsValueEnumerable().Order(comparer);
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TSource>, TSource> OrderDescending() => span.AsValueEnumerable().OrderDescending();
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TSource>, TSource> OrderDescending(IComparer<TSource>? comparer) => span.AsValueEnumerable().OrderDescending(comparer);
            // The sort key comes from `keySelector`, and `TKey` becomes the third type argument of
            // the returned `OrderBy` enumerator.
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TKey>, TSource> OrderBy<TKey>(Func<TSource, TKey> keySelector) => span.AsValueEnumerable().OrderBy(keySelector);
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TKey>, TSource> OrderBy<TKey>(Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => span.AsValueEnumerable().OrderBy(keySelector, comparer);
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TKey>, TSource> OrderByDescending<TKey>(Func<TSource, TKey> keySelector) => span.AsValueEnumerable().OrderByDescending(keySelector);
            public ValueEnumerable<OrderBy<FromSpan<TSource>, TSource, TKey>, TSource> OrderByDescending<TKey>(Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => span.AsValueEnumerable().OrderByDescending(keySelector, comparer);
            // Yields `value` first, then the span's elements; for example, `Prepend(0)` over `[1,
            // 2]` yields `0, 1, 2`.
            public ValueEnumerable<Prepend<FromSpan<TSource>, TSource>, TSource> Prepend(TSource value) => span.AsValueEnumerable().Prepend(value);
        }

        /// <summary>
        /// The receiver type parameter is named `TOuter` because the span plays the outer side of a
        /// join.
        /// </summary>
        extension<TOuter>(Span<TOuter> span)
        {
            // Takes an inner sequence that is already a ZLinq `ValueEnumerable`; its enumerator
            // type becomes `TEnumerator2` in the result, so the inner side also stays a struct
            // pipeline.
            public ValueEnumerable<RightJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
                where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => span.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
            public ValueEnumerable<RightJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
                where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => span.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
            // Overload for an ordinary `IEnumerable` inner side, which ZLinq adapts through
            // `FromEnumerable`; it otherwise matches the `ValueEnumerable` overload.
            public ValueEnumerable<RightJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => span.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
            public ValueEnumerable<RightJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => span.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }

        /// <summary>
        /// Holds the projection, partitioning and `Single` operators plus the selector form of
        /// `Sum`.
        /// </summary>
        extension<TSource>(Span<TSource> span)
        {
            public ValueEnumerable<Select<FromSpan<TSource>, TSource, TResult>, TResult> Select<TResult>(Func<TSource, TResult> selector) => span.AsValueEnumerable().Select(selector);
            // The index passed to the selector is the element's zero-based position: over `[a, b]`
            // it receives `(a, 0)` and then `(b, 1)`.
            public ValueEnumerable<Select2<FromSpan<TSource>, TSource, TResult>, TResult> Select<TResult>(Func<TSource, int, TResult> selector) => span.AsValueEnumerable().Select(selector);
            // These `SelectMany` overloads accept selectors that return a ZLinq `ValueEnumerable`,
            // so the flattened inner sequences remain struct enumerators.
            public ValueEnumerable<SelectMany<FromSpan<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TResult>(Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => span.AsValueEnumerable().SelectMany(selector);
            public ValueEnumerable<SelectMany2<FromSpan<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TResult>(Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => span.AsValueEnumerable().SelectMany(selector);
            public ValueEnumerable<SelectMany3<FromSpan<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TCollection, TResult>(Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => span.AsValueEnumerable().SelectMany(collectionSelector, resultSelector);
            public ValueEnumerable<SelectMany4<FromSpan<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TCollection, TResult>(Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => span.AsValueEnumerable().SelectMany(collectionSelector, resultSelector);
            // These overloads accept selectors returning `IEnumerable`, and ZLinq's `SelectMany`
            // types that take no `TEnumerator2` parameter handle them.
            public ValueEnumerable<SelectMany<FromSpan<TSource>, TSource, TResult>, TResult> SelectMany<TResult>(Func<TSource, IEnumerable<TResult>> collectionSelector) => span.AsValueEnumerable().SelectMany(collectionSelector);
            public ValueEnumerable<SelectMany2<FromSpan<TSource>, TSource, TResult>, TResult> SelectMany<TResult>(Func<TSource, int, IEnumerable<TResult>> collectionSelector) => span.AsValueEnumerable().SelectMany(collectionSelector);
            public ValueEnumerable<SelectMany3<FromSpan<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TCollection, TResult>(Func<TSource, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => span.AsValueEnumerable().SelectMany(collectionSelector, resultSelector);
            public ValueEnumerable<SelectMany4<FromSpan<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TCollection, TResult>(Func<TSource, int, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => span.AsValueEnumerable().SelectMany(collectionSelector, resultSelector);
            public ValueEnumerable<Shuffle<FromSpan<TSource>, TSource>, TSource> Shuffle() => span.AsValueEnumerable().Shuffle();
            // Terminal call; with no predicate it expects the span to hold exactly one element.
            public TSource Single() => span.AsValueEnumerable().Single();
            public TSource Single(Func<TSource, bool> predicate) => span.AsValueEnumerable().Single(predicate);
            public TSource? SingleOrDefault() => span.AsValueEnumerable().SingleOrDefault();
            // `defaultValue` is returned in place of `default(TSource)` when no element qualifies.
            public TSource? SingleOrDefault(TSource defaultValue) => span.AsValueEnumerable().SingleOrDefault(defaultValue);
            public TSource? SingleOrDefault(Func<TSource, bool> predicate) => span.AsValueEnumerable().SingleOrDefault(predicate);
            public TSource? SingleOrDefault(Func<TSource, bool> predicate, TSource defaultValue) => span.AsValueEnumerable().SingleOrDefault(predicate, defaultValue);
            // Skips the first `count` elements; for example, `Skip(2)` over `[1, 2, 3, 4]` yields
            // `3, 4`.
            public ValueEnumerable<Skip<FromSpan<TSource>, TSource>, TSource> Skip(int count) => span.AsValueEnumerable().Skip(count);
            public ValueEnumerable<SkipLast<FromSpan<TSource>, TSource>, TSource> SkipLast(int count) => span.AsValueEnumerable().SkipLast(count);
            public ValueEnumerable<SkipWhile<FromSpan<TSource>, TSource>, TSource> SkipWhile(Func<TSource, bool> predicate) => span.AsValueEnumerable().SkipWhile(predicate);
            public ValueEnumerable<SkipWhile2<FromSpan<TSource>, TSource>, TSource> SkipWhile(Func<TSource, int, bool> predicate) => span.AsValueEnumerable().SkipWhile(predicate);
            // `TResult` must be a value type that implements `INumber`, so the generic math
            // interface supplies the addition; the selector picks the number to add from each
            // element.
            public TResult Sum<TResult>(Func<TSource, TResult> selector) where TResult : struct, INumber<TResult> => span.AsValueEnumerable().Sum(selector);
            // Selector form for nullable results; the total stays a `TResult?`.
            public TResult? Sum<TResult>(Func<TSource, TResult?> selector) where TResult : struct, INumber<TResult> => span.AsValueEnumerable().Sum(selector);
        }

        /// <summary>
        /// Placed in its own block because the receiver is a span of nullable values, which needs
        /// the `struct` constraint on `TSource`.
        /// </summary>
        extension<TSource>(Span<TSource?> span) where TSource : struct, INumber<TSource>
        {
            public TSource? Sum() => span.AsValueEnumerable().Sum();
        }

        /// <summary>
        /// Sums spans of numeric value types directly, with no selector.
        /// </summary>
        extension<TSource>(Span<TSource> span)
            where TSource : struct, INumber<TSource>
        {
            public TSource Sum() => span.AsValueEnumerable().Sum();
            // Unlike `Sum`, this skips overflow checking; for `int` values `int.MaxValue` and `1`,
            // the total wraps to `int.MinValue` instead of raising an `OverflowException`.
            public TSource SumUnchecked() => span.AsValueEnumerable().SumUnchecked();
        }

        /// <summary>
        /// Holds the taking operators and the array conversions.
        /// </summary>
        extension<TSource>(Span<TSource> span)
        {
            public ValueEnumerable<Take<FromSpan<TSource>, TSource>, TSource> Take(int count) => span.AsValueEnumerable().Take(count);
            // A `Range` can count from the end; for example, `Take(1..^1)` over five elements
            // yields the elements at indices 1 through 3.
            public ValueEnumerable<TakeRange<FromSpan<TSource>, TSource>, TSource> Take(Range range) => span.AsValueEnumerable().Take(range);
            public ValueEnumerable<TakeLast<FromSpan<TSource>, TSource>, TSource> TakeLast(int count) => span.AsValueEnumerable().TakeLast(count);
            public ValueEnumerable<TakeWhile<FromSpan<TSource>, TSource>, TSource> TakeWhile(Func<TSource, bool> predicate) => span.AsValueEnumerable().TakeWhile(predicate);
            public ValueEnumerable<TakeWhile2<FromSpan<TSource>, TSource>, TSource> TakeWhile(Func<TSource, int, bool> predicate) => span.AsValueEnumerable().TakeWhile(predicate);
            // Enumerates the span into a new array that the caller owns.
            public TSource[] ToArray() => span.AsValueEnumerable().ToArray();
            // Returns a `PooledArray` whose storage is rented from a pool; the caller should
            // dispose it so the buffer goes back to the pool.
            public PooledArray<TSource> ToArrayPool() => span.AsValueEnumerable().ToArrayPool();
        }

        /// <summary>
        /// Available only on spans of `KeyValuePair`; `TKey` must be `notnull` because it becomes a
        /// `Dictionary` key.
        /// </summary>
        extension<TKey, TValue>(Span<KeyValuePair<TKey, TValue>> span) where TKey : notnull
        {
            // Each pair's `Key` and `Value` become a dictionary entry, and the comparer overload
            // sets how the keys are matched.
            public Dictionary<TKey, TValue> ToDictionary() => span.AsValueEnumerable().ToDictionary();
            public Dictionary<TKey, TValue> ToDictionary(IEqualityComparer<TKey>? comparer) => span.AsValueEnumerable().ToDictionary(comparer);
        }

    }
}
