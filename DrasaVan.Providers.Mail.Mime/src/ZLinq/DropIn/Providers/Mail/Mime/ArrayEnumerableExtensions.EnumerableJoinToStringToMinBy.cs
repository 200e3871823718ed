/*
 * Adapts plain IEnumerable<T> sequences to ZLinq's value-type query operators. Each extension
 * method null-checks source, wraps it with ValueEnumerable.AsValueEnumerable as a
 * FromEnumerable<T>, and passes the other arguments unchanged to the matching
 * ValueEnumerableExtensions operator. The operators that build sequences (IntersectBy, Join,
 * LeftJoin, Order) return the composed ValueEnumerable struct, so callers stay in the ZLinq
 * pipeline. The terminal ones (JoinToString, Last, LastOrDefault, LongCount, Max, Min, MaxBy,
 * MinBy) return a value directly. The methods share no state and need no call order, and only
 * source is validated here.
 */
using System;
using System.Collections.Generic;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Mime;

internal static partial class ArrayEnumerableExtensions
{
    /// <summary>
    /// Keeps source elements whose key, taken by keySelector, is among the keys in second, using
    /// TKey's default equality. The return type shows that second becomes a
    /// FromEnumerable&lt;TKey&gt; inside the library's IntersectBy.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource>
        IntersectByKey<TSource, TKey>(
            this IEnumerable<TSource> source,
            IEnumerable<TKey> second,
            Func<TSource, TKey> keySelector
        )
    {
        // The null check runs while the arguments are evaluated, so a null source throws
        // ArgumentNullException named "source" at this call, before any query exists. Every
        // wrapper below follows the same pattern, and second and keySelector are passed on
        // unchecked.
        return ValueEnumerableExtensions.IntersectBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            second,
            keySelector
        );
    }

    /// <summary>
    /// Same as IntersectByKey, except comparer decides key equality; for example,
    /// StringComparer.OrdinalIgnoreCase lets the keys "A" and "a" match.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource>
        IntersectByKeyComparer<TSource, TKey>(
            this IEnumerable<TSource> source,
            IEnumerable<TKey> second,
            Func<TSource, TKey> keySelector,
            IEqualityComparer<TKey> comparer
        )
    {
        return ValueEnumerableExtensions.IntersectBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            second,
            keySelector,
            comparer
        );
    }

    /// <summary>
    /// Inner-joins source with an inner sequence that is already a ZLinq ValueEnumerable.
    /// TEnumerator2 carries the same constraints as the library's Join, so inner is passed through
    /// as is. The allows ref struct clause lets that enumerator be a ref struct type.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult>
        JoinValueInner<TEnumerator2, TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            ValueEnumerable<TEnumerator2, TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector
        )
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // A result is produced only for outer and inner pairs whose keys match, and resultSelector
        // runs once per pair. An outer item matching two inner items therefore yields two results,
        // and an outer item matching none yields nothing.
        return ValueEnumerableExtensions.Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector
        );
    }

    /// <summary>
    /// Same as JoinValueInner, except comparer decides whether an outer key and an inner key match.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult>
        JoinValueInnerComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            ValueEnumerable<TEnumerator2, TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector,
            IEqualityComparer<TKey> comparer
        )
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector,
            comparer
        );
    }

    /// <summary>
    /// Both sides are plain IEnumerable here, and the library overload adapts inner itself. That is
    /// why the result type names FromEnumerable&lt;TInner&gt; as the second enumerator.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult>
        JoinEnumerables<TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector
        )
    {
        return ValueEnumerableExtensions.Join<FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector
        );
    }

    /// <summary>
    /// Same as JoinEnumerables, except key matching goes through comparer instead of TKey's default
    /// equality.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult>
        JoinEnumerablesComparer<TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector,
            IEqualityComparer<TKey> comparer
        )
    {
        return ValueEnumerableExtensions.Join<FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector,
            comparer
        );
    }

    /// <summary>
    /// Builds one string from the elements, with the string separator placed between neighbouring
    /// elements.
    /// </summary>
    public static string JoinToStringWithString<TSource>(this IEnumerable<TSource> source, string separator)
    {
        return ValueEnumerableExtensions.JoinToString<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            separator
        );
    }

    /// <summary>
    /// Same as JoinToStringWithString, with a single char as the separator; the overload is chosen
    /// by the separator's type.
    /// </summary>
    public static string JoinToStringWithChar<TSource>(this IEnumerable<TSource> source, char separator)
    {
        return ValueEnumerableExtensions.JoinToString<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            separator
        );
    }

    /// <summary>
    /// Taking the separator as ReadOnlySpan&lt;char&gt; lets a slice of a larger buffer serve as
    /// the separator without first making a string. A span parameter is allowed because this method
    /// is neither async nor an iterator.
    /// </summary>
    public static string JoinToStringWithSpan<TSource>(this IEnumerable<TSource> source, ReadOnlySpan<char> separator)
    {
        return ValueEnumerableExtensions.JoinToString<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            separator
        );
    }

    /// <summary>
    /// Forwards to ZLinq's Last with no predicate, so the result is the final element of the whole
    /// sequence. The library, not this wrapper, decides what happens when source is empty.
    /// </summary>
    public static TSource LastItem<TSource>(this IEnumerable<TSource> source)
    {
        return ValueEnumerableExtensions.Last<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }

    /// <summary>
    /// Returns the last element for which predicate is true, scanning the sequence through ZLinq's
    /// Last.
    /// </summary>
    public static TSource LastItemMatching<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.Last<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            predicate
        );
    }

    /// <summary>
    /// When there is no element, the result is default(TSource), such as 0 for int or null for a
    /// reference type.
    /// </summary>
    public static TSource LastItemOrDefault<TSource>(this IEnumerable<TSource> source)
    {
        return ValueEnumerableExtensions.LastOrDefault<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }

    /// <summary>
    /// Returns defaultValue instead of default(TSource) when source has no element. For example, an
    /// empty int sequence with defaultValue -1 gives -1.
    /// </summary>
    public static TSource LastItemOrDefaultValue<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
    {
        return ValueEnumerableExtensions.LastOrDefault<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            defaultValue
        );
    }

    /// <summary>
    /// Returns the last element that satisfies predicate, or default(TSource) if none does.
    /// </summary>
    public static TSource LastItemOrDefaultMatching<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LastOrDefault<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            predicate
        );
    }

    /// <summary>
    /// Combines both variations: the last element that satisfies predicate, or the given
    /// defaultValue if none does.
    /// </summary>
    public static TSource LastItemOrDefaultMatchingValue<TSource>(
        this IEnumerable<TSource> source,
        Func<TSource, bool> predicate,
        TSource defaultValue
    )
    {
        return ValueEnumerableExtensions.LastOrDefault<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            predicate,
            defaultValue
        );
    }

    /// <summary>
    /// Unlike JoinValueInner, outer elements with no matching inner key still take part in the
    /// result. The library's LeftJoin decides what resultSelector receives as the inner argument
    /// for them.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult>
        LeftJoinValueInner<TEnumerator2, TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            ValueEnumerable<TEnumerator2, TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector
        )
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector
        );
    }

    /// <summary>
    /// Same as LeftJoinValueInner, except comparer decides whether an outer key and an inner key
    /// match.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult>
        LeftJoinValueInnerComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            ValueEnumerable<TEnumerator2, TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector,
            IEqualityComparer<TKey> comparer
        )
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector,
            comparer
        );
    }

    /// <summary>
    /// Left join where both sides are plain IEnumerable; the library overload adapts inner into a
    /// FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult>
        LeftJoinEnumerables<TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector
        )
    {
        return ValueEnumerableExtensions.LeftJoin<FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector
        );
    }

    /// <summary>
    /// Same as LeftJoinEnumerables, except key matching goes through comparer.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult>
        LeftJoinEnumerablesComparer<TOuter, TInner, TKey, TResult>(
            this IEnumerable<TOuter> source,
            IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKeySelector,
            Func<TInner, TKey> innerKeySelector,
            Func<TOuter, TInner, TResult> resultSelector,
            IEqualityComparer<TKey> comparer
        )
    {
        return ValueEnumerableExtensions.LeftJoin<FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(
            ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))),
            inner,
            outerKeySelector,
            innerKeySelector,
            resultSelector,
            comparer
        );
    }

    /// <summary>
    /// The count is a long, so totals above int.MaxValue (2,147,483,647) can still be represented.
    /// </summary>
    public static long LongCountAll<TSource>(this IEnumerable<TSource> source)
    {
        return ValueEnumerableExtensions.LongCount<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }

    /// <summary>
    /// Counts only the elements for which predicate returns true, again as a long.
    /// </summary>
    public static long LongCountMatching<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LongCount<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            predicate
        );
    }

    /// <summary>
    /// Returns the largest projected value, not the element it came from. For example, selector x
    /// =&gt; x.Length over ["a", "ccc"] returns 3.
    /// </summary>
    public static TResult MaxSelected<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
    {
        return ValueEnumerableExtensions.Max<FromEnumerable<TSource>, TSource, TResult>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            selector
        );
    }

    /// <summary>
    /// Takes no key selector or comparer. It returns the smallest element itself under TSource's
    /// default ordering, through the same Min call that MinItemUnused makes.
    /// </summary>
    public static TSource MinByKeyComparer<TSource>(this IEnumerable<TSource> source)
    {
        return ValueEnumerableExtensions.Min<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }

    /// <summary>
    /// comparer alone decides which element counts as largest. For example, a comparer that
    /// reverses integer order makes this return the smallest number.
    /// </summary>
    public static TSource MaxItemComparer<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
    {
        return ValueEnumerableExtensions.Max<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            comparer
        );
    }

    /// <summary>
    /// Returns the element with the largest key, not the key itself. For example, keySelector x
    /// =&gt; x.Length over ["a", "ccc", "bb"] returns "ccc".
    /// </summary>
    public static TSource MaxByKey<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.MaxBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            keySelector
        );
    }

    /// <summary>
    /// Same as MaxByKey, with comparer ordering the keys instead of TKey's default ordering.
    /// </summary>
    public static TSource MaxByKeyComparer<TSource, TKey>(
        this IEnumerable<TSource> source,
        Func<TSource, TKey> keySelector,
        IComparer<TKey> comparer
    )
    {
        return ValueEnumerableExtensions.MaxBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            keySelector,
            comparer
        );
    }

    /// <summary>
    /// Returns the smallest projected value, not its element. For example, selector x =&gt;
    /// x.Length over ["bb", "a"] returns 1.
    /// </summary>
    public static TResult MinSelected<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
    {
        return ValueEnumerableExtensions.Min<FromEnumerable<TSource>, TSource, TResult>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            selector
        );
    }

    /// <summary>
    /// Returns the smallest element under TSource's default ordering; the call matches
    /// MinByKeyComparer.
    /// </summary>
    public static TSource MinItemUnused<TSource>(this IEnumerable<TSource> source)
    {
        return ValueEnumerableExtensions.Min<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }

    /// <summary>
    /// comparer alone decides which element counts as smallest, for example a case-insensitive
    /// string comparer treating "B" and "b" alike.
    /// </summary>
    public static TSource MinItemComparer<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
    {
        return ValueEnumerableExtensions.Min<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            comparer
        );
    }

    /// <summary>
    /// Returns the element with the smallest key. For example, keySelector x =&gt; x.Length over
    /// ["ccc", "a"] returns "a".
    /// </summary>
    public static TSource MinByKey<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.MinBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            keySelector
        );
    }

    /// <summary>
    /// Same as MinByKey, with comparer ordering the keys instead of TKey's default ordering.
    /// </summary>
    public static TSource MinByKeyAndComparer<TSource, TKey>(
        this IEnumerable<TSource> source,
        Func<TSource, TKey> keySelector,
        IComparer<TKey> comparer
    )
    {
        return ValueEnumerableExtensions.MinBy<FromEnumerable<TSource>, TSource, TKey>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))),
            keySelector,
            comparer
        );
    }

    /// <summary>
    /// Sorts the elements by themselves. The result type OrderBy&lt;FromEnumerable&lt;TSource&gt;,
    /// TSource, TSource&gt; shows that the element serves as its own sort key.
    /// </summary>
    public static ValueEnumerable<OrderBy<FromEnumerable<TSource>, TSource, TSource>, TSource> OrderItems<TSource>(
        this IEnumerable<TSource> source
    )
    {
        return ValueEnumerableExtensions.Order<FromEnumerable<TSource>, TSource>(
            ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source)))
        );
    }
}
