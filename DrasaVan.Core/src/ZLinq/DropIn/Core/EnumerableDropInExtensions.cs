namespace ZLinq.DropIn.Core;

/// <summary>
/// Drop-in sequence operators that route standard query calls through value enumerables.
/// </summary>
internal static partial class EnumerableDropInExtensions
{
    /// <summary>
    /// Returns the first element of a sequence.
    /// </summary>
    public static TSource First<TSource>(this IEnumerable<TSource> source)
    {
        // The null check runs before AsValueEnumerable so a null source fails here with the
        // parameter name "source". The other arguments go through unchecked, so their null
        // handling is whatever ValueEnumerableExtensions does.
        return ValueEnumerableExtensions.First((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
    }

    /// <summary>
    /// Returns the first element of a sequence that satisfies a condition.
    /// </summary>
    public static TSource First<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        // Only source is checked here. A null predicate is passed on as it is, so any error for it
        // comes from the library call, not from this wrapper.
        return ValueEnumerableExtensions.First((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);
    }

    /// <summary>
    /// Returns the first element of a sequence, or the default value when it is empty.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source)
    {
        // An empty source gives default(TSource): null for reference types and zero for value
        // types. Because of that, a returned default cannot tell an empty sequence from one whose
        // first element is the default value.
        return ValueEnumerableExtensions.FirstOrDefault((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
    }

    /// <summary>
    /// Returns the first element of a sequence, or the given value when it is empty.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
    {
        // defaultValue is returned only when the source is empty. A first element that equals
        // defaultValue comes back the same way, so the two cases look identical to the caller.
        return ValueEnumerableExtensions.FirstOrDefault((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), defaultValue);
    }

    /// <summary>
    /// Returns the first matching element of a sequence, or the default value when none matches.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        // When no element matches, the result is default(TSource). The predicate runs on elements
        // in order only until the first match, so later elements are never tested.
        return ValueEnumerableExtensions.FirstOrDefault((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);
    }

    /// <summary>
    /// Returns the first matching element of a sequence, or the given value when none matches.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, TSource defaultValue)
    {
        // The given defaultValue replaces default(TSource) when nothing matches. A source of zero
        // elements also yields defaultValue.
        return ValueEnumerableExtensions.FirstOrDefault((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate, defaultValue);
    }

    /// <summary>
    /// Groups the elements of a sequence by key.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        // The null check runs at call time, not when the result is enumerated, because this method
        // is not an iterator. That means a null source fails even if the returned grouping is
        // never read.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
    }

    /// <summary>
    /// Groups the elements of a sequence by key using a key comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
    {
        // Key equality for grouping follows the supplied comparer. For example, a case-insensitive
        // string comparer puts "A" and "a" in one group.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, comparer);
    }

    /// <summary>
    /// Groups projected elements of a sequence by key.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TElement>, System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
    {
        // The result is a struct value enumerable whose enumerator type is spelled out in full.
        // Callers that keep it in a var or a matching type stay on the value path, while assigning
        // it to an interface changes that.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, elementSelector);
    }

    /// <summary>
    /// Groups projected elements of a sequence by key using a key comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TElement>, System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer)
    {
        // Both the key comparer and the element selector apply. Keys are compared by the comparer,
        // and each group holds the projected elements rather than the source elements.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, elementSelector, comparer);
    }

    /// <summary>
    /// Groups the elements of a sequence by key and projects each group to a result.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector)
    {
        // resultSelector receives each key with its matching source elements. The resulting
        // sequence has one TResult per distinct key.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, resultSelector);
    }

    /// <summary>
    /// Groups the elements of a sequence by key using a key comparer and projects each group to a result.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector, IEqualityComparer<TKey> comparer)
    {
        // Distinct keys are decided by the comparer, so resultSelector runs once for each
        // comparer-equal key set.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Groups projected elements of a sequence by key and projects each group to a result.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector)
    {
        // Each group is projected through elementSelector before resultSelector sees it. The
        // IEnumerable passed to resultSelector therefore holds TElement values, not TSource
        // values.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, elementSelector, resultSelector);
    }

    /// <summary>
    /// Groups projected elements of a sequence by key using a key comparer and projects each group to a result.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector, IEqualityComparer<TKey> comparer)
    {
        // This overload takes all three selectors plus the comparer, and the null check still
        // covers source alone.
        return ValueEnumerableExtensions.GroupBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, elementSelector, resultSelector, comparer);
    }

    /// <summary>
    /// Correlates a sequence with a value enumerable by key and groups the matches.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // Only outer is null-checked. inner is already a value enumerable struct, so it cannot be
        // null itself.
        return ValueEnumerableExtensions.GroupJoin((outer ?? throw new ArgumentNullException(nameof(outer))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Correlates a sequence with a value enumerable by key using a key comparer and groups the matches.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // Outer and inner keys are matched through the comparer. An outer element with no matching
        // inner keys still produces a result, with an empty inner sequence.
        return ValueEnumerableExtensions.GroupJoin((outer ?? throw new ArgumentNullException(nameof(outer))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Correlates two sequences by key and groups the matches.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector)
    {
        // inner is passed as a plain IEnumerable, and the return type's FromEnumerable<TInner>
        // shows the library wraps it. It is not null-checked here.
        return ValueEnumerableExtensions.GroupJoin((outer ?? throw new ArgumentNullException(nameof(outer))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Correlates two sequences by key using a key comparer and groups the matches.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey> comparer)
    {
        // Same correlation as the overload without a comparer, but key equality follows the
        // supplied comparer.
        return ValueEnumerableExtensions.GroupJoin((outer ?? throw new ArgumentNullException(nameof(outer))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Pairs each element of a sequence with its position.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Index<ZLinq.Linq.FromEnumerable<TSource>, TSource>, (int, TSource)> Index<TSource>(this IEnumerable<TSource> source)
    {
        // Each element is paired with its position, giving tuples of (position, element).
        return ValueEnumerableExtensions.Index((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a value enumerable.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // The null check applies to source only, since second is a struct value enumerable.
        return ValueEnumerableExtensions.Intersect((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a value enumerable using a comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Set membership follows the supplied comparer, so elements it counts as equal are one
        // entry.
        return ValueEnumerableExtensions.Intersect((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, comparer);
    }

    /// <summary>
    /// Produces the set intersection of two sequences.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second)
    {
        // second is a plain sequence here and is not null-checked by this wrapper.
        return ValueEnumerableExtensions.Intersect((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);
    }

    /// <summary>
    /// Produces the set intersection of two sequences using a comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
    {
        // Equality across both sequences is decided by the supplied comparer.
        return ValueEnumerableExtensions.Intersect((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, comparer);
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a value enumerable of keys by a key selector.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        // second holds keys, not elements. A source element is kept when keySelector of that
        // element is among those keys.
        return ValueEnumerableExtensions.IntersectBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector);
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a value enumerable of keys by a key selector and comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        // Keys from keySelector are compared with second's keys through the supplied comparer.
        return ValueEnumerableExtensions.IntersectBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector, comparer);
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a sequence of keys by a key selector.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
    {
        // second is a plain key sequence and is not null-checked here. Only source is checked at
        // call time.
        return ValueEnumerableExtensions.IntersectBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector);
    }

    /// <summary>
    /// Produces the set intersection of a sequence and a sequence of keys by a key selector and comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
    {
        // Same key-based intersection as the overload without a comparer, with key equality taken
        // from the comparer.
        return ValueEnumerableExtensions.IntersectBy((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector, comparer);
    }

    /// <summary>
    /// Correlates a sequence with a value enumerable by matching keys.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // Only outer is checked, because inner is a struct value enumerable. Outer elements with
        // no matching inner key produce no results, unlike GroupJoin.
        return ValueEnumerableExtensions.Join((outer ?? throw new ArgumentNullException(nameof(outer))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
}
