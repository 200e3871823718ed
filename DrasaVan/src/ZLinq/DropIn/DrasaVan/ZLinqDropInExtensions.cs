#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZLinq.Linq;

namespace ZLinq.DropIn.DrasaVan;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Counts elements per key from keySelector. For "a","b","a" with an identity selector, the
    /// pairs are ("a",2) and ("b",1). The span is only wrapped here, and counting happens when the
    /// result is enumerated.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<CountBy<FromSpan<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) => source.AsValueEnumerable().CountBy(keySelector);

    /// <summary>
    /// Matches keys with comparer, which reaches ZLinq unchanged even when null. With
    /// StringComparer.OrdinalIgnoreCase, "a" and "A" fold into one count of 2.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<CountBy<FromSpan<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().CountBy(keySelector, comparer);

    /// <summary>
    /// An empty span yields a single default(TSource). A non-empty span yields its elements
    /// unchanged.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<DefaultIfEmpty<FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Span<TSource> source) => source.AsValueEnumerable().DefaultIfEmpty();

    /// <summary>
    /// The single element for an empty span is defaultValue instead. An empty Span&lt;int&gt; with
    /// 7 yields just 7.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<DefaultIfEmpty<FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Span<TSource> source, TSource defaultValue) => source.AsValueEnumerable().DefaultIfEmpty(defaultValue);

    /// <summary>
    /// Keeps the first occurrence of each value in span order, so 3,1,3,2 becomes 3,1,2.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Distinct<FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this Span<TSource> source) => source.AsValueEnumerable().Distinct();

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Distinct<FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this Span<TSource> source, IEqualityComparer<TSource>? comparer) => source.AsValueEnumerable().Distinct(comparer);

    /// <summary>
    /// Compares keySelector results instead of whole elements and keeps the first element per key.
    /// With x =&gt; x % 2 over 1,3,4, the output is 1,4.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<DistinctBy<FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) => source.AsValueEnumerable().DistinctBy(keySelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<DistinctBy<FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().DistinctBy(keySelector, comparer);

    /// <summary>
    /// Returns the element at a zero-based position. An index outside 0..Length-1 has no element,
    /// so this throws, whereas ElementAtOrDefault returns default instead.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource ElementAt<TSource>(this Span<TSource> source, int index) => source.AsValueEnumerable().ElementAt(index);

    /// <summary>
    /// An Index with IsFromEnd set counts back from the end. On a span of length 5, ^1 selects
    /// position 4 and ^5 selects position 0.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource ElementAt<TSource>(this Span<TSource> source, Index index) => source.AsValueEnumerable().ElementAt(index);

    /// <summary>
    /// Falls back to default(TSource) when the position is outside the span, which is why the
    /// return type is nullable. Index 5 on a 5-element span yields default.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource? ElementAtOrDefault<TSource>(this Span<TSource> source, int index) => source.AsValueEnumerable().ElementAtOrDefault(index);

    [OverloadResolutionPriority(1)]
    public static TSource? ElementAtOrDefault<TSource>(this Span<TSource> source, Index index) => source.AsValueEnumerable().ElementAtOrDefault(index);

    /// <summary>
    /// Yields distinct span elements that do not occur in second, so 1,2,2,3 except 2 gives 1,3.
    /// The allows ref struct constraint lets TEnumerator2 be a ref struct, so second can be a
    /// pipeline built over another span.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Except<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source.AsValueEnumerable().Except(second);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Except<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source.AsValueEnumerable().Except(second, comparer);

    /// <summary>
    /// Takes an ordinary IEnumerable as second. The return type shows ZLinq wraps it in
    /// FromEnumerable&lt;TSource&gt;, so the result type differs from the ValueEnumerable
    /// overloads.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Except<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Span<TSource> source, IEnumerable<TSource> second) => source.AsValueEnumerable().Except(second);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Except<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Span<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => source.AsValueEnumerable().Except(second, comparer);

    /// <summary>
    /// Filters by key. keySelector maps each span element to TKey, and an element is dropped when
    /// its key appears in second, which holds keys rather than elements. At most one element per
    /// remaining key is kept.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<ExceptBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Span<TSource> first, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => first.AsValueEnumerable().ExceptBy(second, keySelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<ExceptBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Span<TSource> first, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => first.AsValueEnumerable().ExceptBy(second, keySelector, comparer);

    /// <summary>
    /// The IEnumerable&lt;TKey&gt; of excluded keys is wrapped in FromEnumerable&lt;TKey&gt;, as
    /// the return type shows.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<ExceptBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Span<TSource> first, IEnumerable<TKey> second, Func<TSource, TKey> keySelector) => first.AsValueEnumerable().ExceptBy(second, keySelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<ExceptBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Span<TSource> first, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => first.AsValueEnumerable().ExceptBy(second, keySelector, comparer);

    /// <summary>
    /// Returns the first element of the span. An empty span has none, so First throws, while the
    /// FirstOrDefault overloads return a fallback.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource First<TSource>(this Span<TSource> source) => source.AsValueEnumerable().First();

    /// <summary>
    /// Scans in span order and stops at the first element for which predicate is true. For 1,4,6
    /// with x =&gt; x &gt; 3, the result is 4.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource First<TSource>(this Span<TSource> source, Func<TSource, bool> predicate) => source.AsValueEnumerable().First(predicate);

    /// <summary>
    /// Returns default(TSource) for an empty span, which is why the return type is nullable.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource? FirstOrDefault<TSource>(this Span<TSource> source) => source.AsValueEnumerable().FirstOrDefault();

    /// <summary>
    /// The caller supplies the fallback here, so the return type is TSource rather than TSource?.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource FirstOrDefault<TSource>(this Span<TSource> source, TSource defaultValue) => source.AsValueEnumerable().FirstOrDefault(defaultValue);

    [OverloadResolutionPriority(1)]
    public static TSource? FirstOrDefault<TSource>(this Span<TSource> source, Func<TSource, bool> predicate) => source.AsValueEnumerable().FirstOrDefault(predicate);

    /// <summary>
    /// Returns the first element matching predicate, or defaultValue if none matches. For 1,2 with
    /// x =&gt; x &gt; 5 and -1, the result is -1.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static TSource FirstOrDefault<TSource>(this Span<TSource> source, Func<TSource, bool> predicate, TSource defaultValue) => source.AsValueEnumerable().FirstOrDefault(predicate, defaultValue);

    /// <summary>
    /// Groups elements by key into IGrouping&lt;TKey, TSource&gt; values. For 1,2,3,4 with x =&gt;
    /// x % 2, the groups are key 1 with 1,3 and key 0 with 2,4.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy<FromSpan<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) => source.AsValueEnumerable().GroupBy(keySelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy<FromSpan<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().GroupBy(keySelector, comparer);

    /// <summary>
    /// The selectors given pick one of four enumerator types. keySelector alone uses GroupBy;
    /// adding elementSelector uses GroupBy2; adding resultSelector uses GroupBy3; adding both uses
    /// GroupBy4. In this overload each group holds elementSelector's outputs instead of the source
    /// elements.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy2<FromSpan<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) => source.AsValueEnumerable().GroupBy(keySelector, elementSelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy2<FromSpan<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, comparer);

    /// <summary>
    /// resultSelector receives each key with its elements, and its return values form the output.
    /// For example, (k, xs) =&gt; xs.Count() turns each group into its size.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy3<FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector) => source.AsValueEnumerable().GroupBy(keySelector, resultSelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy3<FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().GroupBy(keySelector, resultSelector, comparer);

    /// <summary>
    /// Elements are first projected by elementSelector, and then each key and its projected
    /// elements go to resultSelector.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy4<FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector) => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupBy4<FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector, comparer);

    /// <summary>
    /// Pairs each span element with every inner element whose key equals its outer key.
    /// resultSelector gets the outer element and that set, which is empty when nothing matches, so
    /// each outer element yields one result.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => outer.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => outer.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// An ordinary IEnumerable inner is wrapped in FromEnumerable&lt;TInner&gt;, as the return type
    /// shows.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Span<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) => outer.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Span<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => outer.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// Pairs each element with its zero-based position, so 'x','y' yields (0,'x') and (1,'y').
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Index<FromSpan<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this Span<TSource> source) => source.AsValueEnumerable().Index();

    /// <summary>
    /// Yields distinct span elements that also occur in second, in span order. 1,2,2,3 intersected
    /// with 3,2 gives 2,3.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Intersect<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Span<TSource> first, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => first.AsValueEnumerable().Intersect(second);

    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Intersect<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Span<TSource> first, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => first.AsValueEnumerable().Intersect(second, comparer);

    /// <summary>
    /// Works like the overload above, but second is an ordinary IEnumerable that ZLinq wraps in
    /// FromEnumerable&lt;TSource&gt;, as the return type shows.
    /// </summary>
    [OverloadResolutionPriority(1)]
    public static ValueEnumerable<Intersect<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this Span<TSource> first, IEnumerable<TSource> second) => first.AsValueEnumerable().Intersect(second);
}
