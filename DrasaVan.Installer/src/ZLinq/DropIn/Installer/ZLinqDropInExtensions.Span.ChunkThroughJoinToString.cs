/*
 * Gives Span<TSource> LINQ-style operators by turning the span into a ZLinq value enumerable with
 * AsValueEnumerable and calling the ZLinq operator of the same name with the arguments unchanged.
 * Each method is a single forwarding expression, so results, argument checks and exceptions all
 * come from the ZLinq operator it reaches. Methods that return ValueEnumerable build a pipeline
 * whose enumerator type spells out the chain, with FromSpan<TSource> at its root, and that
 * pipeline runs only when it is enumerated. Methods that return int, TSource, TSource? or string
 * read the span immediately and return a plain value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZLinq;
using ZLinq.Linq;

namespace ZLinq.DropIn.Installer
{
    internal static partial class ZLinqDropInExtensions
    {
        /// <summary>
        /// Splits the span into arrays of up to size elements, as the TSource[] element type shows;
        /// for example, five elements with size 2 give arrays of length 2, 2 and 1. Nothing is
        /// split until the returned enumerable is iterated.
        /// </summary>
        public static ValueEnumerable<Chunk<FromSpan<TSource>, TSource>, TSource[]> Chunk<TSource>(this Span<TSource> source, int size)
            => source.AsValueEnumerable().Chunk(size);

        /// <summary>
        /// Appends a second value enumerable after the span's elements. The allows ref struct
        /// constraint lets second be an enumerator over other span-backed data without boxing it.
        /// </summary>
        public static ValueEnumerable<Concat<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => source.AsValueEnumerable().Concat(second);

        /// <summary>
        /// Overload for an ordinary IEnumerable second sequence, which the result type wraps as
        /// FromEnumerable&lt;TSource&gt;. The second sequence is read only when iteration gets past
        /// the last span element, so changes to it before then are seen.
        /// </summary>
        public static ValueEnumerable<Concat<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this Span<TSource> source, IEnumerable<TSource> second)
            => source.AsValueEnumerable().Concat(second);

        /// <summary>
        /// Returns the element count directly. No predicate is run, so an empty span gives 0.
        /// </summary>
        public static int Count<TSource>(this Span<TSource> source)
            => source.AsValueEnumerable().Count();

        /// <summary>
        /// Counts only the elements for which predicate returns true, calling it once per element
        /// in span order; for example, [1, 2, 3, 4] with x =&gt; x % 2 == 0 gives 2.
        /// </summary>
        public static int Count<TSource>(this Span<TSource> source, Func<TSource, bool> predicate)
            => source.AsValueEnumerable().Count(predicate);

        /// <summary>
        /// Yields one KeyValuePair per distinct key, holding how many elements produced that key;
        /// for example, words grouped by length ["a", "bb", "c"] give (1, 2) and (2, 1). The
        /// notnull constraint makes nullable-annotated key types draw a compiler warning.
        /// </summary>
        public static ValueEnumerable<CountBy<FromSpan<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) where TKey : notnull
            => source.AsValueEnumerable().CountBy(keySelector);

        /// <summary>
        /// Same counting, but key equality is decided by keyComparer instead of the default
        /// comparer, so two keys that the comparer treats as equal are counted together.
        /// </summary>
        public static ValueEnumerable<CountBy<FromSpan<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> keyComparer) where TKey : notnull
            => source.AsValueEnumerable().CountBy(keySelector, keyComparer);

        /// <summary>
        /// An empty span yields exactly one default(TSource) element; a non-empty span yields its
        /// own elements unchanged.
        /// </summary>
        public static ValueEnumerable<DefaultIfEmpty<FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Span<TSource> source)
            => source.AsValueEnumerable().DefaultIfEmpty();

        /// <summary>
        /// As above, but the single element yielded for an empty span is defaultValue rather than
        /// default(TSource).
        /// </summary>
        public static ValueEnumerable<DefaultIfEmpty<FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this Span<TSource> source, TSource defaultValue)
            => source.AsValueEnumerable().DefaultIfEmpty(defaultValue);

        /// <summary>
        /// Removes repeated elements using the default equality comparer. Elements that are equal
        /// to an earlier element are dropped, so [3, 1, 3, 2, 1] gives 3, 1, 2.
        /// </summary>
        public static ValueEnumerable<Distinct<FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this Span<TSource> source) where TSource : notnull
            => source.AsValueEnumerable().Distinct();

        /// <summary>
        /// Uses comparer to decide which elements count as repeats, for example a case-insensitive
        /// string comparer that treats "A" and "a" as the same element.
        /// </summary>
        public static ValueEnumerable<Distinct<FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this Span<TSource> source, IEqualityComparer<TSource> comparer) where TSource : notnull
            => source.AsValueEnumerable().Distinct(comparer);

        /// <summary>
        /// Keeps elements whose key, produced by keySelector, has not been seen before. Uniqueness
        /// is judged on the key, not on the element itself.
        /// </summary>
        public static ValueEnumerable<DistinctBy<FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) where TKey : notnull
            => source.AsValueEnumerable().DistinctBy(keySelector);

        public static ValueEnumerable<DistinctBy<FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TKey : notnull
            => source.AsValueEnumerable().DistinctBy(keySelector, comparer);

        /// <summary>
        /// Reads the element at a zero-based position. An index outside 0 to length minus 1 makes
        /// ZLinq throw instead of returning a value.
        /// </summary>
        public static TSource ElementAt<TSource>(this Span<TSource> source, int index)
            => source.AsValueEnumerable().ElementAt(index);

        /// <summary>
        /// Accepts a System.Index, so positions can be counted from the end: on a span of length 5,
        /// ^1 resolves to offset 4, the last element, and ^5 resolves to offset 0.
        /// </summary>
        public static TSource ElementAt<TSource>(this Span<TSource> source, Index index)
            => source.AsValueEnumerable().ElementAt(index);

        /// <summary>
        /// Like ElementAt, but an out-of-range index returns default(TSource) instead of throwing.
        /// A returned default is therefore ambiguous when the span can hold default values.
        /// </summary>
        public static TSource? ElementAtOrDefault<TSource>(this Span<TSource> source, int index)
            => source.AsValueEnumerable().ElementAtOrDefault(index);

        /// <summary>
        /// Index form of ElementAtOrDefault. An index such as ^6 on a five-element span falls
        /// before the start and returns default(TSource).
        /// </summary>
        public static TSource? ElementAtOrDefault<TSource>(this Span<TSource> source, Index index)
            => source.AsValueEnumerable().ElementAtOrDefault(index);

        /// <summary>
        /// Yields the span's elements that do not appear in second. The second enumerator type is
        /// kept in the result type, so no boxing or copy into a list is needed at this call.
        /// </summary>
        public static ValueEnumerable<Except<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => source.AsValueEnumerable().Except(second);

        public static ValueEnumerable<Except<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => source.AsValueEnumerable().Except(second, comparer);

        /// <summary>
        /// IEnumerable overloads of Except wrap second as FromEnumerable&lt;TSource&gt;. Only when
        /// the result is enumerated is second read.
        /// </summary>
        public static ValueEnumerable<Except<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Span<TSource> source, IEnumerable<TSource> second)
            => source.AsValueEnumerable().Except(second);

        public static ValueEnumerable<Except<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this Span<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
            => source.AsValueEnumerable().Except(second, comparer);

        /// <summary>
        /// Compares keys taken from the span's elements against the keys held in second, which is a
        /// sequence of TKey rather than TSource. For example, people with keySelector p =&gt; p.Id
        /// and second [2] drop the person whose Id is 2.
        /// </summary>
        public static ValueEnumerable<ExceptBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
            => source.AsValueEnumerable().ExceptBy(second, keySelector);

        public static ValueEnumerable<ExceptBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
            => source.AsValueEnumerable().ExceptBy(second, keySelector, comparer);

        /// <summary>
        /// IEnumerable form of ExceptBy. Here the key set arrives as an ordinary
        /// IEnumerable&lt;TKey&gt; and is wrapped as FromEnumerable&lt;TKey&gt;.
        /// </summary>
        public static ValueEnumerable<ExceptBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Span<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
            => source.AsValueEnumerable().ExceptBy(second, keySelector);

        public static ValueEnumerable<ExceptBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this Span<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
            => source.AsValueEnumerable().ExceptBy(second, keySelector, comparer);

        /// <summary>
        /// Returns the span's first element. An empty span makes ZLinq throw, so callers that may
        /// pass an empty span should use FirstOrDefault.
        /// </summary>
        public static TSource First<TSource>(this Span<TSource> source)
            => source.AsValueEnumerable().First();

        /// <summary>
        /// Returns the first element for which predicate is true. Elements after the match are not
        /// tested, and a span with no match makes ZLinq throw.
        /// </summary>
        public static TSource First<TSource>(this Span<TSource> source, Func<TSource, bool> predicate)
            => source.AsValueEnumerable().First(predicate);

        /// <summary>
        /// Returns default(TSource) when the span is empty, otherwise its first element.
        /// </summary>
        public static TSource? FirstOrDefault<TSource>(this Span<TSource> source)
            => source.AsValueEnumerable().FirstOrDefault();

        /// <summary>
        /// Returns defaultValue instead of default(TSource) when the span is empty, so a value-type
        /// caller can tell an empty span from a stored zero if defaultValue is chosen outside the
        /// data's range.
        /// </summary>
        public static TSource? FirstOrDefault<TSource>(this Span<TSource> source, TSource? defaultValue)
            => source.AsValueEnumerable().FirstOrDefault(defaultValue);

        public static TSource? FirstOrDefault<TSource>(this Span<TSource> source, Func<TSource, bool> predicate)
            => source.AsValueEnumerable().FirstOrDefault(predicate);

        /// <summary>
        /// Combines both: the first element matching predicate, or defaultValue when none matches.
        /// For example, [1, 3] with x =&gt; x &gt; 5 and defaultValue -1 gives -1.
        /// </summary>
        public static TSource? FirstOrDefault<TSource>(this Span<TSource> source, Func<TSource, bool> predicate, TSource? defaultValue)
            => source.AsValueEnumerable().FirstOrDefault(predicate, defaultValue);

        /// <summary>
        /// Groups elements by key into IGrouping&lt;TKey, TSource&gt;. The grouping runs when the
        /// result is first enumerated, not at this call.
        /// </summary>
        public static ValueEnumerable<GroupBy<FromSpan<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector);

        public static ValueEnumerable<GroupBy<FromSpan<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this Span<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, comparer);

        /// <summary>
        /// The GroupBy2 form runs elementSelector on each element, so each group holds TElement
        /// values rather than the original elements.
        /// </summary>
        public static ValueEnumerable<GroupBy2<FromSpan<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, elementSelector);

        public static ValueEnumerable<GroupBy2<FromSpan<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, comparer);

        /// <summary>
        /// The GroupBy3 form hands each key and its elements to resultSelector and yields one
        /// TResult per group instead of IGrouping objects.
        /// </summary>
        public static ValueEnumerable<GroupBy3<FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, resultSelector);

        public static ValueEnumerable<GroupBy3<FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector, IEqualityComparer<TKey> comparer) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, resultSelector, comparer);

        /// <summary>
        /// The GroupBy4 form applies elementSelector first and then passes the key and its
        /// projected elements to resultSelector.
        /// </summary>
        public static ValueEnumerable<GroupBy4<FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector);

        public static ValueEnumerable<GroupBy4<FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this Span<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector, IEqualityComparer<TKey> comparer) where TKey : notnull
            => source.AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector, comparer);

        /// <summary>
        /// Each span element is paired with the inner elements whose key equals its own key, and
        /// both are passed to resultSelector. An outer element with no match still gets a call,
        /// with an empty sequence, so it still yields a result.
        /// </summary>
        public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct where TKey : notnull
            => source.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

        public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct where TKey : notnull
            => source.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

        /// <summary>
        /// IEnumerable forms of GroupJoin wrap inner as FromEnumerable&lt;TInner&gt;. Unlike the
        /// value-enumerable forms, they do not require TKey to be notnull.
        /// </summary>
        public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Span<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector)
            => source.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

        public static ValueEnumerable<GroupJoin<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this Span<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey> comparer)
            => source.AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

        /// <summary>
        /// Pairs each element with its zero-based position; for example, ['a', 'b'] yields (0, 'a')
        /// and (1, 'b'). The tuple field names Index and Item come from the declared return type.
        /// </summary>
        public static ValueEnumerable<Index<FromSpan<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this Span<TSource> source)
            => source.AsValueEnumerable().Index();

        /// <summary>
        /// Yields the span's elements that also occur in second, comparing whole elements with the
        /// default comparer.
        /// </summary>
        public static ValueEnumerable<Intersect<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => source.AsValueEnumerable().Intersect(second);

        public static ValueEnumerable<Intersect<FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => source.AsValueEnumerable().Intersect(second, comparer);

        /// <summary>
        /// IEnumerable forms of Intersect wrap second as FromEnumerable&lt;TSource&gt; and read it
        /// only when the result is enumerated.
        /// </summary>
        public static ValueEnumerable<Intersect<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this Span<TSource> source, IEnumerable<TSource> second)
            => source.AsValueEnumerable().Intersect(second);

        public static ValueEnumerable<Intersect<FromSpan<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this Span<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
            => source.AsValueEnumerable().Intersect(second, comparer);

        /// <summary>
        /// Keeps span elements whose key, from keySelector, is present among the TKey values in
        /// second.
        /// </summary>
        public static ValueEnumerable<IntersectBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
            => source.AsValueEnumerable().IntersectBy(second, keySelector);

        public static ValueEnumerable<IntersectBy<FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this Span<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
            => source.AsValueEnumerable().IntersectBy(second, keySelector, comparer);

        public static ValueEnumerable<IntersectBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this Span<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
            => source.AsValueEnumerable().IntersectBy(second, keySelector);

        public static ValueEnumerable<IntersectBy<FromSpan<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this Span<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
            => source.AsValueEnumerable().IntersectBy(second, keySelector, comparer);

        /// <summary>
        /// An inner join: each outer and inner pair with equal keys goes to resultSelector once.
        /// Outer elements with no match produce nothing, unlike GroupJoin.
        /// </summary>
        public static ValueEnumerable<Join<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
            => source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);

        public static ValueEnumerable<Join<FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this Span<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
            => source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

        /// <summary>
        /// IEnumerable forms of Join wrap inner as FromEnumerable&lt;TInner&gt;. As with GroupJoin,
        /// these overloads carry no notnull constraint on TKey.
        /// </summary>
        public static ValueEnumerable<Join<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this Span<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
            => source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);

        public static ValueEnumerable<Join<FromSpan<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this Span<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey> comparer)
            => source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

        /// <summary>
        /// Builds one string with separator placed between the elements' text; for example, [1, 2,
        /// 3] with ", " gives "1, 2, 3". This call reads the span immediately, unlike the operators
        /// above that return a ValueEnumerable.
        /// </summary>
        public static string JoinToString<TSource>(this Span<TSource> source, string separator)
            => source.AsValueEnumerable().JoinToString(separator);

    }
}
