/*
 * Gives ordinary IEnumerable<T> sequences ZLinq versions of the LINQ-named operators from GroupBy
 * through MinBy. Each extension method first rejects a null source with
 * ArgumentNullException("source"), then wraps the source with ValueEnumerable.AsValueEnumerable
 * and passes it, with every other argument unchanged, to the matching ValueEnumerableExtensions
 * method. Query operators such as GroupBy, GroupJoin, Join, LeftJoin, Intersect and Index return a
 * ValueEnumerable struct built over FromEnumerable<TSource>, so further ZLinq operators can be
 * chained onto the result. JoinToString, Last, LastOrDefault, LongCount, Max, MaxBy, Min and MinBy
 * return a plain value instead. The methods read no shared state and need no particular call
 * order.
 */
using ZLinq.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// The null check sits inside the argument expression, so it runs at call time, before
    /// AsValueEnumerable. It throws even if the returned value is never enumerated. keySelector is
    /// not checked here and goes to ValueEnumerableExtensions.GroupBy as given. Example: a
    /// List&lt;int&gt; with x =&gt; x % 2 binds TSource = int and TKey = int, and yields
    /// ValueEnumerable&lt;GroupBy&lt;FromEnumerable&lt;int&gt;, int, int&gt;, IGrouping&lt;int,
    /// int&gt;&gt;.
    /// </summary>
    public static ValueEnumerable<GroupBy<FromEnumerable<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector);

    /// <summary>
    /// The nullable comparer is forwarded as is, so any handling of a null comparer belongs to
    /// ValueEnumerableExtensions.GroupBy, not to this wrapper.
    /// </summary>
    public static ValueEnumerable<GroupBy<FromEnumerable<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, comparer);

    /// <summary>
    /// The elementSelector changes what each group holds from TSource to TElement, which is why the
    /// operator struct is GroupBy2. Example: strings with s =&gt; s.Length and s =&gt; s[0] give
    /// TKey = int and TElement = char, so the items are IGrouping&lt;int, char&gt;.
    /// </summary>
    public static ValueEnumerable<GroupBy2<FromEnumerable<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, elementSelector);

    /// <summary>
    /// Same wrapping as the overload above, with the key comparer passed through unchanged.
    /// </summary>
    public static ValueEnumerable<GroupBy2<FromEnumerable<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, elementSelector, comparer);

    /// <summary>
    /// Here the output element is whatever resultSelector builds from a key and an
    /// IEnumerable&lt;TSource&gt;, so the item type is TResult rather than IGrouping and the
    /// operator struct is GroupBy3.
    /// </summary>
    public static ValueEnumerable<GroupBy3<FromEnumerable<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, resultSelector);

    /// <summary>
    /// Same as the resultSelector overload above, with the nullable key comparer forwarded
    /// untouched.
    /// </summary>
    public static ValueEnumerable<GroupBy3<FromEnumerable<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, resultSelector, comparer);

    /// <summary>
    /// Combines both selectors: elements are projected to TElement first, and resultSelector then
    /// receives IEnumerable&lt;TElement&gt; rather than IEnumerable&lt;TSource&gt;, giving the
    /// GroupBy4 struct.
    /// </summary>
    public static ValueEnumerable<GroupBy4<FromEnumerable<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, elementSelector, resultSelector);

    /// <summary>
    /// The fullest GroupBy form. Every selector and the comparer reach
    /// ValueEnumerableExtensions.GroupBy exactly as supplied.
    /// </summary>
    public static ValueEnumerable<GroupBy4<FromEnumerable<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Func<TKey, IEnumerable<TElement>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, elementSelector, resultSelector, comparer);

    /// <summary>
    /// The inner side is already a ZLinq ValueEnumerable, so it is passed without wrapping, and its
    /// own enumerator type TEnumerator2 appears directly in the result type. The allows ref struct
    /// clause lets that enumerator be a ref struct.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Adds an IEqualityComparer&lt;TKey&gt; that applies to both outerKeySelector and
    /// innerKeySelector outputs, since both selectors must produce the same TKey.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Only the outer source is wrapped here. The return type names FromEnumerable&lt;TInner&gt;
    /// for the inner slot, so the conversion of the plain IEnumerable inner happens inside
    /// ValueEnumerableExtensions.GroupJoin.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector) => ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// Plain IEnumerable inner plus key comparer. As in the overload above, only source goes
    /// through the null check and AsValueEnumerable in this method.
    /// </summary>
    public static ValueEnumerable<GroupJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, IEnumerable<TInner>, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.GroupJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// Each output element is a named tuple (int Index, TSource Item). Example: a
    /// List&lt;string&gt; source gives elements typed (int Index, string Item), reachable as .Index
    /// and .Item.
    /// </summary>
    public static ValueEnumerable<Index<FromEnumerable<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.Index(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// The second sequence must have the same element type TSource as source, and is passed on in
    /// its ZLinq form without being wrapped again.
    /// </summary>
    public static ValueEnumerable<Intersect<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second);
    }

    /// <summary>
    /// The comparer is an IEqualityComparer&lt;TSource&gt;, so whole elements are compared, unlike
    /// IntersectBy further down, which compares TKey values.
    /// </summary>
    public static ValueEnumerable<Intersect<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, comparer);
    }

    /// <summary>
    /// Both sides are plain IEnumerable&lt;TSource&gt;. The result type shows both carried as
    /// FromEnumerable&lt;TSource&gt;, with only source converted in this method.
    /// </summary>
    public static ValueEnumerable<Intersect<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second) => ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second);

    /// <summary>
    /// Same as above with the element comparer forwarded unchanged.
    /// </summary>
    public static ValueEnumerable<Intersect<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, comparer);

    /// <summary>
    /// The second sequence holds TKey values, not TSource. keySelector maps each source element to
    /// that key type, while the result elements stay TSource, as the ValueEnumerable&lt;...,
    /// TSource&gt; return type shows.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, keySelector);
    }

    /// <summary>
    /// The comparer here works on TKey, matching the key values in second and the keySelector
    /// output.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, keySelector, comparer);
    }

    /// <summary>
    /// Plain IEnumerable&lt;TKey&gt; second. Its conversion to FromEnumerable&lt;TKey&gt;, named in
    /// the return type, happens inside ValueEnumerableExtensions.IntersectBy.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, keySelector);

    /// <summary>
    /// Key comparer variant of the plain-enumerable IntersectBy. The arguments are forwarded in the
    /// same order they are received.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), second, keySelector, comparer);

    /// <summary>
    /// Unlike GroupJoin, resultSelector takes a single TInner per call (Func&lt;TOuter, TInner,
    /// TResult&gt;) instead of an IEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Join with a ValueEnumerable inner and an IEqualityComparer&lt;TKey&gt; shared by both key
    /// selectors.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Plain IEnumerable inner. Only the outer source is null-checked and wrapped here, and inner
    /// is handed over as received.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// The fullest Join form over two plain enumerables. The comparer is forwarded untouched.
    /// </summary>
    public static ValueEnumerable<Join<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// Returns a string rather than a ValueEnumerable, so the whole result is produced before this
    /// call returns, not on later enumeration.
    /// </summary>
    public static string JoinToString<TSource>(this IEnumerable<TSource> source, string separator) => ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), separator);

    /// <summary>
    /// Single-character separator overload; otherwise identical to the string version.
    /// </summary>
    public static string JoinToString<TSource>(this IEnumerable<TSource> source, char separator) => ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), separator);

    /// <summary>
    /// ReadOnlySpan&lt;char&gt; is a ref struct and cannot be stored in a deferred result, which is
    /// consistent with the string being built within this call.
    /// </summary>
    public static string JoinToString<TSource>(this IEnumerable<TSource> source, ReadOnlySpan<char> separator) => ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), separator);

    /// <summary>
    /// Computed during the call. Unlike LastOrDefault below, this signature offers no fallback
    /// value, so what happens on an empty source is decided by ValueEnumerableExtensions.Last.
    /// </summary>
    public static TSource Last<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.Last(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// The predicate is forwarded as given. Only source is checked in this wrapper.
    /// </summary>
    public static TSource Last<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.Last(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), predicate);

    /// <summary>
    /// TSource? on an unconstrained type parameter adds nullability only for reference types. For a
    /// List&lt;int&gt;, the method still returns int, not int?.
    /// </summary>
    public static TSource? LastOrDefault<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// The caller supplies the fallback, so the return type is plain TSource rather than TSource?.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this IEnumerable<TSource> source, TSource defaultValue) => ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), defaultValue);

    /// <summary>
    /// Predicate form of LastOrDefault, with the same TSource? return rule as the parameterless
    /// overload.
    /// </summary>
    public static TSource? LastOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), predicate);

    /// <summary>
    /// Predicate plus caller-supplied fallback. Both are passed through unchanged, and the return
    /// type is non-nullable TSource.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, TSource defaultValue) => ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), predicate, defaultValue);

    /// <summary>
    /// Same parameter shape as the Join overloads, with resultSelector taking one TInner per call.
    /// Only the operator struct in the result type differs: LeftJoin instead of Join.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// LeftJoin over a ValueEnumerable inner with a key comparer forwarded as is.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Plain IEnumerable inner. Its FromEnumerable&lt;TInner&gt; form, named in the return type, is
    /// created inside ValueEnumerableExtensions.LeftJoin.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// The fullest LeftJoin over two plain enumerables. All four remaining arguments are forwarded
    /// in order.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromEnumerable<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// The long return type holds counts above int.MaxValue (2,147,483,647), which Count's int
    /// result could not represent.
    /// </summary>
    public static long LongCount<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.LongCount(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// Predicate form of LongCount, still returning long.
    /// </summary>
    public static long LongCount<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LongCount(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), predicate);

    /// <summary>
    /// Returns the projected TResult, not the source element. Example: people with p =&gt; p.Age
    /// yields an age value, whereas MaxBy with the same lambda yields a person.
    /// </summary>
    public static TResult Max<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), selector);

    /// <summary>
    /// Non-nullable TSource return with no comparer argument. The ordering used is whatever
    /// ValueEnumerableExtensions.Max applies.
    /// </summary>
    public static TSource Max<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// With an explicit IComparer&lt;TSource&gt;, the declared return becomes TSource?. For value
    /// types that is still TSource itself.
    /// </summary>
    public static TSource? Max<TSource>(this IEnumerable<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), comparer);

    /// <summary>
    /// Returns the source element chosen by its key. Example: strings with s =&gt; s.Length return
    /// a string, not an int length.
    /// </summary>
    public static TSource? MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MaxBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector);

    /// <summary>
    /// The comparer orders TKey values, not whole TSource elements.
    /// </summary>
    public static TSource? MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.MaxBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector, comparer);

    /// <summary>
    /// Mirrors Max with a selector: the result is the projected TResult value.
    /// </summary>
    public static TResult Min<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Min(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), selector);

    /// <summary>
    /// Non-nullable TSource counterpart of Max for the smallest element.
    /// </summary>
    public static TSource Min<TSource>(this IEnumerable<TSource> source) => ValueEnumerableExtensions.Min(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")));

    /// <summary>
    /// Explicit element comparer. The declared return is TSource?, as with Max.
    /// </summary>
    public static TSource? Min<TSource>(this IEnumerable<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Min(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), comparer);

    /// <summary>
    /// Only the keySelector overload of MinBy appears in this class. Like MaxBy, it returns the
    /// chosen TSource element rather than its key.
    /// </summary>
    public static TSource? MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MinBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException("source")), keySelector);
}
