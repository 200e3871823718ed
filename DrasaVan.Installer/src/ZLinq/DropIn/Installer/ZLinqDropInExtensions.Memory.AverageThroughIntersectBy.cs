/*
 * Gives Memory<T> values LINQ-style extension methods, Average through IntersectBy, for one part
 * of a partial static class. Each method calls AsValueEnumerable() on the memory and passes its
 * arguments unchanged to the ZLinq operator of the same name, with no checks of its own. Scalar
 * operators return their value directly. Sequence operators return a ValueEnumerable whose
 * enumerator type nests FromMemory<TSource> inside the operator struct, so later calls chain on
 * ZLinq operators. Validation, exceptions and null-comparer handling all come from those
 * operators.
 */
namespace ZLinq.DropIn.Installer;

#pragma warning disable CA1050
#pragma warning disable CS1591
#pragma warning disable CS0419
#pragma warning disable CS1573
#pragma warning disable IDE0079
#pragma warning disable IDE0060
#pragma warning disable IDE0051
#pragma warning disable IDE0021

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZLinq.Linq;

internal static partial class ZLinqDropInExtensions
{
    // Average
    public static decimal? Average(this Memory<decimal?> source) => source
        .AsValueEnumerable()
        .Average();

    /// <summary>
    /// The selector result is decimal, so this overload is chosen over the INumber-based generic
    /// ones, and the average comes back as decimal rather than double.
    /// </summary>
    public static decimal Average<TSource>(this Memory<TSource> source, Func<TSource, decimal> selector) => source
        .AsValueEnumerable()
        .Average(selector);

    /// <summary>
    /// Nullable twin of the decimal selector overload: the selector may yield null, and the
    /// decimal? result carries whatever null or value the ZLinq Average returns for it.
    /// </summary>
    public static decimal? Average<TSource>(this Memory<TSource> source, Func<TSource, decimal?> selector) => source
        .AsValueEnumerable()
        .Average(selector);

    /// <summary>
    /// TSource is limited to value types that implement INumber&lt;TSource&gt;, so one overload
    /// covers int, long, float, double and similar types, and the result is always typed as double.
    /// </summary>
    public static double Average<TSource>(this Memory<TSource> source)
        where TSource : struct, INumber<TSource> => source
            .AsValueEnumerable()
            .Average();

    /// <summary>
    /// Takes memory of nullable numbers, TSource? with TSource a struct, and returns double?. How
    /// null elements and an all-null sequence are treated is left to ZLinq's Average.
    /// </summary>
    public static double? Average<TSource>(this Memory<TSource?> source)
        where TSource : struct, INumber<TSource> => source
            .AsValueEnumerable()
            .Average();

