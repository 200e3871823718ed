/*
 * Extension methods that pair a span's elements with one or two other sequences. Each one wraps
 * the span as a value enumerable and then hands it to the matching Zip overload on
 * ValueEnumerableExtensions.
 */
using System;
using System.Collections.Generic;

namespace ZLinq.DropIn.License;

internal static partial class ValueEnumerableQueryExtensions
{
    /// <summary>
    /// Pairs each span element with the element at the same position in second, as a tuple.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromSpan<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst, TSecond)> ZipSpan<TFirst, TSecond>(this Span<TFirst> first, IEnumerable<TSecond> second)
        => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first), second);    
    /// <summary>
    /// Three-way variant that yields triples from the span and both sequences.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromSpan<TFirst>, Linq.FromEnumerable<TSecond>, Linq.FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst, TSecond, TThird)> ZipSpanThreeWay<TFirst, TSecond, TThird>(this Span<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third)
        => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first), second, third);
    
    /// <summary>
    /// Passes each pair to resultSelector and yields its results instead of tuples.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromSpan<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> ZipSpanWithSelector<TFirst, TSecond, TResult>(this Span<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
		=> ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first), second, resultSelector);
}
