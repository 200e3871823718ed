/*
 * Adds extension methods on List<TSource> that give the list ZLinq's value-type query operators in
 * place of System.Linq's interface-based ones. Each method has one step. It rejects a null list
 * with ArgumentNullException, wraps the list with AsValueEnumerable as a FromList<TSource>
 * enumerator, and hands every other argument unchanged to the ZLinq operator of the same name. The
 * returned ValueEnumerable spells out the whole operator chain in its generic type, so further
 * calls compose as structs rather than through IEnumerable<T>. No state is kept between calls. The
 * methods may run in any order.
 */
using System.Collections.Generic;
using ZLinq;

namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Counts the list's elements per key. The pairs come out as KeyValuePair&lt;TKey, int&gt;. For
    /// example, strings "a", "b", "a" with an identity keySelector give a→2 and b→1, with keys
    /// matched through keyComparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.CountBy<global::ZLinq.Linq.FromList<TSource>, TSource, TKey>, global::System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> keyComparer)
    {
        // The null check runs when the method is called, not when the result is enumerated, so a
        // null list fails at once. keySelector and keyComparer are not checked here; they go to
        // ZLinq as given.
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().CountBy(keySelector, keyComparer);
    }

    /// <summary>
    /// On an empty list, the sequence holds one element, default(TSource). Otherwise the list's
    /// elements pass through unchanged.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.DefaultIfEmpty<global::ZLinq.Linq.FromList<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this List<TSource> source)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().DefaultIfEmpty();
    }

    /// <summary>
    /// Same as the overload above, except the caller supplies the single element used when the list
    /// is empty. For an empty List&lt;int&gt; with defaultValue 7, the sequence yields 7 once.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.DefaultIfEmpty<global::ZLinq.Linq.FromList<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this List<TSource> source, TSource defaultValue)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().DefaultIfEmpty(defaultValue);
    }

    /// <summary>
    /// Removes repeated elements using the default equality for TSource, so [1, 1, 2] yields 1 and
    /// 2.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Distinct<global::ZLinq.Linq.FromList<TSource>, TSource>, TSource> Distinct<TSource>(this List<TSource> source)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Distinct();
    }

    /// <summary>
    /// Same as the overload above, but equality is decided by the caller's comparer. For strings, a
    /// case-insensitive comparer would treat "A" and "a" as one element.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Distinct<global::ZLinq.Linq.FromList<TSource>, TSource>, TSource> Distinct<TSource>(this List<TSource> source, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Distinct(comparer);
    }

    /// <summary>
    /// Removes elements whose keySelector result repeats. An element survives only if its key has
    /// not yet been seen in the list.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.DistinctBy<global::ZLinq.Linq.FromList<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().DistinctBy(keySelector);
    }

    /// <summary>
    /// Keys are compared with the supplied comparer instead of the default equality for TKey.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.DistinctBy<global::ZLinq.Linq.FromList<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().DistinctBy(keySelector, comparer);
    }

    /// <summary>
    /// Returns a value directly rather than a ValueEnumerable, so the ZLinq call runs right here.
    /// An out-of-range index surfaces from this call, not later.
    /// </summary>
    public static TSource ElementAt<TSource>(this List<TSource> source, int index)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ElementAt(index);
    }

    /// <summary>
    /// Accepts a System.Index, so counting from the end works. For a three-item list, ^1 resolves
    /// to offset 2 (the last item) and ^3 to offset 0.
    /// </summary>
    public static TSource ElementAt<TSource>(this List<TSource> source, global::System.Index index)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ElementAt(index);
    }

    /// <summary>
    /// Like ElementAt(int), but an out-of-range position gives default(TSource) instead of a value
    /// from the list.
    /// </summary>
    public static TSource ElementAtOrDefault<TSource>(this List<TSource> source, int index)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ElementAtOrDefault(index);
    }

    /// <summary>
    /// The System.Index form of the overload above. On a three-item list, ^4 points before the
    /// start and so falls outside the list.
    /// </summary>
    public static TSource ElementAtOrDefault<TSource>(this List<TSource> source, global::System.Index index)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ElementAtOrDefault(index);
    }

    /// <summary>
    /// Takes the second sequence as another ValueEnumerable, so both sides stay struct enumerators.
    /// The allows ref struct anti-constraint lets TEnumerator2 be a ref struct, such as an
    /// enumerator over a span.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Except<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // second is passed as a ValueEnumerable, so its enumerator type TEnumerator2 flows
        // straight into the Except result type without any wrapping.
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Except(second);
    }

    /// <summary>
    /// Same set difference, but membership in second is tested with the caller's comparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Except<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Except(second, comparer);
    }

    /// <summary>
    /// The overload for a plain IEnumerable&lt;TSource&gt; as second. The result type shows that
    /// ZLinq wraps it as FromEnumerable&lt;TSource&gt;, so this branch goes through the interface
    /// enumerator.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Except<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Except(second);
    }

    /// <summary>
    /// IEnumerable second with an explicit comparer. Otherwise it matches the overload above.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Except<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Except(second, comparer);
    }

    /// <summary>
    /// Drops list elements whose keySelector result appears in second. second holds keys, not
    /// elements. For example, people with ids 1, 2, 3 and second = [2] leave ids 1 and 3.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.ExceptBy<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ExceptBy(second, keySelector);
    }

    /// <summary>
    /// Key-based difference with a caller comparer for TKey. The parameter is annotated as nullable
    /// here, unlike the Except overloads.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.ExceptBy<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ExceptBy(second, keySelector, comparer);
    }

    /// <summary>
    /// ExceptBy with the key sequence as a plain IEnumerable&lt;TKey&gt;, wrapped by ZLinq as
    /// FromEnumerable&lt;TKey&gt;.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.ExceptBy<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ExceptBy(second, keySelector);
    }

    /// <summary>
    /// IEnumerable key sequence plus comparer. This combines the two variations above.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.ExceptBy<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().ExceptBy(second, keySelector, comparer);
    }

    /// <summary>
    /// Returns the first element at once. There is no default to fall back on, so an empty list
    /// cannot produce a result here.
    /// </summary>
    public static TSource First<TSource>(this List<TSource> source)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().First();
    }

    /// <summary>
    /// Returns the first element for which predicate is true. Elements are tested in list order
    /// until one matches.
    /// </summary>
    public static TSource First<TSource>(this List<TSource> source, global::System.Func<TSource, bool> predicate)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().First(predicate);
    }

    /// <summary>
    /// The TSource? annotation reflects that an empty list yields default(TSource) instead of an
    /// element.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this List<TSource> source)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().FirstOrDefault();
    }

    /// <summary>
    /// The caller chooses the value returned for an empty list. The result is therefore typed
    /// non-nullable TSource.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this List<TSource> source, TSource defaultValue)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().FirstOrDefault(defaultValue);
    }

    /// <summary>
    /// Returns the first element that matches predicate, or default(TSource) when none does. An
    /// empty list counts as no match.
    /// </summary>
    public static TSource? FirstOrDefault<TSource>(this List<TSource> source, global::System.Func<TSource, bool> predicate)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().FirstOrDefault(predicate);
    }

    /// <summary>
    /// Combines a predicate with a caller-chosen fallback. For [1, 3] with predicate x &gt; 5 and
    /// defaultValue -1, the result is -1.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this List<TSource> source, global::System.Func<TSource, bool> predicate, TSource defaultValue)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().FirstOrDefault(predicate, defaultValue);
    }

    /// <summary>
    /// Groups the list's elements by key. Each group is an IGrouping&lt;TKey, TSource&gt; holding
    /// the original elements that share a key.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy<global::ZLinq.Linq.FromList<TSource>, TSource, TKey>, global::System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector);
    }

    /// <summary>
    /// Grouping where keys are matched by the supplied comparer rather than the default equality
    /// for TKey.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy<global::ZLinq.Linq.FromList<TSource>, TSource, TKey>, global::System.Linq.IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, comparer);
    }

    /// <summary>
    /// elementSelector projects each element before it is stored in its group. That is why the
    /// groups are IGrouping&lt;TKey, TElement&gt; and the operator type is GroupBy2.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy2<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TElement>, global::System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, elementSelector);
    }

    /// <summary>
    /// GroupBy2 with a key comparer. elementSelector runs once per source element, not per group.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy2<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TElement>, global::System.Linq.IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, elementSelector, comparer);
    }

    /// <summary>
    /// resultSelector turns each key and its elements into one TResult, so the sequence yields
    /// results instead of groupings (GroupBy3). For example, (key, items) =&gt; items.Count() gives
    /// group sizes.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy3<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TKey, global::System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, resultSelector);
    }

    /// <summary>
    /// GroupBy3 with keys matched by the supplied comparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy3<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TKey, global::System.Collections.Generic.IEnumerable<TSource>, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Applies both selectors, GroupBy4. Elements are projected to TElement first, and then
    /// resultSelector receives the key with the IEnumerable&lt;TElement&gt; of projected elements.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy4<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Func<TKey, global::System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector);
    }

    /// <summary>
    /// GroupBy4 with a key comparer. This is the overload with the most parameters in the GroupBy
    /// set.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupBy4<global::ZLinq.Linq.FromList<TSource>, TSource, TKey, TElement, TResult>, TResult> GroupBy<TSource, TKey, TElement, TResult>(this List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Func<TKey, global::System.Collections.Generic.IEnumerable<TElement>, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupBy(keySelector, elementSelector, resultSelector, comparer);
    }

    /// <summary>
    /// The list is the outer side. For each outer element, resultSelector receives it together with
    /// every inner element whose innerKeySelector result equals its outerKeySelector result. An
    /// outer element with no matches still gets a call, with an empty sequence.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, global::System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// GroupJoin over a ValueEnumerable inner side, with keys compared by the supplied comparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, global::System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// GroupJoin where inner is a plain IEnumerable&lt;TInner&gt;. The result type shows that it is
    /// wrapped as FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this List<TOuter> source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, global::System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// IEnumerable inner side plus comparer. Besides that, it is the same operation as the
    /// overloads above.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.GroupJoin<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this List<TOuter> source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, global::System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().GroupJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Pairs each element with its zero-based position. A list holding x and y yields (0, x) and
    /// then (1, y), readable as the named tuple fields Index and Item.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Index<global::ZLinq.Linq.FromList<TSource>, TSource>, (int Index, TSource Item)> Index<TSource>(this List<TSource> source)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Index();
    }

    /// <summary>
    /// Keeps list elements that also occur in second. second is a ValueEnumerable, so its
    /// enumerator type stays in the Intersect result type.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second);
    }

    /// <summary>
    /// Intersection with membership tested through the caller's comparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second, comparer);
    }

    /// <summary>
    /// Intersection against a plain IEnumerable&lt;TSource&gt;, which ZLinq wraps as
    /// FromEnumerable&lt;TSource&gt;.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second);
    }

    /// <summary>
    /// IEnumerable second with a comparer. The wrapping matches the overload above.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Intersect<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second, comparer);
    }

    /// <summary>
    /// Keeps list elements whose keySelector result appears among the keys in second. For ids 1, 2,
    /// 3 and second = [2, 5], only id 2 stays.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector);
    }

    /// <summary>
    /// IntersectBy with a TKey comparer. The parameter is annotated as nullable, as in the ExceptBy
    /// overloads.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector, comparer);
    }

    /// <summary>
    /// IntersectBy with the key sequence given as IEnumerable&lt;TKey&gt; and wrapped as
    /// FromEnumerable&lt;TKey&gt;.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector);
    }

    /// <summary>
    /// IEnumerable key sequence plus comparer, combining both variations of IntersectBy.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this List<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector, comparer);
    }

    /// <summary>
    /// Inner join with the list as the outer side. resultSelector runs once per matching
    /// outer/inner pair. An outer element with two matches gives two results, and one with none
    /// gives nothing, unlike GroupJoin.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Join over a ValueEnumerable inner side with a nullable-annotated key comparer.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Join where inner is a plain IEnumerable&lt;TInner&gt;, wrapped by ZLinq as
    /// FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this List<TOuter> source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
    {
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// IEnumerable inner side with a key comparer. This is the last of the Join overloads.
    /// </summary>
    public static ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this List<TOuter> source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey>? comparer)
    {
        // As in every method here, only source is checked for null. The key selectors,
        // resultSelector, inner and comparer go to ZLinq unchanged.
        return (source ?? throw new global::System.ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }
}