    /// <summary>
    /// The selector projects each element to a numeric struct TResult. The average of those
    /// projected values comes back as double, even when TResult is an integer type.
    /// </summary>
    public static double Average<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector)
        where TResult : struct, INumber<TResult> => source
            .AsValueEnumerable()
            .Average(selector);

    /// <summary>
    /// Like the projecting overload above, but the selector returns TResult?, so some elements can
    /// map to null. The result is double? to match.
    /// </summary>
    public static double? Average<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult?> selector)
        where TResult : struct, INumber<TResult> => source
            .AsValueEnumerable()
            .Average(selector);

    // Chunk
    public static ValueEnumerable<Chunk<FromMemory<TSource>, TSource>, TSource[]> Chunk<TSource>(this Memory<TSource> source, int size) => source
        .AsValueEnumerable()
        .Chunk(size);

    // Concat
    public static ValueEnumerable<Concat<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source
            .AsValueEnumerable()
            .Concat(second);

    /// <summary>
    /// Overload for a plain IEnumerable second sequence. The result type records
    /// FromEnumerable&lt;TSource&gt; as the second enumerator, whereas the overload above keeps the
    /// caller's own struct enumerator type.
    /// </summary>
    public static ValueEnumerable<Concat<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this Memory<TSource> source, IEnumerable<TSource> second) => source
        .AsValueEnumerable()
        .Concat(second);

    // Contains
    public static bool Contains<TSource>(this Memory<TSource> source, TSource value) => source
        .AsValueEnumerable()
        .Contains(value);
    /// <summary>
    /// The comparer is nullable and passed on as given. Choosing equality when it is null is left
    /// to ZLinq's Contains.
    /// </summary>
    public static bool Contains<TSource>(this Memory<TSource> source, TSource value, IEqualityComparer<TSource>? comparer) => source
        .AsValueEnumerable()
        .Contains(value, comparer);

    // CopyTo
    public static int CopyTo<TSource>(this Memory<TSource> source, Span<TSource> destination) => source
        .AsValueEnumerable()
        .CopyTo(destination);

    /// <summary>
    /// Unlike the Span overload, this one returns no count. How existing list contents are treated
    /// is left to ZLinq's CopyTo.
    /// </summary>
    public static void CopyTo<TSource>(this Memory<TSource> source, List<TSource> list) => source
        .AsValueEnumerable()
        .CopyTo(list);

    // Count
    public static int Count<TSource>(this Memory<TSource> source) => source
        .AsValueEnumerable()
        .Count();

    /// <summary>
    /// Counts only the elements for which the predicate returns true. The predicate is invoked by
    /// ZLinq's Count, not here.
    /// </summary>
    public static int Count<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => source
        .AsValueEnumerable()
        .Count(predicate);

    // CountBy
    public static ValueEnumerable<CountBy<FromMemory<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => source
        .AsValueEnumerable()
        .CountBy(keySelector);

    /// <summary>
    /// Same as the CountBy above, but keys are grouped with keyComparer. Each element of the result
    /// pairs a distinct key with how many source elements produced it, as KeyValuePair&lt;TKey,
    /// int&gt;.
    /// </summary>
    public static ValueEnumerable<CountBy<FromMemory<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? keyComparer) => source
        .AsValueEnumerable()
        .CountBy(keySelector, keyComparer);

    // DefaultIfEmpty
    public static ValueEnumerable<DefaultIfEmpty<FromMemory<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Memory<TSource> source) => source
        .AsValueEnumerable()
        .DefaultIfEmpty();

    /// <summary>
    /// Takes the value to yield in place of an empty source. The overload above passes none, so
    /// ZLinq picks the fallback element there.
    /// </summary>
    public static ValueEnumerable<DefaultIfEmpty<FromMemory<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Memory<TSource> source, TSource defaultValue) => source
        .AsValueEnumerable()
        .DefaultIfEmpty(defaultValue);

    // Distinct
    public static ValueEnumerable<Distinct<FromMemory<TSource>, TSource>, TSource> Distinct<TSource>(this Memory<TSource> source) => source
        .AsValueEnumerable()
        .Distinct();

    /// <summary>
    /// Comparer-taking form of Distinct. It forwards the nullable comparer unchanged, and the
    /// result type is the same Distinct enumerator as the comparer-free overload.
    /// </summary>
    public static ValueEnumerable<Distinct<FromMemory<TSource>, TSource>, TSource> Distinct<TSource>(this Memory<TSource> source, IEqualityComparer<TSource>? comparer) => source
        .AsValueEnumerable()
        .Distinct(comparer);

    // DistinctBy
    public static ValueEnumerable<DistinctBy<FromMemory<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => source
        .AsValueEnumerable()
        .DistinctBy(keySelector);

    /// <summary>
    /// Removes duplicates by the key that keySelector computes, compared with comparer. The yielded
    /// elements are still the TSource values, not the keys.
    /// </summary>
    public static ValueEnumerable<DistinctBy<FromMemory<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .DistinctBy(keySelector, comparer);

    // ElementAt
    public static TSource ElementAt<TSource>(this Memory<TSource> source, int index) => source
        .AsValueEnumerable().ElementAt(index);

    /// <summary>
    /// Takes a System.Index, so a caller can write ^1 to count from the end. The int overload above
    /// accepts only positions counted from the start.
    /// </summary>
    public static TSource ElementAt<TSource>(this Memory<TSource> source, Index index) => source
        .AsValueEnumerable().ElementAt(index);

    // ElementAtOrDefault
    public static TSource? ElementAtOrDefault<TSource>(this Memory<TSource> source, int index) => source
        .AsValueEnumerable().ElementAtOrDefault(index);

    /// <summary>
    /// Index form of ElementAtOrDefault. The return type is TSource?, so an out-of-range position
    /// can yield a default instead of the result ElementAt gives.
    /// </summary>
    public static TSource? ElementAtOrDefault<TSource>(this Memory<TSource> source, Index index) => source
        .AsValueEnumerable().ElementAtOrDefault(index);

    // Except
    public static ValueEnumerable<Except<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source
            .AsValueEnumerable()
            .Except(second);

    /// <summary>
    /// The second sequence is a ZLinq ValueEnumerable over any struct enumerator, including ref
    /// structs via the allows ref struct constraint, so it is passed without boxing into an
    /// interface.
    /// </summary>
    public static ValueEnumerable<Except<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source
            .AsValueEnumerable()
            .Except(second, comparer);

    /// <summary>
    /// IEnumerable form of Except. The second sequence shows up as FromEnumerable&lt;TSource&gt; in
    /// the returned type.
    /// </summary>
    public static ValueEnumerable<Except<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Memory<TSource> source, IEnumerable<TSource> second) => source
        .AsValueEnumerable()
        .Except(second);

    /// <summary>
    /// IEnumerable form with an explicit comparer. It pairs with the ValueEnumerable form above and
    /// differs only in the second enumerator type.
    /// </summary>
    public static ValueEnumerable<Except<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Memory<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => source
        .AsValueEnumerable()
        .Except(second, comparer);

    // ExceptBy
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => source
            .AsValueEnumerable()
            .ExceptBy(second, keySelector);

    /// <summary>
    /// In ExceptBy the second sequence holds keys of type TKey, not source elements. keySelector
    /// maps each source element to a key, which is checked against those keys using comparer.
    /// </summary>
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => source
            .AsValueEnumerable()
            .ExceptBy(second, keySelector, comparer);

    /// <summary>
    /// IEnumerable-of-keys form of ExceptBy with no comparer. The returned type carries
    /// FromEnumerable&lt;TKey&gt;, since the second sequence holds keys.
    /// </summary>
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Memory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector) => source
        .AsValueEnumerable()
        .ExceptBy(second, keySelector);

    /// <summary>
    /// IEnumerable-of-keys form of ExceptBy that also passes a nullable key comparer through.
    /// </summary>
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Memory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .ExceptBy(second, keySelector, comparer);

    // First
        public static TSource First<TSource>(this Memory<TSource> source) => source
            .AsValueEnumerable()
            .First();

    /// <summary>
    /// Returns the first element the predicate accepts. What happens when none match is left to
    /// ZLinq's First.
    /// </summary>
    public static TSource First<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => source
        .AsValueEnumerable()
        .First(predicate);

    // FirstOrDefault
    public static TSource? FirstOrDefault<TSource>(this Memory<TSource> source) => source
        .AsValueEnumerable()
        .FirstOrDefault();

    /// <summary>
    /// The caller supplies the value to return instead of default(TSource). For example,
    /// FirstOrDefault(-1) on an empty Memory&lt;int&gt; is meant to give -1 rather than 0.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this Memory<TSource> source, TSource defaultValue) => source
        .AsValueEnumerable()
        .FirstOrDefault(defaultValue);

    /// <summary>
    /// Predicate form: it looks for the first matching element and otherwise falls back to the type
    /// default.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => source
        .AsValueEnumerable()
        .FirstOrDefault(predicate);

    /// <summary>
    /// Combines a predicate with a caller-chosen fallback value. Both are forwarded to ZLinq as
    /// given.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate, TSource? defaultValue) => source
        .AsValueEnumerable()
        .FirstOrDefault(predicate, defaultValue);

    // GroupBy
    public static ValueEnumerable<GroupBy<FromMemory<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => source
        .AsValueEnumerable()
        .GroupBy(keySelector);

    /// <summary>
    /// Comparer form of the basic GroupBy. Groups are IGrouping&lt;TKey, TSource&gt; whose keys are
    /// compared with the given comparer.
    /// </summary>
    public static ValueEnumerable<GroupBy<FromMemory<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, comparer);

    /// <summary>
    /// Adding elementSelector switches the enumerator to GroupBy2. Each group then holds the
    /// projected TElement values instead of the source elements.
    /// </summary>
    public static ValueEnumerable<GroupBy2<FromMemory<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, elementSelector);

    /// <summary>
    /// GroupBy2 with a key comparer. Keys decide grouping, and elementSelector decides what each
    /// group contains.
    /// </summary>
    public static ValueEnumerable<GroupBy2<FromMemory<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, elementSelector, comparer);

    /// <summary>
    /// Adding a resultSelector switches to GroupBy3. The selector gets each key and its source
    /// elements and produces one TResult per group, so the sequence yields TResult, not IGrouping.
    /// </summary>
    public static ValueEnumerable<GroupBy3<FromMemory<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, resultSelector);

    /// <summary>
    /// GroupBy3 with a key comparer for deciding which elements share a group.
    /// </summary>
    public static ValueEnumerable<GroupBy3<FromMemory<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, resultSelector, comparer);

    /// <summary>
    /// The fullest shape, GroupBy4: elements are first projected with elementSelector, then each
    /// key and its TElement values are turned into one TResult by resultSelector.
    /// </summary>
    public static ValueEnumerable<GroupBy4<FromMemory<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector) => source
        .AsValueEnumerable()
        .GroupBy(keySelector, elementSelector, resultSelector);

    /// <summary>
    /// GroupBy4 with a key comparer. It is the only GroupBy overload here that takes all three
    /// delegates plus a comparer.
    /// </summary>
    public static ValueEnumerable<GroupBy4<FromMemory<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => source
            .AsValueEnumerable()
            .GroupBy(keySelector, elementSelector, resultSelector, comparer);

    // GroupJoin
    public static ValueEnumerable<GroupJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => source
            .AsValueEnumerable()
            .GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// The memory is the outer sequence. Each outer element is paired by key with the matching
    /// inner elements, and resultSelector builds one TResult from them, compared here with the
    /// given comparer.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => source
            .AsValueEnumerable()
            .GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// IEnumerable inner form of GroupJoin. The inner sequence appears as
    /// FromEnumerable&lt;TInner&gt; in the returned type.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) => source
        .AsValueEnumerable()
        .GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// IEnumerable inner form with a key comparer. It otherwise matches the ValueEnumerable form
    /// that takes a comparer.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    // Index
    public static ValueEnumerable<Index<FromMemory<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this Memory<TSource> source) => source
        .AsValueEnumerable()
        .Index();

    // Intersect
    public static ValueEnumerable<Intersect<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source
            .AsValueEnumerable()
            .Intersect(second);

    /// <summary>
    /// Keeps source elements that also occur in second, comparing with the given comparer. second
    /// can be any ZLinq struct enumerator, ref structs included.
    /// </summary>
    public static ValueEnumerable<Intersect<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => source
            .AsValueEnumerable()
            .Intersect(second, comparer);

    /// <summary>
    /// IEnumerable form of Intersect. second is carried as FromEnumerable&lt;TSource&gt; in the
    /// returned type.
    /// </summary>
    public static ValueEnumerable<Intersect<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this Memory<TSource> source, IEnumerable<TSource> second) => source
        .AsValueEnumerable()
        .Intersect(second);

    /// <summary>
    /// IEnumerable form of Intersect with a comparer.
    /// </summary>
    public static ValueEnumerable<Intersect<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this Memory<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => source
        .AsValueEnumerable()
        .Intersect(second, comparer);

    // IntersectBy
    public static ValueEnumerable<IntersectBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => source
            .AsValueEnumerable()
            .IntersectBy(second, keySelector);

    /// <summary>
    /// The second sequence supplies TKey values. A source element is kept when keySelector's key
    /// for it matches one of those keys under comparer.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => source
            .AsValueEnumerable()
            .IntersectBy(second, keySelector, comparer);

    /// <summary>
    /// IEnumerable-of-keys form of IntersectBy with no comparer. The returned type records
    /// FromEnumerable&lt;TKey&gt;.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this Memory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector) => source
        .AsValueEnumerable()
        .IntersectBy(second, keySelector);

    /// <summary>
    /// IEnumerable-of-keys form of IntersectBy with a nullable key comparer. It is the last
    /// overload in this part of the partial class.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this Memory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => source
        .AsValueEnumerable()
        .IntersectBy(second, keySelector, comparer);
}
