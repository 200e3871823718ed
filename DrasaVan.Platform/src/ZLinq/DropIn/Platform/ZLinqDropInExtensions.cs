/*
 * Lets LINQ-style calls be written directly on a Span<T>, which does not implement IEnumerable<T>
 * and so cannot use System.Linq. Every method wraps the span with
 * ValueEnumerable.AsValueEnumerable and forwards its other arguments unchanged to the matching
 * ValueEnumerableExtensions method, so behaviour is whatever that method does. The To* methods and
 * TryGetNonEnumeratedCount consume the span at once, while Union, UnionBy, Where and Zip return a
 * ValueEnumerable over a FromSpan enumerator that does no work until enumerated. Warnings are
 * disabled and nullable annotations enabled for the whole file.
 */
#pragma warning disable
#nullable enable
namespace ZLinq.DropIn.Platform;
/// <summary>
/// Internal, so these extensions apply only inside this assembly, and only to code that imports
/// ZLinq.DropIn.Platform or sits inside it.
/// </summary>
internal static class ZLinqDropInExtensions
{
    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this System.Span<System.Collections.Generic.KeyValuePair<TKey, TValue>> source) where TKey : notnull
    {
        // Builds a new Dictionary from the span's key/value pairs in span order, with no comparer
        // given, so keys use their default equality.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this System.Span<System.Collections.Generic.KeyValuePair<TKey, TValue>> source, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // The comparer is forwarded as is; with e.g. StringComparer.OrdinalIgnoreCase, "A" and "a"
        // count as the same key.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this System.Span<(TKey Key, TValue Value)> source) where TKey : notnull
    {
        // Tuple form of the pair overload: each (Key, Value) element becomes one entry, e.g.
        // [(1,"x"),(2,"y")] gives {1:"x", 2:"y"}.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this System.Span<(TKey Key, TValue Value)> source, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // Same tuple conversion with a caller-chosen comparer, which decides when two Key fields
        // are the same key.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector) where TKey : notnull
    {
        // Each element is stored as the value under keySelector(element), so the element itself is
        // the dictionary value.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // Like the keySelector overload, but key equality comes from comparer rather than the key
        // type's own equality.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector) where TKey : notnull
    {
        // keySelector gives the key and elementSelector the stored value, e.g.
        // people.ToDictionary(p => p.Id, p => p.Name) maps ids to names.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // Combines both selectors with a key comparer; all four values are forwarded in the same
        // order.
        return ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.HashSet<TSource> ToHashSet<TSource>(this System.Span<TSource> source)
    {
        // Duplicates collapse under default equality, e.g. a span [1, 2, 2, 3] yields a set of
        // three items.
        return ValueEnumerableExtensions.ToHashSet(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.HashSet<TSource> ToHashSet<TSource>(this System.Span<TSource> source, System.Collections.Generic.IEqualityComparer<TSource>? comparer)
    {
        // With a comparer, equality is decided by it, so a case-insensitive string comparer turns
        // ["a","A"] into one item.
        return ValueEnumerableExtensions.ToHashSet(ValueEnumerable.AsValueEnumerable(source), comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Collections.Generic.List<TSource> ToList<TSource>(this System.Span<TSource> source)
    {
        // Copies the span's elements into a new List in the same order; later writes to span slots
        // do not reach the list.
        return ValueEnumerableExtensions.ToList(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Linq.ILookup<TKey, TSource> ToLookup<TSource, TKey>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector) where TKey : notnull
    {
        // Groups elements by keySelector; unlike ToDictionary, repeated keys are the point, and
        // each key maps to every element that produced it.
        return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Linq.ILookup<TKey, TSource> ToLookup<TSource, TKey>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // Grouping as above, with comparer deciding which keys fall into the same group.
        return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Linq.ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector) where TKey : notnull
    {
        // elementSelector chooses what each group holds, e.g. grouping words by length while
        // storing only their first letters.
        return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static System.Linq.ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this System.Span<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TKey : notnull
    {
        // Grouping with both selectors and a key comparer, all forwarded unchanged.
        return ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static bool TryGetNonEnumeratedCount<TSource>(this System.Span<TSource> source, out int count)
    {
        // A span's length is known without iterating, so the count can come from it rather than
        // from walking elements; an empty span gives 0.
        return ValueEnumerableExtensions.TryGetNonEnumeratedCount(ValueEnumerable.AsValueEnumerable(source), out count);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this System.Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2: struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Set union with a second ValueEnumerable kept as its struct enumerator type TEnumerator2,
        // so no IEnumerable wrapper is needed and duplicates across both sequences are dropped.
        return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this System.Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) where TEnumerator2: struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Union where comparer decides which elements count as duplicates, within and across both
        // sequences.
        return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this System.Span<TSource> source, System.Collections.Generic.IEnumerable<TSource> second)
    {
        // Overload for an ordinary IEnumerable second sequence, which is wrapped in
        // FromEnumerable, as the return type shows.
        return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this System.Span<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer)
    {
        // IEnumerable second sequence plus a comparer for duplicate detection.
        return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this System.Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, System.Func<TSource, TKey> keySelector) where TEnumerator2: struct, IValueEnumerator<TSource>, allows ref struct where TKey: notnull
    {
        // Deduplicates on keySelector(element) instead of the element itself, so two records
        // sharing a key contribute only one element.
        return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this System.Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2: struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Key-based union where comparer decides key equality.
        return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this System.Span<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Func<TSource, TKey> keySelector)
    {
        // Key-based union against an IEnumerable second sequence wrapped in FromEnumerable.
        return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this System.Span<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer)
    {
        // Key-based union against an IEnumerable second sequence, with a key comparer.
        return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Where<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Where<TSource>(this System.Span<TSource> source, System.Func<TSource, bool> predicate)
    {
        // Deferred filter: predicate runs only when the result is enumerated. Because the result
        // wraps a span, it cannot be stored in a field or kept across an await.
        return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source), predicate);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Where2<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Where<TSource>(this System.Span<TSource> source, System.Func<TSource, int, bool> predicate)
    {
        // Index-aware filter: predicate receives each element with its 0-based position, e.g. (x,
        // i) => i % 2 == 0 keeps positions 0, 2, 4.
        return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source), predicate);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>(this System.Span<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2: struct, IValueEnumerator<TSecond>, allows ref struct
    {
        // Pairs the span with a second ValueEnumerable by position into (First, Second) tuples; as
        // with LINQ's Zip, output stops at the shorter sequence.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this System.Span<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2: struct, IValueEnumerator<TSecond>, allows ref struct where TEnumerator3: struct, IValueEnumerator<TThird>, allows ref struct
    {
        // Three-way zip producing (First, Second, Third) tuples, with both extra sequences kept as
        // struct enumerators.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, third);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>(this System.Span<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, System.Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2: struct, IValueEnumerator<TSecond>, allows ref struct
    {
        // resultSelector combines each positional pair directly instead of building a tuple, e.g.
        // (a, b) => a + b on [1,2] and [10,20] gives 11, 22.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, resultSelector);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, ZLinq.Linq.FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TFirst, TSecond>(this System.Span<TFirst> source, System.Collections.Generic.IEnumerable<TSecond> second)
    {
        // Tuple zip against an IEnumerable second sequence, wrapped in FromEnumerable.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second);
    }

    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, ZLinq.Linq.FromEnumerable<TSecond>, ZLinq.Linq.FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TFirst, TSecond, TThird>(this System.Span<TFirst> source, System.Collections.Generic.IEnumerable<TSecond> second, System.Collections.Generic.IEnumerable<TThird> third)
    {
        // Three-way tuple zip where both extra sequences are ordinary IEnumerables, each wrapped
        // in FromEnumerable.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, third);
    }
    
    /// <summary>Extension over <see cref="System.Span{T}"/>.</summary>
    public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromSpan<TFirst>, ZLinq.Linq.FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>(this System.Span<TFirst> source, System.Collections.Generic.IEnumerable<TSecond> second, System.Func<TFirst, TSecond, TResult> resultSelector)
    {
        // Positional combine with an IEnumerable second sequence through resultSelector, yielding
        // one TResult per pair.
        return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, resultSelector);
    }
    
}
