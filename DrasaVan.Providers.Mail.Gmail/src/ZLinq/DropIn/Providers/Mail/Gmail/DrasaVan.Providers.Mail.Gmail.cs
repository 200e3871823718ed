/*
 * Lets code holding plain IEnumerable<T> values call set-intersection, join, string-joining,
 * last-element, counting and min/max operators that run through ZLinq's ValueEnumerableExtensions.
 * Every method takes the same path: it null-checks the source (or outer) sequence, wraps it with
 * ValueEnumerable.AsValueEnumerable into a FromEnumerable<T> struct enumerator, and forwards that
 * with all other arguments unchanged to the matching ValueEnumerableExtensions overload, returning
 * the result as is. The class holds no state, and no call order between methods matters. Sequence
 * operators hand back a ValueEnumerable typed over operator structs, while the scalar operators
 * return their value directly.
 */
using System;
using System.Collections.Generic;
using ZLinq;
namespace ZLinq.DropIn.Providers.Mail.Gmail;
internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Overload for a second key sequence that is already a ZLinq pipeline, so it is passed through
    /// without wrapping. The TEnumerator2 constraint requires a struct value enumerator of TKey,
    /// and "allows ref struct" also admits ref struct enumerators, which could not be boxed into an
    /// IEnumerable. The type arguments are spelled out because the first enumerator type is fixed
    /// to FromEnumerable&lt;TSource&gt;, as the return type shows.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        // The null check sits inside the argument list, so a null source throws
        // ArgumentNullException at this call, before AsValueEnumerable runs and before any
        // returned sequence is enumerated. The parameter name passed to the exception is produced
        // by StringDecoder.Decode only on that failing path. second, keySelector and comparer are
        // forwarded without being checked here.
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{25, 122, 25, 234, 26, 133}, new byte[]{106, 21, 108, 152, 121, 224, 82, 83, 42, 36, 46, 82, 164, 205, 185, 69}))), second, keySelector, comparer);
    }
    /// <summary>
    /// Both sequences are plain IEnumerable here, and only source is wrapped in this method. The
    /// return type shows second becoming FromEnumerable&lt;TKey&gt;, which means that wrapping
    /// happens inside the three-type-argument ValueEnumerableExtensions.IntersectBy this calls.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector)
    {            
        // If both source and second are null, the source check on this line fires first, so the
        // exception comes from here for source, whatever happens to second later.
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{255, 195, 139, 0, 23, 201}, new byte[]{140, 172, 254, 114, 116, 172, 5, 5, 199, 73, 54, 49, 253, 6, 45, 111}))), second, keySelector);
    }

    /// <summary>
    /// Same as the two-sequence overload above, plus an IEqualityComparer&lt;TKey&gt; forwarded as
    /// given. A null comparer is not rejected in this method.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // A null source fails here exactly as in the other IntersectBy overloads. The comparer
        // takes no part in that check.
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{234, 226, 31, 178, 214, 193}, new byte[]{153, 141, 106, 192, 181, 164, 68, 81, 126, 172, 213, 241, 76, 174, 203, 241}))), second, keySelector, comparer);
    }

    /// <summary>
    /// Join whose inner side is already a ZLinq pipeline, so only outer is wrapped. TKey links the
    /// two key selectors, and TResult comes from resultSelector. For example, outer of ints, inner
    /// of strings, keys from x =&gt; x and s =&gt; s.Length, and (x, s) =&gt; s make TKey = int and
    /// TResult = string.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // Trace for a null outer: the ?? throw runs while arguments are still being evaluated, so
        // the exception is raised at the call site before inner, either key selector or
        // resultSelector is touched. This holds even though the joined sequence itself is only a
        // ValueEnumerable value at this point.
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{139, 6, 106, 219, 7, 235}, new byte[]{248, 105, 31, 169, 100, 142, 243, 184, 234, 69, 222, 77, 85, 5, 177, 20}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    /// <summary>
    /// Adds an IEqualityComparer&lt;TKey&gt; for matching outer keys to inner keys. Apart from that
    /// parameter, it is identical to the overload above.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // The comparer is forwarded unchecked. Only outer is validated in this method.
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{128, 204, 97, 30, 109, 26}, new byte[]{243, 163, 20, 108, 14, 127, 250, 28, 40, 134, 52, 158, 80, 92, 251, 183}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Both sides are plain IEnumerable. The return type shows inner as
    /// FromEnumerable&lt;TInner&gt;, so the inner side is wrapped by the
    /// ValueEnumerableExtensions.Join overload called here, not by this method.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector)
    {
        // Four type arguments go to the target because its inner enumerator type is fixed there.
        // Only the outer type is supplied through FromEnumerable<TOuter>.
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{102, 251, 130, 103, 109, 77}, new byte[]{21, 148, 247, 21, 14, 40, 91, 53, 215, 23, 189, 99, 236, 58, 37, 142}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    /// <summary>
    /// Same two-IEnumerable join with a key comparer passed straight through.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // A null outer throws here, ahead of any use of inner or comparer.
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{151, 95, 71, 241, 52, 79}, new byte[]{228, 48, 50, 131, 87, 42, 128, 3, 32, 78, 236, 71, 209, 201, 207, 87}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }


    /// <summary>
    /// Unlike the sequence operators, JoinToString returns a finished string. The wrapped source is
    /// therefore consumed during this call, not later.
    /// </summary>
    public static string JoinToString<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, string separator)
    {
        // Nothing here turns elements into text or checks separator. Formatting and separator
        // handling are left to ValueEnumerableExtensions.JoinToString.
        return ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{164, 114, 106, 37, 177, 91}, new byte[]{215, 29, 31, 87, 210, 62, 249, 95, 68, 101, 64, 212, 45, 251, 119, 157}))), separator);
    }

    /// <summary>
    /// A char separator gets its own overload, so a call such as items.JoinToString(',') binds here
    /// directly instead of needing a string.
    /// </summary>
    public static string JoinToString<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, char separator)
    {
        // Same null rule as the string-separator overload.
        return ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{93, 35, 63, 188, 219, 217}, new byte[]{46, 76, 74, 206, 184, 188, 80, 77, 248, 26, 4, 133, 223, 218, 121, 170}))), separator);
    }

    /// <summary>
    /// A ReadOnlySpan&lt;char&gt; separator can only live for the duration of the call. That fits
    /// here, because the whole string is built before this method returns.
    /// </summary>
    public static string JoinToString<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.ReadOnlySpan<char> separator)
    {
        // The span is handed on by value to the target overload, still within this call.
        return ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{128, 245, 112, 101, 204, 158}, new byte[]{243, 154, 5, 23, 175, 251, 94, 174, 196, 21, 27, 155, 242, 71, 115, 161}))), separator);
    }

    /// <summary>
    /// Returns an element rather than a sequence, so the source is enumerated during this call.
    /// Whatever the target does for an empty source is what the caller gets, because this method
    /// never inspects elements.
    /// </summary>
    public static TSource Last<TSource>(this System.Collections.Generic.IEnumerable<TSource> source)
    {
        // Only the null source is turned into an exception here. An empty source is passed on like
        // any other.
        return ValueEnumerableExtensions.Last<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{168, 238, 56, 132, 57, 228}, new byte[]{219, 129, 77, 246, 90, 129, 100, 195, 123, 93, 183, 49, 92, 162, 254, 62}))));
    }
    /// <summary>
    /// The predicate is forwarded unchecked. A null source still fails before the predicate could
    /// ever be invoked.
    /// </summary>
    public static TSource Last<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate) 
    {
        // Same wrapping and forwarding as the parameterless Last above.
        return ValueEnumerableExtensions.Last<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{59, 149, 214, 216, 24, 202}, new byte[]{72, 250, 163, 170, 123, 175, 250, 101, 112, 0, 78, 141, 86, 238, 84, 249}))), predicate);
    }

    /// <summary>
    /// Parameterless form: the fallback value, if any is needed, is chosen by
    /// ValueEnumerableExtensions.LastOrDefault, not here.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.Collections.Generic.IEnumerable<TSource> source) 
    {
        // Null source throws; an empty source does not, since it reaches the target unchanged.
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{133, 182, 133, 29, 176, 128}, new byte[]{246, 217, 240, 111, 211, 229, 184, 36, 204, 23, 93, 78, 19, 84, 217, 241}))));
    }


    /// <summary>
    /// Overload picked when a plain TSource is passed. For example, numbers.LastOrDefault(-1) on an
    /// IEnumerable&lt;int&gt; binds here with defaultValue = -1, while a lambda argument binds to
    /// the predicate overload below.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, TSource defaultValue)
    {
        // defaultValue is passed straight through and is never compared or read in this method.
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{117, 27, 104, 39, 11, 215}, new byte[]{6, 116, 29, 85, 104, 178, 66, 194, 235, 116, 187, 74, 134, 242, 44, 177}))), defaultValue);
    }

    /// <summary>
    /// Predicate form without an explicit fallback. The predicate is forwarded unchecked.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
    {
        // Same null rule; the predicate is not evaluated until the target runs.
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{39, 155, 223, 235, 186, 139}, new byte[]{84, 244, 170, 153, 217, 238, 40, 145, 124, 231, 243, 170, 50, 59, 62, 141}))), predicate);
    }

    /// <summary>
    /// Takes both a predicate and an explicit fallback, forwarded in that order to match the target
    /// overload's parameter order.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate, TSource defaultValue)
    {
        // Only source is validated; predicate and defaultValue go through as given.
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{187, 12, 46, 131, 15, 212}, new byte[]{200, 99, 91, 241, 108, 177, 187, 64, 215, 250, 115, 181, 246, 221, 13, 10}))), predicate, defaultValue);
    }

    /// <summary>
    /// LeftJoin counterpart of the ZLinq-inner Join overload: only outer is wrapped, and inner
    /// keeps its own struct enumerator type TEnumerator2.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // A null outer throws at the call, before the join sequence is created or enumerated.
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{131, 210, 61, 32, 228, 192}, new byte[]{240, 189, 72, 82, 135, 165, 215, 122, 125, 91, 130, 107, 215, 34, 54, 71}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Adds a TKey equality comparer. Otherwise it has the same shape and checks as the overload
    /// above.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        // The comparer reaches the target untouched. Only outer is null-checked here.
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{96, 14, 110, 24, 131, 167}, new byte[]{19, 97, 27, 106, 224, 194, 20, 203, 239, 5, 120, 178, 220, 32, 145, 252}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }


    /// <summary>
    /// Both sides are plain IEnumerable. The return type shows inner becoming
    /// FromEnumerable&lt;TInner&gt;, wrapped by the target overload.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector)
    {
        // Same eager null check on outer as every other join overload in this class.
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{137, 207, 117, 169, 158, 175}, new byte[]{250, 160, 0, 219, 253, 202, 188, 16, 190, 237, 101, 18, 110, 176, 43, 234}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// Two-IEnumerable LeftJoin with a key comparer forwarded as given.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this System.Collections.Generic.IEnumerable<TOuter> outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // outer is checked; inner, the selectors and comparer are not checked in this method.
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromEnumerable<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{132, 190, 78, 98, 18, 48}, new byte[]{247, 209, 59, 16, 113, 85, 141, 234, 133, 51, 80, 204, 100, 156, 160, 157}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Returns the count as long rather than int, counted by ValueEnumerableExtensions.LongCount
    /// over the wrapped source during this call.
    /// </summary>
    public static long LongCount<TSource>(this System.Collections.Generic.IEnumerable<TSource> source)
    {
        // Null source throws; an empty source reaches the target like any other.
        return ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{177, 67, 198, 10, 239, 33}, new byte[]{194, 44, 179, 120, 140, 68, 129, 238, 155, 118, 82, 46, 74, 108, 130, 219}))));
    }

    /// <summary>
    /// Counts only elements accepted by predicate. The predicate is forwarded without a null check.
    /// </summary>
    public static long LongCount<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate)
    {
        // Same wrapping as the parameterless LongCount.
        return ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{168, 18, 148, 91, 120, 173}, new byte[]{219, 125, 225, 41, 27, 200, 8, 29, 246, 29, 203, 86, 125, 11, 23, 29}))), predicate);
    }
    /// <summary>
    /// Selector form: the result type is TResult, not TSource. For example, words.Max(w =&gt;
    /// w.Length) on IEnumerable&lt;string&gt; infers TSource = string and TResult = int, returning
    /// an int.
    /// </summary>
    public static TResult Max<TSource, TResult>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TResult> selector)
    {
        // Three type arguments are passed so the target's selector overload is chosen. Only source
        // is checked here.
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromEnumerable<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{68, 217, 94, 113, 174, 27}, new byte[]{55, 182, 43, 3, 205, 126, 39, 165, 190, 42, 84, 42, 180, 198, 203, 219}))), selector);
    }

    /// <summary>
    /// Compares the elements themselves. Which comparison is used, and what happens on an empty
    /// source, are decided by the target.
    /// </summary>
    public static TSource Max<TSource>(this System.Collections.Generic.IEnumerable<TSource> source)
    {
        // Null source throws before the target is reached.
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{153, 0, 200, 191, 228, 39}, new byte[]{234, 111, 189, 205, 135, 66, 36, 24, 135, 48, 191, 109, 157, 3, 96, 175}))));
    }

    /// <summary>
    /// An IComparer&lt;TSource&gt; argument selects this overload instead of the selector one
    /// above, since the argument types differ.
    /// </summary>
    public static TSource Max<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Collections.Generic.IComparer<TSource> comparer)
    {
        // The comparer is forwarded unchecked.
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{102, 73, 78, 156, 12, 8}, new byte[]{21, 38, 59, 238, 111, 109, 143, 157, 135, 57, 142, 169, 236, 249, 63, 146}))), comparer);
    }
    /// <summary>
    /// Returns the source element whose key is largest, not the key itself. The key comparison is
    /// done by the target.
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        // Only source is null-checked; keySelector goes through as given.
        return ValueEnumerableExtensions.MaxBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{96, 208, 148, 237, 80, 245}, new byte[]{19, 191, 225, 159, 51, 144, 113, 92, 203, 39, 47, 75, 102, 215, 38, 230}))), keySelector);
    }

    /// <summary>
    /// Adds an IComparer&lt;TKey&gt; for ordering keys, forwarded unchanged.
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer)
    {
        // Same single null check on source.
        return ValueEnumerableExtensions.MaxBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{13, 83, 213, 109, 4, 187}, new byte[]{126, 60, 160, 31, 103, 222, 242, 247, 196, 151, 22, 115, 22, 16, 66, 248}))), keySelector, comparer);
    }

    /// <summary>
    /// Mirror of the Max selector overload: with words.Min(w =&gt; w.Length), TResult is int and
    /// the smallest length comes back.
    /// </summary>
    public static TResult Min<TSource, TResult>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TResult> selector)
    {
        // Three type arguments select the target's selector overload.
        return ValueEnumerableExtensions.Min<ZLinq.Linq.FromEnumerable<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{41, 14, 183, 171, 64, 253}, new byte[]{90, 97, 194, 217, 35, 152, 77, 7, 247, 79, 247, 97, 158, 233, 169, 139}))), selector);
    }

    /// <summary>
    /// Compares elements directly. Empty-source behaviour comes from the target.
    /// </summary>
    public static TSource Min<TSource>(this System.Collections.Generic.IEnumerable<TSource> source)
    {
        // Null source throws here.
        return ValueEnumerableExtensions.Min<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{209, 176, 8, 189, 22, 20}, new byte[]{162, 223, 125, 207, 117, 113, 214, 78, 242, 39, 215, 21, 217, 99, 192, 7}))));
    }
    /// <summary>
    /// An IComparer&lt;TSource&gt; argument binds here rather than to the selector overload.
    /// </summary>
    public static TSource Min<TSource>(this System.Collections.Generic.IEnumerable<TSource> source, System.Collections.Generic.IComparer<TSource> comparer)
    {
        // The comparer is passed through without checks.
        return ValueEnumerableExtensions.Min<ZLinq.Linq.FromEnumerable<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{218, 217, 140, 253, 184, 254}, new byte[]{169, 182, 249, 143, 219, 155, 51, 88, 127, 205, 143, 167, 31, 21, 240, 30}))), comparer);
    }

    /// <summary>
    /// Returns the element with the smallest key from keySelector. Key ordering is left to
    /// ValueEnumerableExtensions.MinBy.
    /// </summary>
    public static TSource MinBy<TSource, TKey>(this System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector) 
    {
        // As everywhere in this class, only source is validated before forwarding.
        return ValueEnumerableExtensions.MinBy<ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[]{167, 152, 240, 239, 109, 159}, new byte[]{212, 247, 133, 157, 14, 250, 115, 176, 223, 16, 162, 60, 248, 195, 228, 84}))), keySelector);
    }
}
