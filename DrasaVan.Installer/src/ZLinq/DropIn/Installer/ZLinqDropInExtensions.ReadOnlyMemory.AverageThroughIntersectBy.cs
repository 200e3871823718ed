/*
 * Gives ReadOnlyMemory<T> the LINQ operators from Average through IntersectBy by forwarding each
 * call to ZLinq instead of System.Linq. Every method does the same two steps. First,
 * source.AsValueEnumerable<T>() wraps the memory in a ValueEnumerable over a ZLinq.Linq.FromMemory
 * enumerator. Then that wrapper and the remaining arguments go unchanged to the same-named
 * ZLinq.ValueEnumerableExtensions overload. Methods whose return type is a ValueEnumerable only
 * build a struct pipeline that runs when enumerated; the scalar ones (Average, Contains, CopyTo,
 * Count, ElementAt, First) enumerate right away. No state is shared between calls, so the methods
 * can be called in any order.
 */
using System.Collections.Generic;
using System.Numerics;

namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Projects each element through selector into a numeric type constrained by INumber and
    /// returns the mean as a double. For example, memory {2, 4, 9} with x =&gt; x gives 15 / 3 =
    /// 5.0. TResult must be a struct, so a selector that returns a nullable resolves to the
    /// overload below instead.
    /// </summary>
    public static double Average<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TResult> selector) where TResult : struct, INumber<TResult>
    {
        // The receiver here is a ValueEnumerable, not a ReadOnlyMemory, so this call binds to
        // ZLinq's generic overload and cannot resolve back to this drop-in method. Spelling out
        // FromMemory as the enumerator type ties the pipeline to the memory wrapper.
        return ZLinq.ValueEnumerableExtensions.Average<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(source.AsValueEnumerable<TSource>(), selector);
    }

    /// <summary>
    /// Same averaging, but the selector yields TResult?, so null projections reach ZLinq and the
    /// result is widened to double? to carry a possible null outcome.
    /// </summary>
    public static double? Average<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TResult?> selector) where TResult : struct, INumber<TResult>
    {
        return ZLinq.ValueEnumerableExtensions.Average<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(source.AsValueEnumerable<TSource>(), selector);
    }

    /// <summary>
    /// Splits the memory into consecutive TSource[] arrays of the given size and yields them
    /// lazily, one array per step. For example, 7 elements with size 3 gives arrays of 3, 3 and 1,
    /// so only the last chunk can be shorter.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Chunk<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource[]> Chunk<TSource>(this System.ReadOnlyMemory<TSource> source, int size)
    {
        return ZLinq.ValueEnumerableExtensions.Chunk<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), size);
    }

    /// <summary>
    /// Appends a second ZLinq pipeline after the memory's elements. TEnumerator2 is a struct that
    /// may be a ref struct ("allows ref struct"), so a span-based enumerator can be passed without
    /// boxing. The result type nests both enumerators, so chaining grows the generic type.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.Concat<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// Overload for an ordinary IEnumerable&lt;TSource&gt;; the return type shows the second
    /// sequence is wrapped in FromEnumerable, so it goes through the interface enumerator rather
    /// than a struct one.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second)
    {
        return ZLinq.ValueEnumerableExtensions.Concat<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// Scans the memory for value and returns on the first match. No comparer is supplied here, so
    /// ZLinq picks the equality used.
    /// </summary>
    public static bool Contains<TSource>(this System.ReadOnlyMemory<TSource> source, TSource value)
    {
        return ZLinq.ValueEnumerableExtensions.Contains<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), value);
    }

    /// <summary>
    /// Same search, but every equality test goes through the supplied comparer, which lets callers
    /// use, for example, a case-insensitive string comparer.
    /// </summary>
    public static bool Contains<TSource>(this System.ReadOnlyMemory<TSource> source, TSource value, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.Contains<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), value, comparer);
    }

    /// <summary>
    /// Copies the elements into destination and returns an int from ZLinq, giving the caller a
    /// count of what was written. The span must be big enough for what ZLinq chooses to copy.
    /// </summary>
    public static int CopyTo<TSource>(this System.ReadOnlyMemory<TSource> source, System.Span<TSource> destination)
    {
        return ZLinq.ValueEnumerableExtensions.CopyTo<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), destination);
    }

    /// <summary>
    /// Overload that fills a List&lt;TSource&gt; instead of a span and returns nothing; the list's
    /// capacity handling is left to ZLinq.
    /// </summary>
    public static void CopyTo<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.List<TSource> list)
    {
        ZLinq.ValueEnumerableExtensions.CopyTo<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), list);
    }

    /// <summary>
    /// Counts the elements. The enumerator is built over a ReadOnlyMemory, whose length is fixed,
    /// so the count matches source.Length.
    /// </summary>
    public static int Count<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.Count<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// Counts only the elements for which predicate returns true. For example, {1, 2, 3, 4} with x
    /// =&gt; x % 2 == 0 gives 2.
    /// </summary>
    public static int Count<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate)
    {
        return ZLinq.ValueEnumerableExtensions.Count<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), predicate);
    }

    /// <summary>
    /// Groups elements by key and yields one KeyValuePair per distinct key, holding the key and its
    /// int tally. For example, {"a", "b", "a"} with s =&gt; s gives ("a", 2) and ("b", 1).
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        return ZLinq.ValueEnumerableExtensions.CountBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector);
    }

    /// <summary>
    /// Same tally, but keys are matched with keyComparer, so keys that the comparer calls equal
    /// share one count.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> keyComparer)
    {
        return ZLinq.ValueEnumerableExtensions.CountBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector, keyComparer);
    }

    /// <summary>
    /// Yields the memory's elements unchanged when there are any. When the memory is empty it
    /// yields a single default(TSource), so a downstream operator never sees an empty sequence.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.DefaultIfEmpty<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// As above, but an empty memory yields defaultValue instead of default(TSource). For example,
    /// an empty int memory with -1 yields exactly one element, -1.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this System.ReadOnlyMemory<TSource> source, TSource defaultValue)
    {
        return ZLinq.ValueEnumerableExtensions.DefaultIfEmpty<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), defaultValue);
    }

    /// <summary>
    /// Yields each element only the first time an equal element is seen, so order of first
    /// occurrence is kept. For example, {3, 1, 3, 2, 1} yields 3, 1, 2.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> Distinct<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.Distinct<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// Distinct with equality decided by comparer; two elements the comparer calls equal count as
    /// one.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> Distinct<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.Distinct<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), comparer);
    }

    /// <summary>
    /// Keeps the first element for each key that keySelector produces and drops later elements with
    /// the same key. For example, {"ant", "ape", "bee"} keyed by first letter yields "ant" and
    /// "bee".
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        return ZLinq.ValueEnumerableExtensions.DistinctBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector);
    }

    /// <summary>
    /// DistinctBy with keys compared through comparer rather than the key type's own equality.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.DistinctBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector, comparer);
    }

    /// <summary>
    /// Returns the element at a zero-based int position. The ZLinq call receives the index
    /// unchanged, so range checking happens there.
    /// </summary>
    public static TSource ElementAt<TSource>(this System.ReadOnlyMemory<TSource> source, int index)
    {
        return ZLinq.ValueEnumerableExtensions.ElementAt<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), index);
    }

    /// <summary>
    /// System.Index overload, so positions can count from the end: ^1 on a memory of length 5 means
    /// position 4, the last element.
    /// </summary>
    public static TSource ElementAt<TSource>(this System.ReadOnlyMemory<TSource> source, System.Index index)
    {
        return ZLinq.ValueEnumerableExtensions.ElementAt<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), index);
    }

    /// <summary>
    /// Like ElementAt with an int, but a position outside the memory gives default(TSource) instead
    /// of failing.
    /// </summary>
    public static TSource ElementAtOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, int index)
    {
        return ZLinq.ValueEnumerableExtensions.ElementAtOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), index);
    }

    /// <summary>
    /// Index form of ElementAtOrDefault; for example, ^6 on a length-5 memory is outside the range
    /// and gives default(TSource).
    /// </summary>
    public static TSource ElementAtOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, System.Index index)
    {
        return ZLinq.ValueEnumerableExtensions.ElementAtOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), index);
    }

    /// <summary>
    /// Yields elements of the memory that do not appear in second. Second is a struct ZLinq
    /// enumerator, possibly a ref struct, so it stays unboxed.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.Except<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// Except over a struct second sequence with membership decided by comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.Except<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(source.AsValueEnumerable<TSource>(), second, comparer);
    }

    /// <summary>
    /// Except where second is an IEnumerable; the return type shows it is wrapped in
    /// FromEnumerable. For example, {1, 2, 3, 2} except {2} yields 1 and 3.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second)
    {
        return ZLinq.ValueEnumerableExtensions.Except<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// IEnumerable form of Except that also takes an equality comparer for the membership test.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.Except<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), second, comparer);
    }

    /// <summary>
    /// Filters by key rather than by element: second holds TKey values, not TSource, and an element
    /// is kept when keySelector(element) is not among them. For example, people except keys {"Ann"}
    /// keyed by name drops every person named Ann.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TKey>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector);
    }

    /// <summary>
    /// ExceptBy with a struct key sequence and keys matched through comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TKey>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector, comparer);
    }

    /// <summary>
    /// ExceptBy where the excluded keys come from an IEnumerable&lt;TKey&gt;, wrapped in
    /// FromEnumerable as the return type shows.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector)
    {
        return ZLinq.ValueEnumerableExtensions.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector);
    }

    /// <summary>
    /// IEnumerable key form of ExceptBy that matches keys through comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.ExceptBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector, comparer);
    }

    /// <summary>
    /// Returns the first element of the memory; an empty memory has nothing to return, so ZLinq
    /// decides the failure.
    /// </summary>
    public static TSource First<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.First<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// Returns the first element that satisfies predicate. Enumeration stops at the first match, so
    /// later elements are not passed to predicate.
    /// </summary>
    public static TSource First<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate)
    {
        return ZLinq.ValueEnumerableExtensions.First<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), predicate);
    }

    /// <summary>
    /// Returns the first element, or default(TSource) when the memory is empty. For reference types
    /// that default is null, so callers must handle it.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.FirstOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// As above, but an empty memory yields the caller's defaultValue, which keeps the "no element"
    /// case apart from a real default value.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, TSource defaultValue)
    {
        return ZLinq.ValueEnumerableExtensions.FirstOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), defaultValue);
    }

    /// <summary>
    /// First element matching predicate, or default(TSource) when none matches or the memory is
    /// empty.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate)
    {
        return ZLinq.ValueEnumerableExtensions.FirstOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), predicate);
    }

    /// <summary>
    /// First element matching predicate, or defaultValue when nothing matches. For example, {1, 3}
    /// with x =&gt; x &gt; 5 and defaultValue 0 gives 0.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate, TSource defaultValue)
    {
        return ZLinq.ValueEnumerableExtensions.FirstOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), predicate, defaultValue);
    }

    /// <summary>
    /// Groups elements by key into IGrouping&lt;TKey, TSource&gt; values, one per distinct key. The
    /// ZLinq.Linq.GroupBy enumerator in the return type builds these groups for this keys-only
    /// form.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector);
    }

    /// <summary>
    /// Keys-only GroupBy where key equality comes from comparer, so keys it calls equal land in one
    /// group.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), keySelector, comparer);
    }

    /// <summary>
    /// Projects each element through elementSelector before it goes into its group, so groups hold
    /// TElement instead of TSource. This overload uses the GroupBy2 enumerator type.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement>, System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement>(source.AsValueEnumerable<TSource>(), keySelector, elementSelector);
    }

    /// <summary>
    /// Grouping with element projection and a key comparer, still on GroupBy2.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement>, System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement>(source.AsValueEnumerable<TSource>(), keySelector, elementSelector, comparer);
    }

    /// <summary>
    /// Turns each group into one TResult by passing resultSelector the key and that group's
    /// elements as IEnumerable&lt;TSource&gt;. This form uses the GroupBy3 enumerator. For example,
    /// keys with counts could be built as (k, g) =&gt; (k, g.Count()).
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TResult>(source.AsValueEnumerable<TSource>(), keySelector, resultSelector);
    }

    /// <summary>
    /// Result-selector grouping with keys matched through comparer, on GroupBy3.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TResult>(source.AsValueEnumerable<TSource>(), keySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Combines both projections: each element is first mapped by elementSelector, then each group
    /// becomes one TResult through resultSelector. This form uses the GroupBy4 enumerator.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement, TResult>(source.AsValueEnumerable<TSource>(), keySelector, elementSelector, resultSelector);
    }

    /// <summary>
    /// Full GroupBy form with element projection, result projection and a key comparer, on
    /// GroupBy4.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.GroupBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey, TElement, TResult>(source.AsValueEnumerable<TSource>(), keySelector, elementSelector, resultSelector, comparer);
    }

    /// <summary>
    /// For each element of the memory (the outer side), collects the inner elements whose
    /// innerKeySelector key equals its outerKeySelector key and passes both to resultSelector. An
    /// outer element with no matches still gets one result, with an empty inner sequence. Inner is
    /// a struct ZLinq enumerator, possibly a ref struct.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(source.AsValueEnumerable<TOuter>(), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// GroupJoin over a struct inner sequence where outer and inner keys are matched through
    /// comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(source.AsValueEnumerable<TOuter>(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// GroupJoin where inner is an IEnumerable&lt;TInner&gt;; the return type shows it is wrapped
    /// in FromEnumerable. The outer type parameter is named TOuter here, so the memory itself is
    /// the outer side.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector)
    {
        return ZLinq.ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(source.AsValueEnumerable<TOuter>(), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// IEnumerable inner form of GroupJoin with keys matched through comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(source.AsValueEnumerable<TOuter>(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Pairs each element with its zero-based position as a named (int Index, TSource Item) tuple.
    /// For example, {"x", "y"} yields (0, "x") and (1, "y").
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Index<ZLinq.Linq.FromMemory<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this System.ReadOnlyMemory<TSource> source)
    {
        return ZLinq.ValueEnumerableExtensions.Index<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>());
    }

    /// <summary>
    /// Yields elements of the memory that also appear in second, which is a struct ZLinq
    /// enumerator, possibly a ref struct. For example, {1, 2, 2, 3} intersect {2, 3, 4} yields 2
    /// and 3.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// Intersect over a struct second sequence with membership decided by comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(source.AsValueEnumerable<TSource>(), second, comparer);
    }

    /// <summary>
    /// Intersect where second is an IEnumerable&lt;TSource&gt;, wrapped in FromEnumerable as the
    /// return type shows.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second)
    {
        return ZLinq.ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), second);
    }

    /// <summary>
    /// IEnumerable form of Intersect that also takes an equality comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromMemory<TSource>, TSource>(source.AsValueEnumerable<TSource>(), second, comparer);
    }

    /// <summary>
    /// Keeps elements whose keySelector key appears among the TKey values in second; like ExceptBy,
    /// second holds keys, not source elements.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TKey>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector);
    }

    /// <summary>
    /// IntersectBy with a struct key sequence and keys matched through comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this System.ReadOnlyMemory<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TKey>, allows ref struct
    {
        return ZLinq.ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector, comparer);
    }

    /// <summary>
    /// IntersectBy where the wanted keys come from an IEnumerable&lt;TKey&gt;, wrapped in
    /// FromEnumerable as the return type shows.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector)
    {
        return ZLinq.ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector);
    }

    /// <summary>
    /// IEnumerable key form of IntersectBy with keys matched through comparer, for example to match
    /// names without regard to case.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromMemory<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ZLinq.ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(source.AsValueEnumerable<TSource>(), second, keySelector, comparer);
    }
}
