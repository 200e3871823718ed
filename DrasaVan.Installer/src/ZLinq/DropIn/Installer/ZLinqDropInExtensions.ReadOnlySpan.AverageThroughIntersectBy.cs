/*
 * Lets LINQ-style calls on a ReadOnlySpan<T> bind to ZLinq operators, since a span is not an
 * IEnumerable<T> and System.Linq's Enumerable methods cannot take it. Every method follows one
 * path: it wraps the span with ValueEnumerable.AsValueEnumerable, passes that value and its other
 * arguments unchanged to the matching ValueEnumerableExtensions method, and returns that method's
 * result. Methods producing a single value mark the span scoped. The rest return a ValueEnumerable
 * whose enumerator type nests the operator over FromSpan<TSource>, so more operators can chain
 * onto it. The class holds no state and needs no call order.
 */
using ZLinq;
namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// For a span of decimal, both this overload and the generic INumber one below apply, since
    /// decimal implements INumber&lt;decimal&gt;. C# prefers the non-generic candidate, so a span
    /// of { 1m, 2m } binds here and the average is typed as decimal (1.5m) rather than double
    /// (1.5). The scoped modifier promises the span cannot escape through the result, which holds
    /// because a decimal keeps no reference to it.
    /// </summary>
    public static decimal Average(this scoped global::System.ReadOnlySpan<decimal> source) { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// The same tie-break applies to spans of decimal?: this non-generic overload wins over the
    /// Nullable&lt;TSource&gt; one below, so the result is typed decimal?. What comes back for an
    /// empty or all-null span is decided by the forwarded ValueEnumerableExtensions.Average call,
    /// not here.
    /// </summary>
    public static decimal? Average(this scoped global::System.ReadOnlySpan<decimal?> source) { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// Projects each element to decimal before averaging. When a lambda returns decimal, this
    /// overload beats the TResult overload below because Func&lt;TSource, decimal&gt; is a more
    /// specific parameter type than Func&lt;TSource, TResult&gt;. That keeps the result in decimal
    /// instead of double.
    /// </summary>
    public static decimal Average<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, decimal> selector) { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector); }
    /// <summary>
    /// Nullable counterpart of the decimal selector overload. A selector returning decimal? binds
    /// here for the same more-specific-parameter reason, and the result stays decimal?.
    /// </summary>
    public static decimal? Average<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, decimal?> selector) { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector); }
    /// <summary>
    /// Generic-math path for any struct implementing INumber&lt;TSource&gt;, such as int, long or
    /// double. The average is typed as double, so a span of int { 1, 2 } yields 1.5 rather than a
    /// truncated integer. The struct constraint shuts out reference types and lets the next
    /// overload read TSource? as Nullable&lt;TSource&gt;.
    /// </summary>
    public static double Average<TSource>(this scoped global::System.ReadOnlySpan<TSource> source) where TSource : struct, global::System.Numerics.INumber<TSource> { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// Because TSource is constrained to struct, ReadOnlySpan&lt;TSource?&gt; here means a span of
    /// Nullable&lt;TSource&gt;, for example int?. The result is double? to match.
    /// </summary>
    public static double? Average<TSource>(this scoped global::System.ReadOnlySpan<TSource?> source) where TSource : struct, global::System.Numerics.INumber<TSource> { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// TResult must be a struct implementing INumber&lt;TResult&gt; and is inferred from the
    /// selector's return type. For example, x =&gt; x.Length over a span of strings infers TResult
    /// = int, and the average of the lengths is returned as double.
    /// </summary>
    public static double Average<TSource, TResult>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TResult> selector) where TResult : struct, global::System.Numerics.INumber<TResult> { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector); }
    /// <summary>
    /// With TResult constrained to struct, the selector here returns Nullable&lt;TResult&gt;. That
    /// return type is what separates this overload from the one above during overload resolution.
    /// </summary>
    public static double? Average<TSource, TResult>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TResult?> selector) where TResult : struct, global::System.Numerics.INumber<TResult> { return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector); }
    /// <summary>
    /// Each element of the result is a TSource[]. The size argument is forwarded unchecked, so
    /// zero, negative or oversized values are left to ValueEnumerableExtensions.Chunk. As with
    /// every sequence-returning method here, the span is not scoped. The returned type is built
    /// over FromSpan&lt;TSource&gt;, and leaving out scoped is what lets the compiler allow the
    /// result to hold the span.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Chunk<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource[]> Chunk<TSource>(this global::System.ReadOnlySpan<TSource> source, int size) { return ValueEnumerableExtensions.Chunk(ValueEnumerable.AsValueEnumerable(source), size); }
    /// <summary>
    /// Keeps the second sequence as its own struct enumerator type TEnumerator2 inside the
    /// resulting Concat type, rather than going through an interface reference. The allows ref
    /// struct anti-constraint lets TEnumerator2 be a ref struct, so a second sequence that is
    /// itself built over a span can be passed. The forwarding call writes out all three type
    /// arguments, which limits binding to a ValueEnumerableExtensions.Concat overload with exactly
    /// three type parameters.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return ValueEnumerableExtensions.Concat<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source), second); }
    /// <summary>
    /// Accepts an ordinary IEnumerable&lt;TSource&gt; as the second sequence. The return type shows
    /// that sequence ends up as FromEnumerable&lt;TSource&gt; inside the Concat.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TSource> second) { return ValueEnumerableExtensions.Concat(ValueEnumerable.AsValueEnumerable(source), second); }
    public static int Count<TSource>(this scoped global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.Count(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// The predicate is forwarded unchanged, so any null check on it, and how it is invoked, belong
    /// to ValueEnumerableExtensions.Count.
    /// </summary>
    public static int Count<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, bool> predicate) { return ValueEnumerableExtensions.Count(ValueEnumerable.AsValueEnumerable(source), predicate); }
    /// <summary>
    /// Each element of the result is a KeyValuePair&lt;TKey, int&gt; built from the keys
    /// keySelector returns. This overload passes no comparer. The next one forwards keyComparer as
    /// given, including null.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, global::System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector) { return ValueEnumerableExtensions.CountBy(ValueEnumerable.AsValueEnumerable(source), keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, global::System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? keyComparer) { return ValueEnumerableExtensions.CountBy(ValueEnumerable.AsValueEnumerable(source), keySelector, keyComparer); }
    /// <summary>
    /// The first overload supplies no fallback value. The second forwards defaultValue so the
    /// caller chooses what stands in when the span has no elements.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.DefaultIfEmpty(ValueEnumerable.AsValueEnumerable(source)); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this global::System.ReadOnlySpan<TSource> source, TSource defaultValue) { return ValueEnumerableExtensions.DefaultIfEmpty(ValueEnumerable.AsValueEnumerable(source), defaultValue); }
    /// <summary>
    /// The nullable comparer parameters on Distinct and DistinctBy are passed through untouched, so
    /// a null comparer reaches ValueEnumerableExtensions, whose handling decides the equality used.
    /// Distinct compares whole elements.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.Distinct(ValueEnumerable.AsValueEnumerable(source)); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromSpan<TSource>, TSource>, TSource> Distinct<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEqualityComparer<TSource>? comparer) { return ValueEnumerableExtensions.Distinct(ValueEnumerable.AsValueEnumerable(source), comparer); }
    /// <summary>
    /// DistinctBy compares the keys produced by keySelector instead of the elements themselves. The
    /// result elements are still TSource, as the return type shows.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector) { return ValueEnumerableExtensions.DistinctBy(ValueEnumerable.AsValueEnumerable(source), keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.DistinctBy(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer); }
    /// <summary>
    /// Terminal lookups by position, so the span stays scoped. The int overload takes a zero-based
    /// position.
    /// </summary>
    public static TSource ElementAt<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, int index) { return ValueEnumerableExtensions.ElementAt(ValueEnumerable.AsValueEnumerable(source), index); }
    /// <summary>
    /// A System.Index can count from the end: on a span of length 3, ^1 names position 2 and ^3
    /// names position 0.
    /// </summary>
    public static TSource ElementAt<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, global::System.Index index) { return ValueEnumerableExtensions.ElementAt(ValueEnumerable.AsValueEnumerable(source), index); }
    /// <summary>
    /// TSource? on an unconstrained type parameter does not become Nullable&lt;T&gt; for value
    /// types. For a span of int, ElementAtOrDefault returns a plain int, so a default result of 0
    /// looks the same as an element equal to 0.
    /// </summary>
    public static TSource? ElementAtOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, int index) { return ValueEnumerableExtensions.ElementAtOrDefault(ValueEnumerable.AsValueEnumerable(source), index); }
    public static TSource? ElementAtOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, global::System.Index index) { return ValueEnumerableExtensions.ElementAtOrDefault(ValueEnumerable.AsValueEnumerable(source), index); }
    /// <summary>
    /// Except with a second ValueEnumerable, whose enumerator type stays inside the result type. As
    /// with Concat, the forwarding call writes out its three type arguments, and the ref struct
    /// allowance lets span-based sequences serve as the second argument.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return ValueEnumerableExtensions.Except<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source), second); }
    /// <summary>
    /// Same as above, plus an equality comparer forwarded as given, including null.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return ValueEnumerableExtensions.Except<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source), second, comparer); }
    /// <summary>
    /// The IEnumerable&lt;TSource&gt; form. The return type shows the second sequence wrapped as
    /// FromEnumerable&lt;TSource&gt;.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TSource> second) { return ValueEnumerableExtensions.Except(ValueEnumerable.AsValueEnumerable(source), second); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) { return ValueEnumerableExtensions.Except(ValueEnumerable.AsValueEnumerable(source), second, comparer); }
    /// <summary>
    /// The second sequence here holds keys of type TKey, not elements. keySelector maps each source
    /// element to a TKey to compare against those keys, while the result still yields TSource
    /// elements. Unlike Concat, Except and Intersect, the forwarding call relies on type inference
    /// rather than explicit type arguments.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct { return ValueEnumerableExtensions.ExceptBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct { return ValueEnumerableExtensions.ExceptBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer); }
    /// <summary>
    /// Key-based form taking an IEnumerable&lt;TKey&gt;, which the return type shows wrapped as
    /// FromEnumerable&lt;TKey&gt;.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector) { return ValueEnumerableExtensions.ExceptBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.ExceptBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer); }
    /// <summary>
    /// Terminal element reads, so the span parameter is scoped. The predicate overloads forward the
    /// predicate unchanged.
    /// </summary>
    public static TSource First<TSource>(this scoped global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.First(ValueEnumerable.AsValueEnumerable(source)); }
    public static TSource First<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, bool> predicate) { return ValueEnumerableExtensions.First(ValueEnumerable.AsValueEnumerable(source), predicate); }
    /// <summary>
    /// As with ElementAtOrDefault, TSource? is the unconstrained annotation. For value types the
    /// return is plain TSource, and the fallback is default(TSource) unless a defaultValue overload
    /// is used.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.FirstOrDefault(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// Lets the caller choose the fallback instead of default(TSource). The overload two lines down
    /// combines this with a predicate and forwards both.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, TSource? defaultValue) { return ValueEnumerableExtensions.FirstOrDefault(ValueEnumerable.AsValueEnumerable(source), defaultValue); }
    public static TSource? FirstOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, bool> predicate) { return ValueEnumerableExtensions.FirstOrDefault(ValueEnumerable.AsValueEnumerable(source), predicate); }
    public static TSource? FirstOrDefault<TSource>(this scoped global::System.ReadOnlySpan<TSource> source, System.Func<TSource, bool> predicate, TSource? defaultValue) { return ValueEnumerableExtensions.FirstOrDefault(ValueEnumerable.AsValueEnumerable(source), predicate, defaultValue); }
    /// <summary>
    /// The GroupBy overloads come in four shapes, readable from their return types. GroupBy yields
    /// IGrouping&lt;TKey, TSource&gt;. GroupBy2 adds elementSelector and yields IGrouping&lt;TKey,
    /// TElement&gt;. GroupBy3 passes each key and its IEnumerable&lt;TSource&gt; to resultSelector.
    /// GroupBy4 applies both selectors. Each shape has a form with and without a key comparer.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, global::System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy<ZLinq.Linq.FromSpan<TSource>, TSource, TKey>, global::System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer); }
    /// <summary>
    /// elementSelector decides what goes into each group, so the grouping element type becomes
    /// TElement rather than TSource.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>, global::System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy2<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement>, global::System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, comparer); }
    /// <summary>
    /// resultSelector receives a key and an IEnumerable&lt;TSource&gt;, and whatever it returns is
    /// the result element type TResult.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, resultSelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy3<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, resultSelector, comparer); }
    /// <summary>
    /// Both selectors apply: resultSelector receives IEnumerable&lt;TElement&gt; made by
    /// elementSelector, not the raw TSource elements.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, resultSelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupBy4<ZLinq.Linq.FromSpan<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this global::System.ReadOnlySpan<TSource> source, System.Func<TSource, TKey> keySelector, System.Func<TSource, TElement> elementSelector, System.Func<TKey, System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, resultSelector, comparer); }
    /// <summary>
    /// The span is the outer side, keyed by outerKeySelector, and inner is keyed by
    /// innerKeySelector. resultSelector gets one outer element with an IEnumerable&lt;TInner&gt;.
    /// Here the inner sequence keeps its struct enumerator type TEnumerator2, and the forwarding
    /// call spells out all six type arguments.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.ReadOnlySpan<TOuter> source, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source), inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.ReadOnlySpan<TOuter> source, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// Form taking an IEnumerable&lt;TInner&gt; as the inner sequence. The return type shows it
    /// wrapped as FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this global::System.ReadOnlySpan<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector) { return ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source), inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromSpan<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this global::System.ReadOnlySpan<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// Each element is a named tuple, so callers can read item.Index and item.Item instead of Item1
    /// and Item2.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Index<ZLinq.Linq.FromSpan<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this global::System.ReadOnlySpan<TSource> source) { return ValueEnumerableExtensions.Index(ValueEnumerable.AsValueEnumerable(source)); }
    /// <summary>
    /// Same two shapes as Except: a second ValueEnumerable kept as TEnumerator2 with explicit type
    /// arguments in the forwarding call, or an IEnumerable&lt;TSource&gt; wrapped as
    /// FromEnumerable&lt;TSource&gt;.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source), second); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source), second, comparer); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TSource> second) { return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source), second); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) { return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source), second, comparer); }
    /// <summary>
    /// As with ExceptBy, the second sequence holds TKey values compared against keySelector's
    /// output, and the call relies on type inference.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct { return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromSpan<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, ZLinq.ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct { return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer); }
    /// <summary>
    /// IEnumerable&lt;TKey&gt; form of IntersectBy. The comparer overload below forwards a possibly
    /// null comparer unchanged.
    /// </summary>
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector) { return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector); }
    public static ZLinq.ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromSpan<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this global::System.ReadOnlySpan<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) { return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer); }
}
