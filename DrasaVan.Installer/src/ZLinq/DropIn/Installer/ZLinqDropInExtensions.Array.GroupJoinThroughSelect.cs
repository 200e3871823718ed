/*
 * Provides array overloads of query operators. Each one rejects a null array with
 * ArgumentNullException, wraps the array with AsValueEnumerable into a FromArray-based value
 * enumerable, and passes every other argument unchanged to the matching ValueEnumerableExtensions
 * method. Operators that produce sequences return a ValueEnumerable whose enumerator type nests
 * FromArray inside the operator's struct, so later chained calls keep that concrete type instead
 * of an interface. Aggregates such as Last, LongCount, Max, Min and JoinToString return their
 * computed value directly. Operators that take a second sequence come in pairs: one accepts
 * another ValueEnumerable, with its enumerator as a generic struct parameter, and the other
 * accepts a plain IEnumerable, which the return types carry as FromEnumerable. No member keeps
 * state, so these methods can be called in any order and from any caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZLinq;

namespace ZLinq.DropIn.Installer
{
    static partial class ZLinqDropInExtensions
    {
        /// <summary>
        /// GroupJoin for an inner side that is already a value enumerable. The null test on the
        /// array runs at the moment of the call, before any element is read, so a null source fails
        /// here even if the returned sequence is never enumerated. The exception's ParamName is
        /// "source", taken from nameof. TEnumerator2 must be a struct implementing
        /// IValueEnumerator&lt;TInner&gt;, and the allows ref struct clause also admits ref struct
        /// enumerators. The nullable comparer is passed on exactly as given, and the called method
        /// decides what null means.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.GroupJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// When inner is an ordinary IEnumerable, the return type carries it as
        /// FromEnumerable&lt;TInner&gt;, so the inner side is read through the interface while the
        /// outer array stays on the FromArray path. This form sends no comparer at all: it selects
        /// the callee's overload without one rather than passing null.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) => ValueEnumerableExtensions.GroupJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Differs from the overload above only in appending the comparer, so choosing between the
        /// pair decides whether the callee receives a comparer argument at all.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// The element type is the named tuple (int Index, TSource Item), so consumers read
        /// result.Index and result.Item. The extra parentheses around the wrapped array do not
        /// change the call.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Index<global::ZLinq.Linq.FromArray<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this TSource[] source) => ValueEnumerableExtensions.Index((((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable()));
        /// <summary>
        /// Intersect for a second sequence that is a value enumerable of the same element type. The
        /// returned Intersect struct names both enumerator types, so the result's static type
        /// changes whenever the pipeline that builds second changes.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.Intersect(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);
        public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.Intersect(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, comparer);
        /// <summary>
        /// For an IEnumerable second sequence the return type uses FromEnumerable&lt;TSource&gt; on
        /// that side; the array side is wrapped and null-checked the same way as in the
        /// value-enumerable overloads.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromArray<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] source, IEnumerable<TSource> second) => ValueEnumerableExtensions.Intersect(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);
        public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromArray<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerableExtensions.Intersect(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, comparer);
        /// <summary>
        /// IntersectBy compares keys, not elements. Here second yields TKey values, and its
        /// enumerator is constrained to IValueEnumerator&lt;TKey&gt; rather than TSource.
        /// keySelector maps each array element to a TKey so it can be matched against them.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => ValueEnumerableExtensions.IntersectBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector);
        public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct => ValueEnumerableExtensions.IntersectBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector, comparer);
        /// <summary>
        /// Takes the key sequence as IEnumerable&lt;TKey&gt;, which appears in the return type as
        /// FromEnumerable&lt;TKey&gt;. The array elements are still mapped through keySelector.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromArray<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.IntersectBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector);
        public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromArray<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.IntersectBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second, keySelector, comparer);
        /// <summary>
        /// Join's resultSelector receives one inner element per call (Func&lt;TOuter, TInner,
        /// TResult&gt;). GroupJoin's selector instead receives an IEnumerable&lt;TInner&gt; for
        /// each outer element.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.Join(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.Join(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// IEnumerable counterpart of the Join above. The inner side is typed as
        /// FromEnumerable&lt;TInner&gt; in the result, and the forms with and without a comparer
        /// map one-to-one onto the callee's overloads.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.Join(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.Join(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Returns a finished string rather than a lazy sequence, so the array is consumed inside
        /// this call. The nullable separator string is forwarded without any local check.
        /// </summary>
        public static string JoinToString<TSource>(this TSource[] source, string? separator) => ValueEnumerableExtensions.JoinToString(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), separator);
        /// <summary>
        /// Takes a single char as the separator and otherwise forwards the call exactly like the
        /// string form above.
        /// </summary>
        public static string JoinToString<TSource>(this TSource[] source, char separator) => ValueEnumerableExtensions.JoinToString(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), separator);
        /// <summary>
        /// A ReadOnlySpan&lt;char&gt; separator can be a slice of a larger string or buffer. It
        /// needs no separate string, and because the method returns a completed string, the span
        /// does not have to outlive this call.
        /// </summary>
        public static string JoinToString<TSource>(this TSource[] source, ReadOnlySpan<char> separator) => ValueEnumerableExtensions.JoinToString(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), separator);
        /// <summary>
        /// Returns TSource directly and offers no fallback value. The only check made locally is
        /// for a null array; an empty array is handled by the callee.
        /// </summary>
        public static TSource Last<TSource>(this TSource[] source) => ValueEnumerableExtensions.Last(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        /// <summary>
        /// The predicate is forwarded untouched, and this method does not check it for null.
        /// </summary>
        public static TSource Last<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.Last(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);
        /// <summary>
        /// The return type is annotated TSource?, so callers should expect a default value rather
        /// than an element in the cases the callee treats as having no last element.
        /// </summary>
        public static TSource? LastOrDefault<TSource>(this TSource[] source) => ValueEnumerableExtensions.LastOrDefault(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        /// <summary>
        /// Passes the caller's own fallback through as defaultValue. Although that argument is a
        /// non-nullable TSource, the result is still declared TSource?.
        /// </summary>
        public static TSource? LastOrDefault<TSource>(this TSource[] source, TSource defaultValue) => ValueEnumerableExtensions.LastOrDefault(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), defaultValue);
        public static TSource? LastOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LastOrDefault(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);
        /// <summary>
        /// Combines predicate and fallback. Both are forwarded in this order, matching the
        /// parameter order of the callee's overload.
        /// </summary>
        public static TSource? LastOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate, TSource defaultValue) => ValueEnumerableExtensions.LastOrDefault(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate, defaultValue);
        /// <summary>
        /// LeftJoin takes a selector of the same shape as Join's. The callee decides what TInner
        /// value the selector receives for an outer element with no match.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.LeftJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.LeftJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// IEnumerable counterpart of the LeftJoin above. The array stays the outer side, and the
        /// inner collection is typed as FromEnumerable&lt;TInner&gt; in the result.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.LeftJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.LeftJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// The count is returned as a long even though the source is an array, so this form matches
        /// the result type of the general LongCount.
        /// </summary>
        public static long LongCount<TSource>(this TSource[] source) => ValueEnumerableExtensions.LongCount(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        public static long LongCount<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LongCount(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);
        /// <summary>
        /// With a selector, the comparison and the result use the projected TResult values, not the
        /// array elements themselves.
        /// </summary>
        public static TResult Max<TSource, TResult>(this TSource[] source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Max(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);
        /// <summary>
        /// Without a selector, the elements themselves are compared and the winning element is
        /// returned.
        /// </summary>
        public static TSource Max<TSource>(this TSource[] source) => ValueEnumerableExtensions.Max(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        public static TSource Max<TSource>(this TSource[] source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Max(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), comparer);
        /// <summary>
        /// MaxBy compares the TKey produced by keySelector but returns the whole TSource element
        /// that carried the winning key.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MaxBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
        public static TSource MaxBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.MaxBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, comparer);
        /// <summary>
        /// The Min and MinBy forms below mirror the Max forms above overload for overload:
        /// selector, plain, plain with comparer, and key with an optional comparer.
        /// </summary>
        public static TResult Min<TSource, TResult>(this TSource[] source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Min(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);
        public static TSource Min<TSource>(this TSource[] source) => ValueEnumerableExtensions.Min(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        public static TSource Min<TSource>(this TSource[] source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Min(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), comparer);
        public static TSource MinBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MinBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
        public static TSource MinBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.MinBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, comparer);
        /// <summary>
        /// Order returns OrderBy&lt;FromArray&lt;TSource&gt;, TSource, TSource&gt;. Ordering by the
        /// element itself reuses the OrderBy struct with the key type equal to the element type.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> Order<TSource>(this TSource[] source) => ValueEnumerableExtensions.Order(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> Order<TSource>(this TSource[] source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Order(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), comparer);
        /// <summary>
        /// OrderDescending has the same return type as Order, so the sort direction is not visible
        /// in the type. It lives in the value built by the callee.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this TSource[] source) => ValueEnumerableExtensions.OrderDescending(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this TSource[] source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.OrderDescending(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), comparer);
        /// <summary>
        /// OrderBy sorts on the TKey returned by keySelector. The key type becomes the third type
        /// argument of the OrderBy struct.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.OrderBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.OrderBy(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, comparer);
        /// <summary>
        /// Descending key ordering returns the same OrderBy type as OrderBy, so an ascending and a
        /// descending pipeline over the same key type can be assigned to one variable.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.OrderByDescending(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
        public static ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.OrderByDescending(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, comparer);
        /// <summary>
        /// The element argument is evaluated once, when Prepend is called, and handed to the callee
        /// together with the wrapped array.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Prepend<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Prepend<TSource>(this TSource[] source, TSource element) => ValueEnumerableExtensions.Prepend(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), element);
        /// <summary>
        /// Reverse returns a Reverse struct around FromArray. The array is not rearranged in place
        /// by this method.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.Reverse<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Reverse<TSource>(this TSource[] source) => ValueEnumerableExtensions.Reverse(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());
        /// <summary>
        /// RightJoin for a value-enumerable inner side. The outer side is still the array passed as
        /// source, so the null check guards the outer side, not inner.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.RightJoin<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.RightJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.RightJoin<global::ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.RightJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// IEnumerable counterpart of the RightJoin above. Its comparer form follows next and
        /// differs only in that extra argument.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.RightJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.RightJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ValueEnumerable<global::ZLinq.Linq.RightJoin<global::ZLinq.Linq.FromArray<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.RightJoin(((TOuter[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Unlike the other sequence operators here, Select's return type is
        /// ArraySelect&lt;TSource, TResult&gt; rather than an operator struct wrapped around
        /// FromArray. The callee's overload for the array wrapper therefore builds this specialized
        /// type, and any chained calls see ArraySelect.
        /// </summary>
        public static ValueEnumerable<global::ZLinq.Linq.ArraySelect<TSource, TResult>, TResult> Select<TSource, TResult>(this TSource[] source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Select(((TSource[])source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);
    }
}
