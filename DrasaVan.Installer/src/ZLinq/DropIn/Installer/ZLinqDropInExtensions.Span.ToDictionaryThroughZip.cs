/*
 * Extends Span<T> with LINQ-style operators. Each one wraps the span with
 * ValueEnumerable.AsValueEnumerable into a FromSpan source and forwards every other argument
 * unchanged to the matching ValueEnumerableExtensions overload. The To* methods and
 * TryGetNonEnumeratedCount run the source at once and return ordinary .NET collections or a flag.
 * Union, UnionBy, Where and Zip instead return ZLinq ValueEnumerable chains whose full enumerator
 * type is spelled out in the return type, so further operators keep working on struct enumerators.
 * Types are written with global:: so the signatures do not depend on the using directives in
 * scope.
 */
namespace ZLinq.DropIn.Installer;

using System.Collections.Generic;
using System.Linq;
using ZLinq;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Each pair's Key becomes the dictionary key and its Value the stored value, compared with the
    /// key type's default equality; for example, the pairs (1,"a") and (2,"b") give {1:"a", 2:"b"}.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this global::System.Span<global::System.Collections.Generic.KeyValuePair<TKey, TValue>> source)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<global::System.Collections.Generic.KeyValuePair<TKey, TValue>>, TKey, TValue>(ValueEnumerable.AsValueEnumerable<global::System.Collections.Generic.KeyValuePair<TKey, TValue>>(source));

    /// <summary>
    /// Same as the pair overload above, but keys are matched with the given comparer; with
    /// StringComparer.OrdinalIgnoreCase, "A" and "a" count as the same key.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this global::System.Span<global::System.Collections.Generic.KeyValuePair<TKey, TValue>> source, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<global::System.Collections.Generic.KeyValuePair<TKey, TValue>>, TKey, TValue>(ValueEnumerable.AsValueEnumerable<global::System.Collections.Generic.KeyValuePair<TKey, TValue>>(source), comparer);

    /// <summary>
    /// Named value tuples play the role of key/value pairs here: each tuple's Key field is the key
    /// and its Value field the value, so the span [("x",1),("y",2)] yields {"x":1, "y":2}.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this global::System.Span<(TKey Key, TValue Value)> source)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<(TKey Key, TValue Value)>, TKey, TValue>(ValueEnumerable.AsValueEnumerable<(TKey Key, TValue Value)>(source));

    /// <summary>
    /// Tuple version that matches keys with the supplied comparer instead of the default equality
    /// of TKey.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this global::System.Span<(TKey Key, TValue Value)> source, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<(TKey Key, TValue Value)>, TKey, TValue>(ValueEnumerable.AsValueEnumerable<(TKey Key, TValue Value)>(source), comparer);

    /// <summary>
    /// Each element is stored whole under the key that keySelector computes; the span ["a","bb"]
    /// with s =&gt; s.Length gives {1:"a", 2:"bb"}.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);

    /// <summary>
    /// Like the key-selector overload, but two computed keys count as equal whenever the comparer
    /// says so, not just under TKey's default equality.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);

    /// <summary>
    /// keySelector picks the key and elementSelector the stored value from the same element; with
    /// people and p =&gt; p.Id, p =&gt; p.Name, the result maps ids to names.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, elementSelector);

    /// <summary>
    /// Combines the separate key and value selectors with a custom key comparer; both selectors run
    /// once per element of the span.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToDictionary<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, elementSelector, comparer);

    /// <summary>
    /// Repeated elements collapse into one entry, so the span [1,2,2,3] produces a set of three
    /// items.
    /// </summary>
    public static global::System.Collections.Generic.HashSet<TSource> ToHashSet<TSource>(this global::System.Span<TSource> source) =>
        ValueEnumerableExtensions.ToHashSet<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));

    /// <summary>
    /// A null comparer falls back to the default equality of TSource, just as HashSet does itself.
    /// </summary>
    public static global::System.Collections.Generic.HashSet<TSource> ToHashSet<TSource>(this global::System.Span<TSource> source, global::System.Collections.Generic.IEqualityComparer<TSource>? comparer) =>
        ValueEnumerableExtensions.ToHashSet<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), comparer);

    /// <summary>
    /// Copies the span's elements, in order, into a new List; an empty span gives an empty list.
    /// </summary>
    public static global::System.Collections.Generic.List<TSource> ToList<TSource>(this global::System.Span<TSource> source) =>
        ValueEnumerableExtensions.ToList<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));

    /// <summary>
    /// Unlike ToDictionary, a key may occur many times: elements are grouped under it, so
    /// ["a","b","cc"] with s =&gt; s.Length gives group 1 = ["a","b"] and group 2 = ["cc"].
    /// </summary>
    public static global::System.Linq.ILookup<TKey, TSource> ToLookup<TSource, TKey>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToLookup<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);

    /// <summary>
    /// Grouping as in the overload above, with keys matched by the comparer; null means TKey's
    /// default equality.
    /// </summary>
    public static global::System.Linq.ILookup<TKey, TSource> ToLookup<TSource, TKey>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToLookup<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);

    /// <summary>
    /// Groups the projected values rather than the elements themselves; with p =&gt; p.City, p
    /// =&gt; p.Name, each city's group holds names.
    /// </summary>
    public static global::System.Linq.ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToLookup<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, elementSelector);

    /// <summary>
    /// Full grouping form: key selector, value selector and an optional key comparer, all forwarded
    /// unchanged.
    /// </summary>
    public static global::System.Linq.ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this global::System.Span<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
        where TKey : notnull =>
        ValueEnumerableExtensions.ToLookup<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, elementSelector, comparer);

    /// <summary>
    /// Gives the element count without walking the elements when the source can supply it; a span
    /// source knows its length up front.
    /// </summary>
    public static bool TryGetNonEnumeratedCount<TSource>(this global::System.Span<TSource> source, out int count) =>
        ValueEnumerableExtensions.TryGetNonEnumeratedCount<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), out count);

    /// <summary>
    /// Yields the distinct elements of the span, then those of the second value enumerable not yet
    /// seen; [1,2,2] united with [2,3] gives 1, 2, 3. The result is lazy and runs only when
    /// enumerated.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Union<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this global::System.Span<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct =>
        ValueEnumerableExtensions.Union<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second);

    /// <summary>
    /// Union against a value enumerable, with duplicates detected by the comparer; null means
    /// default equality.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Union<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this global::System.Span<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct =>
        ValueEnumerableExtensions.Union<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, comparer);

    /// <summary>
    /// Accepts any IEnumerable as the second input, which ZLinq wraps as FromEnumerable, so a List
    /// or array can be united with the span directly.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Union<global::ZLinq.Linq.FromSpan<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this global::System.Span<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second) =>
        ValueEnumerableExtensions.Union<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second);

    /// <summary>
    /// IEnumerable version of Union with an optional comparer deciding which elements count as
    /// duplicates.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Union<global::ZLinq.Linq.FromSpan<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this global::System.Span<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource>? comparer) =>
        ValueEnumerableExtensions.Union<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, comparer);

    /// <summary>
    /// Distinctness is decided on the computed key, and the first element with a given key wins;
    /// for ["apple","avocado"] united with ["banana"] by s =&gt; s[0], the result is apple, banana.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this global::System.Span<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSource> second, global::System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct =>
        ValueEnumerableExtensions.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, keySelector);

    /// <summary>
    /// UnionBy against a value enumerable, comparing the computed keys with the optional comparer.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this global::System.Span<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSource> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct =>
        ValueEnumerableExtensions.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, keySelector, comparer);

    /// <summary>
    /// UnionBy whose second input is a plain IEnumerable, wrapped as FromEnumerable by ZLinq.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this global::System.Span<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Func<TSource, TKey> keySelector) =>
        ValueEnumerableExtensions.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, keySelector);

    /// <summary>
    /// Most general UnionBy form: IEnumerable second input, key selector and optional key comparer.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this global::System.Span<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer) =>
        ValueEnumerableExtensions.UnionBy<global::ZLinq.Linq.FromSpan<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, keySelector, comparer);

    /// <summary>
    /// Lazily keeps only elements for which predicate returns true; nothing runs until the result
    /// is enumerated or materialized.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Where<global::ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Where<TSource>(this global::System.Span<TSource> source, global::System.Func<TSource, bool> predicate) =>
        ValueEnumerableExtensions.Where<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);

    /// <summary>
    /// The predicate also gets each element's zero-based position, yielding a Where2 chain; (x, i)
    /// =&gt; i % 2 == 0 over [5,6,7] keeps 5 and 7.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Where2<global::ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Where<TSource>(this global::System.Span<TSource> source, global::System.Func<TSource, int, bool> predicate) =>
        ValueEnumerableExtensions.Where<global::ZLinq.Linq.FromSpan<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);

    /// <summary>
    /// Pairs elements by position and stops at the shorter input; [1,2,3] zipped with ["a","b"]
    /// gives (1,"a") and (2,"b").
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst, TSecond)> Zip<TEnumerator2, TFirst, TSecond>(this global::System.Span<TFirst> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSecond>, allows ref struct =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second);

    /// <summary>
    /// Three-way zip producing triples, which ends as soon as any of the three inputs runs out.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst, TSecond, TThird)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this global::System.Span<TFirst> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSecond> second, global::ZLinq.ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSecond>, allows ref struct where TEnumerator3 : struct, global::ZLinq.IValueEnumerator<TThird>, allows ref struct =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second, third);

    /// <summary>
    /// Feeds each positional pair to resultSelector instead of building a tuple; [1,2] and [10,20]
    /// with (a, b) =&gt; a + b give 11 and 22.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>(this global::System.Span<TFirst> source, global::ZLinq.ValueEnumerable<TEnumerator2, TSecond> second, global::System.Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSecond>, allows ref struct =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TEnumerator2, TFirst, TSecond, TResult>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second, resultSelector);

    /// <summary>
    /// Zip whose second input is a plain IEnumerable, wrapped as FromEnumerable, so it still pairs
    /// by position up to the shorter length.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, global::ZLinq.Linq.FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst, TSecond)> Zip<TFirst, TSecond>(this global::System.Span<TFirst> source, global::System.Collections.Generic.IEnumerable<TSecond> second) =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TFirst, TSecond>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second);

    /// <summary>
    /// Three-way zip where the second and third inputs are ordinary IEnumerable sequences.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, global::ZLinq.Linq.FromEnumerable<TSecond>, global::ZLinq.Linq.FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst, TSecond, TThird)> Zip<TFirst, TSecond, TThird>(this global::System.Span<TFirst> source, global::System.Collections.Generic.IEnumerable<TSecond> second, global::System.Collections.Generic.IEnumerable<TThird> third) =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TFirst, TSecond, TThird>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second, third);

    /// <summary>
    /// Combines each span element with the element at the same position of the IEnumerable through
    /// resultSelector, stopping at the shorter sequence.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Zip<global::ZLinq.Linq.FromSpan<TFirst>, global::ZLinq.Linq.FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>(this global::System.Span<TFirst> source, global::System.Collections.Generic.IEnumerable<TSecond> second, global::System.Func<TFirst, TSecond, TResult> resultSelector) =>
        ValueEnumerableExtensions.Zip<global::ZLinq.Linq.FromSpan<TFirst>, TFirst, TSecond, TResult>(ValueEnumerable.AsValueEnumerable<TFirst>(source), second, resultSelector);
}
