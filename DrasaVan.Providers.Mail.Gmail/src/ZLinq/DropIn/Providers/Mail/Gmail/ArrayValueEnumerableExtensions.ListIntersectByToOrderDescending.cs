/*
 * Extension methods on List<T> that expose ZLinq query operators directly on a list. Each method
 * is a single expression: it rejects a null list with ArgumentNullException, wraps the list with
 * AsValueEnumerable into a FromList value enumerable, and forwards every other argument unchanged
 * to the matching ZLinq ValueEnumerableExtensions method. No state is shared and no call order is
 * required. IntersectBy, Join, LeftJoin, Order and OrderDescending return a struct ValueEnumerable
 * whose type records the list source and the second sequence's enumerator, while the remaining
 * methods compute and return a single value.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Linq.Expressions;
using global::System.Numerics;
using global::ZLinq.Internal;
using global::ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Gmail;

static partial class ArrayValueEnumerableExtensions
{
    /// <summary>
    /// Keeps list elements whose key from keySelector also appears among the keys in second, with
    /// comparer deciding key equality. The return type shows second wrapped as
    /// FromEnumerable&lt;TKey&gt;, so second is a sequence of keys, not of list elements. Only
    /// source is null-checked here; second, keySelector and comparer reach ZLinq exactly as given.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromList<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this global::System.Collections.Generic.List<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // The ?? guard runs when IntersectBy is called, not when the result is enumerated.
        // StringDecoder.Decode is evaluated only on the null path, and its result is passed as the
        // exception's parameter name.
        return global::ZLinq.ValueEnumerableExtensions.IntersectBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([195, 47, 33, 43, 209, 96], [176, 64, 84, 89, 178, 005, 193, 089, 154, 115, 207, 239, 061, 245, 042, 097]))), second, keySelector, comparer);
    }

    /// <summary>
    /// Inner-join overload for an inner side that is already a ZLinq ValueEnumerable. The struct,
    /// allows-ref-struct constraint on TEnumerator2 lets the inner enumerator sit inside the Join
    /// type as a value, while the outer list becomes FromList&lt;TOuter&gt;. No comparer is
    /// supplied, so key matching is left to the ZLinq overload that takes none.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        // Only outer is guarded. A null inner, selector or resultSelector is not caught by this
        // method and passes straight through to ZLinq.
        return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([253, 110, 177, 173, 255, 087], [142, 001, 196, 223, 156, 050, 046, 164, 001, 105, 115, 081, 052, 205, 117, 196]))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Same shape as the previous Join, but comparer decides when an outer key and an inner key
    /// match. For example, StringComparer.OrdinalIgnoreCase would pair an outer key "A" with an
    /// inner key "a".
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        // The null check comes before the ZLinq call, so a null outer list is reported before
        // comparer or any selector is looked at.
        return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([097, 254, 135, 252, 231, 075], [018, 145, 242, 142, 132, 046, 168, 107, 152, 055, 183, 203, 244, 006, 037, 219]))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Overload for an ordinary IEnumerable&lt;TInner&gt; inner side. The return type shows it
    /// wrapped as FromEnumerable&lt;TInner&gt;, so plain collections can be joined without first
    /// converting them to a value enumerable.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
    {
        // The exception is thrown while the arguments for Join are still being evaluated, so
        // nothing is built for a null list.
        return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([243, 233, 026, 078, 084, 071], [128, 134, 111, 060, 055, 034, 121, 042, 039, 162, 215, 132, 022, 219, 101, 192]))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Plain-IEnumerable inner side with an explicit key comparer; every argument except outer is
    /// passed through untouched.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // Guard, wrap, then forward in one expression; the list itself is handed to
        // AsValueEnumerable, not a copy made here.
        return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([081, 031, 003, 233, 000, 226], [034, 112, 118, 155, 099, 135, 147, 207, 133, 233, 135, 172, 175, 023, 248, 112]))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Builds one string from the list's elements with separator placed between neighbours. For
    /// example, a List&lt;int&gt; of 1, 2, 3 with ", " gives "1, 2, 3".
    /// </summary>
    public static string JoinToString<TSource>(this global::System.Collections.Generic.List<TSource> source, string separator)
    {
        // A null list throws here. An empty list still reaches ZLinq, which decides what string to
        // return for no elements.
        return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([012, 241, 217, 145, 191, 164], [127, 158, 172, 227, 220, 193, 168, 120, 139, 079, 194, 151, 207, 048, 061, 139]))), separator);
    }

    /// <summary>
    /// Single-character separator overload. For example, '|' over "a" and "b" gives "a|b".
    /// </summary>
    public static string JoinToString<TSource>(this global::System.Collections.Generic.List<TSource> source, char separator)
    {
        // The char is forwarded as is; the null guard only concerns the list.
        return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([033, 088, 227, 011, 008, 196], [082, 055, 150, 121, 107, 161, 226, 188, 245, 096, 055, 026, 113, 172, 015, 008]))), separator);
    }

    /// <summary>
    /// The span overload lets a caller pass a slice of a larger buffer as the separator. A string
    /// argument still binds to the string overload, because an exact type match wins C# overload
    /// resolution.
    /// </summary>
    public static string JoinToString<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.ReadOnlySpan<char> separator)
    {
        // The span is passed straight to ZLinq inside the same expression, which fits its
        // ref-struct nature because it is never stored.
        return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([230, 127, 161, 227, 083, 247], [149, 016, 212, 145, 048, 146, 179, 033, 137, 009, 146, 230, 000, 180, 252, 204]))), separator);
    }

    /// <summary>
    /// Returns the list's final element by delegating to ZLinq's Last. What happens on an empty
    /// list is decided there, not here.
    /// </summary>
    public static TSource Last<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Last(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([165, 032, 081, 039, 189, 113], [214, 079, 036, 085, 222, 020, 237, 186, 124, 162, 196, 074, 185, 107, 062, 220]))));
    }

    /// <summary>
    /// Returns the last element for which predicate is true. For example, 3, 8, 5, 10 with x =&gt;
    /// x &lt; 9 gives 5.
    /// </summary>
    public static TSource Last<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, bool> predicate)
    {
        // predicate is not null-checked by this wrapper.
        return global::ZLinq.ValueEnumerableExtensions.Last(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([094, 201, 183, 007, 121, 062], [045, 166, 194, 117, 026, 091, 109, 222, 120, 002, 192, 109, 123, 110, 119, 097]))), predicate);
    }

    /// <summary>
    /// Returns the final element, or the type's default when there is none, following the
    /// System.Linq LastOrDefault pattern that ZLinq mirrors.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([158, 044, 122, 045, 014, 060], [237, 067, 015, 095, 109, 089, 137, 249, 229, 231, 066, 102, 191, 081, 114, 209]))));
    }

    /// <summary>
    /// The caller chooses the fallback. For example, an empty List&lt;int&gt; with defaultValue -1
    /// returns -1 rather than 0.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this global::System.Collections.Generic.List<TSource> source, TSource defaultValue)
    {
        return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([062, 244, 083, 146, 210, 093], [077, 155, 038, 224, 177, 056, 190, 093, 244, 204, 026, 086, 042, 119, 253, 189]))), defaultValue);
    }

    /// <summary>
    /// Returns the last element that matches predicate, or the default value when no element
    /// matches.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([176, 016, 108, 162, 116, 240], [195, 127, 025, 208, 023, 149, 223, 174, 064, 246, 139, 063, 003, 004, 010, 018]))), predicate);
    }

    /// <summary>
    /// Combines a predicate with an explicit fallback. For example, 3, 8, 5 with x =&gt; x &gt; 9
    /// and defaultValue 0 returns 0, because no element qualifies.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, bool> predicate, TSource defaultValue)
    {
        return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([007, 207, 203, 019, 232, 161], [116, 160, 190, 097, 139, 196, 104, 119, 005, 198, 238, 015, 165, 235, 181, 165]))), predicate, defaultValue);
    }

    /// <summary>
    /// Left outer join over the list, with the inner side given as a ZLinq ValueEnumerable of
    /// struct enumerator TEnumerator2. Unlike Join, outer elements without a matching inner key are
    /// still carried into the results.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        // outer is the only argument checked; the selectors go to ZLinq as given.
        return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([035, 231, 015, 137, 040, 091], [080, 136, 122, 251, 075, 062, 136, 157, 057, 164, 117, 014, 157, 247, 014, 125]))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Left-join variant in which comparer decides whether an outer key and an inner key are equal.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromList<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([034, 184, 077, 066, 105, 232], [081, 215, 056, 048, 010, 141, 045, 203, 145, 189, 049, 098, 042, 103, 037, 216]))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Left join with a plain IEnumerable&lt;TInner&gt; inner side. As the return type shows, ZLinq
    /// wraps it as FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([188, 191, 118, 078, 124, 194], [207, 208, 003, 060, 031, 167, 196, 016, 146, 188, 082, 160, 017, 219, 005, 173]))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Plain-IEnumerable left join that also takes a key comparer; apart from the null check on
    /// outer, every parameter is forwarded unchanged.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromList<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.List<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([059, 119, 199, 255, 208, 249], [072, 024, 178, 141, 179, 156, 138, 097, 029, 162, 075, 035, 199, 144, 028, 246]))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Counts the list's elements and returns a long. A List&lt;T&gt;.Count is an int, so the value
    /// always fits in int; the long return type mirrors LINQ's LongCount.
    /// </summary>
    public static long LongCount<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.LongCount(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([148, 067, 239, 073, 160, 045], [231, 044, 154, 059, 195, 072, 062, 137, 094, 081, 073, 212, 116, 000, 019, 214]))));
    }

    /// <summary>
    /// Counts only the elements for which predicate is true. For example, 1, 2, 3, 4 with x =&gt; x
    /// % 2 == 0 gives 2.
    /// </summary>
    public static long LongCount<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.LongCount(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([192, 192, 096, 132, 119, 246], [179, 175, 021, 246, 020, 147, 241, 250, 178, 143, 116, 117, 216, 090, 217, 149]))), predicate);
    }

    /// <summary>
    /// Projects each element through selector and returns the largest projected value, not the
    /// element that produced it. For example, "aa", "b", "cccc" with s =&gt; s.Length gives 4.
    /// </summary>
    public static TResult Max<TSource, TResult>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TResult> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([045, 092, 097, 228, 105, 229], [094, 051, 020, 150, 010, 128, 166, 076, 110, 041, 202, 035, 193, 145, 132, 218]))), selector);
    }

    /// <summary>
    /// Largest element under the type's default ordering; how an empty list is handled is up to the
    /// ZLinq Max it delegates to.
    /// </summary>
    public static TSource Max<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([084, 162, 096, 064, 164, 020], [039, 205, 021, 050, 199, 113, 128, 253, 221, 158, 069, 209, 200, 203, 001, 095]))));
    }

    /// <summary>
    /// comparer alone decides the ordering. For example, a reversing comparer makes this return the
    /// smallest element under the default order.
    /// </summary>
    public static TSource Max<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([230, 230, 050, 099, 102, 050], [149, 137, 071, 017, 005, 087, 025, 002, 047, 089, 131, 009, 091, 233, 196, 195]))), comparer);
    }

    /// <summary>
    /// Returns the element whose key is largest, not the key itself. For example, "aa", "b", "cccc"
    /// keyed by Length gives "cccc".
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TKey> keySelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.MaxBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([198, 252, 127, 073, 065, 124], [181, 147, 010, 059, 034, 025, 130, 099, 005, 087, 072, 095, 036, 062, 076, 210]))), keySelector);
    }

    /// <summary>
    /// Same as MaxBy, but keys are ranked by comparer instead of the key type's default ordering.
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IComparer<TKey> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.MaxBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([049, 061, 025, 112, 017, 028], [066, 082, 108, 002, 114, 121, 245, 063, 176, 166, 015, 119, 202, 192, 207, 165]))), keySelector, comparer);
    }

    /// <summary>
    /// Smallest projected value. For example, "aa", "b", "cccc" with s =&gt; s.Length gives 1, not
    /// "b".
    /// </summary>
    public static TResult Min<TSource, TResult>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TResult> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([038, 162, 119, 095, 147, 096], [085, 205, 002, 045, 240, 005, 120, 005, 058, 114, 097, 112, 105, 111, 191, 132]))), selector);
    }

    /// <summary>
    /// Smallest element under the default ordering of TSource.
    /// </summary>
    public static TSource Min<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([204, 078, 129, 233, 012, 082], [191, 033, 244, 155, 111, 055, 038, 062, 240, 126, 093, 096, 027, 029, 160, 045]))));
    }

    /// <summary>
    /// The order comes from comparer, so a comparer that reverses its arguments turns this into a
    /// maximum search.
    /// </summary>
    public static TSource Min<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([144, 242, 232, 223, 120, 236], [227, 157, 157, 173, 027, 137, 134, 081, 090, 124, 211, 232, 150, 135, 214, 187]))), comparer);
    }

    /// <summary>
    /// Returns the element with the smallest key. For example, "aa", "b", "cccc" keyed by Length
    /// gives "b".
    /// </summary>
    public static TSource MinBy<TSource, TKey>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TKey> keySelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.MinBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([206, 095, 168, 163, 091, 020], [189, 048, 221, 209, 056, 113, 007, 004, 199, 255, 111, 005, 133, 220, 048, 123]))), keySelector);
    }

    /// <summary>
    /// MinBy with keys ranked by comparer; the list guard is the only check done here.
    /// </summary>
    public static TSource MinBy<TSource, TKey>(this global::System.Collections.Generic.List<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IComparer<TKey> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.MinBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([198, 146, 247, 154, 156, 079], [181, 253, 130, 232, 255, 042, 202, 127, 066, 010, 171, 247, 188, 133, 069, 060]))), keySelector, comparer);
    }

    /// <summary>
    /// Sorts elements by themselves: the OrderBy&lt;FromList&lt;TSource&gt;, TSource, TSource&gt;
    /// return type uses TSource as both element and key. For example, 3, 1, 2 enumerates as 1, 2,
    /// 3.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromList<TSource>, TSource, TSource>, TSource> Order<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Order(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([021, 182, 143, 245, 092, 115], [102, 217, 250, 135, 063, 022, 125, 037, 077, 183, 073, 180, 060, 148, 221, 050]))));
    }

    /// <summary>
    /// Ascending order decided by comparer instead of the default ordering of TSource.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromList<TSource>, TSource, TSource>, TSource> Order<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.Order(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([221, 028, 137, 033, 225, 250], [174, 115, 252, 083, 130, 159, 191, 137, 182, 244, 241, 212, 210, 000, 158, 030]))), comparer);
    }

    /// <summary>
    /// Returns the same OrderBy struct type as Order, so the direction is not part of the type. For
    /// example, 3, 1, 2 enumerates as 3, 2, 1.
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromList<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this global::System.Collections.Generic.List<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.OrderDescending(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([143, 068, 104, 022, 175, 011], [252, 043, 029, 100, 204, 110, 243, 046, 062, 208, 233, 050, 215, 216, 170, 247]))));
    }

    /// <summary>
    /// Descending order under comparer. For example, with StringComparer.Ordinal, "b", "a", "c"
    /// enumerates as "c", "b", "a".
    /// </summary>
    public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.OrderBy<global::ZLinq.Linq.FromList<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this global::System.Collections.Generic.List<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer)
    {
        // Like every method in this class, the list is checked first, so a null list throws before
        // ZLinq builds anything.
        return global::ZLinq.ValueEnumerableExtensions.OrderDescending(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([176, 117, 127, 022, 228, 157], [195, 026, 010, 100, 135, 248, 207, 023, 050, 180, 079, 208, 085, 089, 019, 236]))), comparer);
    }
}
