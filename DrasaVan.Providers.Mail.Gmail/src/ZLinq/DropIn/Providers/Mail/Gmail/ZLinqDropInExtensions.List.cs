/*
 * Lets a List<TSource> call LINQ-style operators directly: each extension method rejects a null
 * list, wraps it with ValueEnumerable.AsValueEnumerable into a FromList-based value enumerable,
 * and forwards every other argument to the matching ValueEnumerableExtensions operator. The
 * shaping operators hand back the operator's ValueEnumerable struct untouched, so the caller can
 * keep chaining on the list-backed pipeline. The SequenceEqual, Single and SingleOrDefault methods
 * return their computed answer instead. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Gmail;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Every overload follows the same pattern. The null check is the left operand of ?? and runs
    /// before AsValueEnumerable, so a null list throws ArgumentNullException naming source from
    /// this wrapper. keySelector and comparer are passed on exactly as given, because this wrapper
    /// checks only source.
    /// </summary>
    public static ValueEnumerable<OrderBy<FromList<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.OrderBy<FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), keySelector, comparer);
    }

    /// <summary>
    /// With no comparer argument, keys are compared with the default comparer for TKey. For
    /// example, keys 1, 3 and 2 come out in the order 3, 2, 1.
    /// </summary>
    public static ValueEnumerable<OrderBy<FromList<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.OrderByDescending<FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), keySelector);
    }

    /// <summary>
    /// Same as the overload above, but the caller's comparer decides key order, and descending
    /// order reverses what that comparer reports.
    /// </summary>
    public static ValueEnumerable<OrderBy<FromList<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.OrderByDescending<FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), keySelector, comparer);
    }

    /// <summary>
    /// Nothing runs here beyond wrapping the list. For example, prepending 1 to [2, 3] gives a
    /// sequence that yields 1, 2, 3 when enumerated.
    /// </summary>
    public static ValueEnumerable<Prepend<FromList<TSource>, TSource>, TSource> Prepend<TSource>(this List<TSource> source, TSource element)
    {
        return ValueEnumerableExtensions.Prepend<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), element);
    }

    /// <summary>
    /// The returned sequence yields the list's elements last to first. For example, [1, 2, 3] gives
    /// 3, 2, 1.
    /// </summary>
    public static ValueEnumerable<Reverse<FromList<TSource>, TSource>, TSource> Reverse<TSource>(this List<TSource> source)
    {
        return ValueEnumerableExtensions.Reverse<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))));
    }

    /// <summary>
    /// The list is the outer side and the value enumerable is the inner side. In a right join every
    /// inner element yields a result even when no outer key matches it. The inner enumerator type
    /// is passed through as TEnumerator2, so no extra wrapper is added.
    /// </summary>
    public static ValueEnumerable<RightJoin<FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.RightJoin<FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Keys are matched with the supplied IEqualityComparer instead of default equality. For
    /// example, a case-insensitive string comparer would match the keys "A" and "a".
    /// </summary>
    public static ValueEnumerable<RightJoin<FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this List<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.RightJoin<FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Takes a plain IEnumerable as the inner side. The call uses the overload without
    /// TEnumerator2, and the return type shows the inner is wrapped as
    /// FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<RightJoin<FromList<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this List<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.RightJoin<FromList<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Same as the IEnumerable overload above, with keys matched by the caller's equality comparer.
    /// </summary>
    public static ValueEnumerable<RightJoin<FromList<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this List<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.RightJoin<FromList<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source ?? throw new ArgumentNullException(nameof(source))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// This overload forwards through a two-type-argument Select and returns ListSelect, not Select
    /// over FromList. Code that names the return type must therefore match ListSelect&lt;TSource,
    /// TResult&gt;.
    /// </summary>
    public static ValueEnumerable<ListSelect<TSource, TResult>, TResult> Select<TSource, TResult>(this List<TSource> source, Func<TSource, TResult> selector)
    {
        return ValueEnumerableExtensions.Select<TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    /// <summary>
    /// The int passed to selector is the element's zero-based position. For [a, b], the selector
    /// gets (a, 0) and then (b, 1).
    /// </summary>
    public static ValueEnumerable<Select2<FromList<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this List<TSource> source, Func<TSource, int, TResult> selector)
    {
        return ValueEnumerableExtensions.Select<FromList<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    /// <summary>
    /// Each list element is mapped to a value enumerable, and the result sequence is those inner
    /// sequences joined in list order. For example, [1, 2] mapped to {x} and {y, z} yields x, y, z.
    /// </summary>
    public static ValueEnumerable<SelectMany<FromList<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this List<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector)
        where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TEnumerator2, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    /// <summary>
    /// Same as the overload above, but selector also receives the element's zero-based index.
    /// </summary>
    public static ValueEnumerable<SelectMany2<FromList<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this List<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector)
        where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TEnumerator2, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    /// <summary>
    /// collectionSelector picks an inner sequence for each list element. resultSelector then pairs
    /// that element with each inner item, giving one result per pair.
    /// </summary>
    public static ValueEnumerable<SelectMany3<FromList<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this List<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TEnumerator2, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
    }

    /// <summary>
    /// Combines the indexed collection selector with a result selector. The index is passed only to
    /// collectionSelector, while resultSelector receives the source element and the inner item.
    /// </summary>
    public static ValueEnumerable<SelectMany4<FromList<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this List<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TEnumerator2, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
    }

    /// <summary>
    /// These overloads take selectors that return IEnumerable instead of a value enumerable. The
    /// only difference from the matching overloads above is the inner sequence type, which drops
    /// the TEnumerator2 type parameter.
    /// </summary>
    public static ValueEnumerable<SelectMany<FromList<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this List<TSource> source, Func<TSource, IEnumerable<TResult>> selector)
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    public static ValueEnumerable<SelectMany2<FromList<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this List<TSource> source, Func<TSource, int, IEnumerable<TResult>> selector)
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), selector);
    }

    /// <summary>
    /// Pairs each list element with every item of its IEnumerable collection through
    /// resultSelector.
    /// </summary>
    public static ValueEnumerable<SelectMany3<FromList<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this List<TSource> source, Func<TSource, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
    }

    public static ValueEnumerable<SelectMany4<FromList<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this List<TSource> source, Func<TSource, int, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.SelectMany<FromList<TSource>, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
    }

    /// <summary>
    /// The sequences are compared element by element with default equality, and the result is true
    /// only when the lengths match too. For example, [1, 2] against [1, 2, 3] gives false.
    /// </summary>
    public static bool SequenceEqual<TSource>(this List<TSource> source, IEnumerable<TSource> second)
    {
        return ValueEnumerableExtensions.SequenceEqual<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), second);
    }

    /// <summary>
    /// Same comparison, with pairwise equality decided by the supplied comparer.
    /// </summary>
    public static bool SequenceEqual<TSource>(this List<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
    {
        return ValueEnumerableExtensions.SequenceEqual<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), second, comparer);
    }

    /// <summary>
    /// Takes a value enumerable as the second sequence, so both sides stay on the value-enumerable
    /// path.
    /// </summary>
    public static bool SequenceEqual<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.SequenceEqual<FromList<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), second);
    }

    public static bool SequenceEqual<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.SequenceEqual<FromList<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), second, comparer);
    }

    /// <summary>
    /// The order of the output comes from the forwarded Shuffle operator. The list itself is only
    /// wrapped and is not rearranged here.
    /// </summary>
    public static ValueEnumerable<Shuffle<FromList<TSource>, TSource>, TSource> Shuffle<TSource>(this List<TSource> source)
    {
        return ValueEnumerableExtensions.Shuffle<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))));
    }

    /// <summary>
    /// Returns the only element. An empty list or a list with more than one element throws,
    /// following LINQ Single rules.
    /// </summary>
    public static TSource Single<TSource>(this List<TSource> source)
    {
        return ValueEnumerableExtensions.Single<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))));
    }

    /// <summary>
    /// Only the elements that satisfy predicate are counted, so exactly one element must match. For
    /// example, with [1, 2, 3] and x =&gt; x &gt; 2, the result is 3.
    /// </summary>
    public static TSource Single<TSource>(this List<TSource> source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.Single<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), predicate);
    }

    /// <summary>
    /// An empty list gives default(TSource), a one-element list gives that element, and more than
    /// one element throws.
    /// </summary>
    public static TSource SingleOrDefault<TSource>(this List<TSource> source)
    {
        return ValueEnumerableExtensions.SingleOrDefault<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))));
    }

    /// <summary>
    /// The caller's defaultValue replaces default(TSource) for an empty list. For example, an empty
    /// List&lt;int&gt; with -1 returns -1.
    /// </summary>
    public static TSource SingleOrDefault<TSource>(this List<TSource> source, TSource defaultValue)
    {
        return ValueEnumerableExtensions.SingleOrDefault<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), defaultValue);
    }

    /// <summary>
    /// Gives default(TSource) when no element matches predicate, and throws when more than one
    /// matches.
    /// </summary>
    public static TSource SingleOrDefault<TSource>(this List<TSource> source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.SingleOrDefault<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), predicate);
    }

    /// <summary>
    /// Gives defaultValue when no element matches predicate.
    /// </summary>
    public static TSource SingleOrDefault<TSource>(this List<TSource> source, Func<TSource, bool> predicate, TSource defaultValue)
    {
        return ValueEnumerableExtensions.SingleOrDefault<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), predicate, defaultValue);
    }

    /// <summary>
    /// The first count elements are left out. For example, Skip(2) on [a, b, c, d] yields c, d. A
    /// count of zero or less yields every element, and a count at or past the list length yields
    /// none.
    /// </summary>
    public static ValueEnumerable<Skip<FromList<TSource>, TSource>, TSource> Skip<TSource>(this List<TSource> source, int count)
    {
        return ValueEnumerableExtensions.Skip<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), count);
    }

    /// <summary>
    /// The last count elements are left out. For example, SkipLast(1) on [a, b, c] yields a, b.
    /// </summary>
    public static ValueEnumerable<SkipLast<FromList<TSource>, TSource>, TSource> SkipLast<TSource>(this List<TSource> source, int count)
    {
        return ValueEnumerableExtensions.SkipLast<FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(nameof(source))), count);
    }
}
