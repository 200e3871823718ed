/*
 * Exposes ordinary arrays to ZLinq's struct-based operators under new method names: pairing with
 * indexes, intersection, key-based joins, string joining, last-element lookup, 64-bit counting and
 * maximum. Each method throws ArgumentNullException if the array is null, using a parameter name
 * produced at run time by StringDecoder.Decode. Otherwise it wraps the array with
 * AsValueEnumerable as a FromArray source and passes it, with the remaining arguments as given, to
 * the matching ValueEnumerableExtensions overload. The methods share no state and can be called in
 * any order. Methods that return a ValueEnumerable do their work only when the result is
 * enumerated, while the scalar and string methods enumerate at once.
 */
namespace ZLinq.DropIn.Providers.Mail.Gmail;

internal static partial class ArrayValueEnumerableExtensions
{
    /// <summary>
    /// Pairs each element with its zero-based position, so an array {"a", "b"} yields (0, "a") and
    /// then (1, "b"). The long return type spells out the struct pipeline, Index over FromArray,
    /// which callers can keep enumerating without boxing.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Index<ZLinq.Linq.FromArray<TSource>, TSource>, System.ValueTuple<int, TSource>> WithIndex<TSource>(this TSource[] source)
    {
        // The null check sits inside the argument expression, so a null array throws as soon as
        // this method is called rather than later at enumeration. Every method below follows the
        // same pattern.
        return ValueEnumerableExtensions.Index<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 241, 42, 23, 136, 20, 137 }, new byte[] { 130, 69, 98, 250, 119, 236, 54, 117, 72, 31, 231, 27, 240, 140, 5, 93 }))));
    }

    /// <summary>
    /// Yields the distinct elements of the array that also appear in second, in the array's order,
    /// using the default equality for TSource. For example, {1, 2, 2, 3} intersected with a
    /// sequence of {2, 3, 4} yields 2, then 3. The TEnumerator2 constraint requires second to be
    /// another ZLinq value pipeline, passed by value, and "allows ref struct" lets span-backed
    /// enumerators be used.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> IntersectWith<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 40, 41, 136, 134, 118, 41 }, new byte[] { 91, 70, 253, 244, 21, 76, 111, 77, 95, 185, 228, 174, 150, 0, 188, 132 }))), second);
    }

    /// <summary>
    /// Same as IntersectWith, but element equality and hashing come from the supplied comparer
    /// instead of the default comparer. A case-insensitive string comparer would treat "A" and "a"
    /// as one element here. Only the array is checked for null in this method; comparer goes to
    /// ZLinq unchanged.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> IntersectWithComparer<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 214, 191, 134, 113, 120, 127 }, new byte[] { 165, 208, 243, 3, 27, 26, 178, 231, 232, 13, 91, 74, 9, 100, 152, 26 }))), second, comparer);
    }

    /// <summary>
    /// Variant of IntersectWith for a plain IEnumerable second sequence. The return type shows that
    /// ZLinq wraps second as FromEnumerable, so any collection can be intersected without first
    /// converting it to a value enumerable.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> IntersectSequence<TSource>(this TSource[] source, System.Collections.Generic.IEnumerable<TSource> second)
    {
        return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 213, 165, 157, 66, 75, 246 }, new byte[] { 166, 202, 232, 48, 40, 147, 179, 204, 226, 118, 227, 167, 239, 102, 107, 177 }))), second);
    }

    /// <summary>
    /// Combines IntersectSequence with a caller-supplied equality comparer. Both sequences are
    /// compared through that comparer, and duplicates in the array are still reported once.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> IntersectSequenceWithComparer<TSource>(this TSource[] source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 196, 114, 214, 133, 243, 159 }, new byte[] { 183, 29, 163, 247, 144, 250, 214, 249, 211, 21, 127, 226, 171, 80, 47, 154 }))), second, comparer);
    }

    /// <summary>
    /// Keeps the array elements whose key, computed by keySelector, occurs among the keys in
    /// second. second holds keys rather than elements, which is why its item type is TKey. For
    /// example, people with ids 1, 2 and 3 filtered against keys {2, 5} yields only the person with
    /// id 2.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectByKeys<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 70, 66, 207, 229, 55, 34 }, new byte[] { 53, 45, 186, 151, 84, 71, 208, 77, 118, 94, 39, 40, 186, 1, 108, 131 }))), second, keySelector);
    }

    /// <summary>
    /// IntersectByKeys with a comparer that decides when two TKey values match. keySelector and
    /// comparer are both passed through unchanged to ZLinq's IntersectBy.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectByKeysWithComparer<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 131, 23, 151, 122, 195, 82 }, new byte[] { 240, 120, 226, 8, 160, 55, 60, 158, 252, 185, 230, 159, 189, 134, 171, 251 }))), second, keySelector, comparer);
    }

    /// <summary>
    /// IntersectByKeys for keys supplied as a plain IEnumerable, which ZLinq wraps as
    /// FromEnumerable according to the return type.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBySequence<TSource, TKey>(this TSource[] source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 19, 221, 242, 114, 58, 130 }, new byte[] { 96, 178, 135, 0, 89, 231, 200, 148, 250, 2, 230, 246, 62, 102, 139, 73 }))), second, keySelector);
    }

    /// <summary>
    /// Key-based intersection against a plain IEnumerable of keys, with comparer deciding key
    /// equality. This is the most general of the four IntersectBy forwards.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBySequenceWithComparer<TSource, TKey>(this TSource[] source, System.Collections.Generic.IEnumerable<TKey> second, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 124, 43, 126, 182, 182, 247 }, new byte[] { 15, 68, 11, 196, 213, 146, 22, 210, 8, 42, 123, 99, 81, 8, 174, 57 }))), second, keySelector, comparer);
    }

    /// <summary>
    /// Inner join of the array, as the outer side, with another value pipeline. Each outer and
    /// inner pair whose selected keys are equal produces one result through resultSelector. An
    /// outer element with no match produces nothing, and one with two matches produces two results.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> JoinEnumerable<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 55, 59, 175, 148, 27, 195 }, new byte[] { 68, 84, 218, 230, 120, 166, 108, 61, 45, 198, 37, 18, 252, 31, 84, 34 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// JoinEnumerable with comparer used to match outer keys against inner keys. For example,
    /// string keys matched case-insensitively would pair "X" with "x".
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> JoinEnumerableWithComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 200, 96, 8, 133, 143, 1 }, new byte[] { 187, 15, 125, 247, 236, 100, 7, 191, 137, 91, 244, 23, 106, 19, 46, 119 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Inner join of the array against a plain IEnumerable inner sequence, which ZLinq wraps as
    /// FromEnumerable. Results follow the same rules as JoinEnumerable.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> JoinSequence<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 231, 157, 110, 218, 153, 5 }, new byte[] { 148, 242, 27, 168, 250, 96, 100, 151, 105, 39, 113, 62, 148, 151, 201, 242 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// JoinSequence with a key comparer; arguments reach ZLinq's Join in the same order they are
    /// received here.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> JoinSequenceWithComparer<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 102, 215, 239, 107, 145, 149 }, new byte[] { 21, 184, 154, 25, 242, 240, 240, 14, 43, 212, 200, 205, 150, 73, 179, 195 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Builds one string from the elements with separator placed between neighbours, much like
    /// string.Join. For example, {1, 2, 3} with ", " gives "1, 2, 3". Unlike the operators above,
    /// this runs immediately and returns a finished string.
    /// </summary>
    public static string JoinStrings<TSource>(this TSource[] source, string separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 115, 108, 50, 95, 140, 33 }, new byte[] { 0, 3, 71, 45, 239, 68, 77, 71, 138, 167, 84, 153, 242, 52, 178, 154 }))), separator);
    }

    /// <summary>
    /// Same joining as JoinStrings with a single-character separator, so {1, 2, 3} with '-' gives
    /// "1-2-3".
    /// </summary>
    public static string JoinChars<TSource>(this TSource[] source, char separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 240, 56, 149, 255, 124, 217 }, new byte[] { 131, 87, 224, 141, 31, 188, 153, 15, 70, 111, 108, 146, 237, 203, 105, 246 }))), separator);
    }

    /// <summary>
    /// Joining with a ReadOnlySpan&lt;char&gt; separator, which lets a caller pass a slice of an
    /// existing buffer or string as the separator.
    /// </summary>
    public static string JoinSpan<TSource>(this TSource[] source, System.ReadOnlySpan<char> separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 2, 62, 201, 174, 118, 142 }, new byte[] { 113, 81, 188, 220, 21, 235, 245, 48, 207, 126, 254, 199, 40, 171, 32, 124 }))), separator);
    }

    /// <summary>
    /// Returns the final element of the array, evaluated immediately. An empty array has no last
    /// element, so ZLinq's Last reports an error rather than returning a value.
    /// </summary>
    public static TSource LastElement<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.Last<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 231, 100, 2, 116, 56, 206 }, new byte[] { 148, 11, 119, 6, 91, 171, 150, 103, 72, 228, 229, 144, 219, 247, 179, 56 }))));
    }

    /// <summary>
    /// Returns the last element for which predicate is true. For example, {1, 4, 6, 7} with an "is
    /// even" predicate gives 6.
    /// </summary>
    public static TSource LastElementMatching<TSource>(this TSource[] source, System.Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.Last<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 22, 91, 13, 7, 97, 11 }, new byte[] { 101, 52, 120, 117, 2, 110, 60, 177, 2, 4, 248, 144, 121, 189, 188, 88 }))), predicate);
    }

    /// <summary>
    /// Like LastElement, but an empty array yields default(TSource), which is null for reference
    /// types and zero for numeric types, instead of an error.
    /// </summary>
    public static TSource LastOrDefaultElement<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 249, 4, 92, 21, 35, 204 }, new byte[] { 138, 107, 41, 103, 64, 169, 94, 192, 52, 9, 39, 188, 24, 178, 253, 2 }))));
    }

    /// <summary>
    /// An empty array yields defaultValue instead of default(TSource). For example, an empty int
    /// array with fallback -1 returns -1, while {3, 8} returns 8.
    /// </summary>
    public static TSource LastOrDefaultWithFallback<TSource>(this TSource[] source, TSource defaultValue)
    {
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 12, 13, 166, 206, 154, 132 }, new byte[] { 127, 98, 211, 188, 249, 225, 199, 254, 169, 87, 10, 72, 81, 165, 240, 113 }))), defaultValue);
    }

    /// <summary>
    /// Last element satisfying predicate, or default(TSource) when no element matches or the array
    /// is empty. For example, {1, 3} with an "is even" predicate returns 0 for int.
    /// </summary>
    public static TSource LastOrDefaultMatching<TSource>(this TSource[] source, System.Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 1, 183, 139, 142, 40, 4 }, new byte[] { 114, 216, 254, 252, 75, 97, 7, 121, 154, 246, 213, 216, 178, 30, 14, 110 }))), predicate);
    }

    /// <summary>
    /// Last element satisfying predicate, or the caller's defaultValue when nothing matches. This
    /// lets a caller tell "no match" apart from a matching element that equals default(TSource).
    /// </summary>
    public static TSource LastOrDefaultMatchingWithFallback<TSource>(this TSource[] source, System.Func<TSource, bool> predicate, TSource defaultValue)
    {
        return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 87, 5, 183, 192, 19, 229 }, new byte[] { 36, 106, 194, 178, 112, 128, 10, 82, 191, 213, 251, 76, 11, 248, 110, 137 }))), predicate, defaultValue);
    }

    /// <summary>
    /// Left outer join with another value pipeline, keeping every outer element. An outer element
    /// with matching inner keys gets one result per match. One with no match is paired with
    /// default(TInner), so resultSelector must accept null or zero for the inner argument.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoinEnumerable<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 91, 34, 101, 126, 187, 104 }, new byte[] { 40, 77, 16, 12, 216, 13, 207, 81, 49, 124, 239, 145, 234, 31, 215, 42 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// LeftJoinEnumerable with comparer deciding when an outer key matches an inner key. Outer
    /// elements without a match still appear once.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoinEnumerableWithComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 121, 113, 193, 184, 173, 189 }, new byte[] { 10, 30, 180, 202, 206, 216, 54, 127, 71, 169, 61, 191, 151, 30, 127, 73 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Left outer join against a plain IEnumerable inner sequence, which ZLinq wraps as
    /// FromEnumerable. Matching rules and unmatched outer elements are handled as in
    /// LeftJoinEnumerable.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoinSequence<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 238, 61, 53, 1, 18, 142 }, new byte[] { 157, 82, 64, 115, 113, 235, 137, 221, 102, 238, 214, 239, 39, 83, 204, 216 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }

    /// <summary>
    /// The most general left join forward: a plain IEnumerable inner sequence plus a key comparer,
    /// both passed unchanged to ZLinq's LeftJoin.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoinSequenceWithComparer<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(outer ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 243, 119, 137, 80, 149, 47 }, new byte[] { 128, 24, 252, 34, 246, 74, 142, 7, 253, 29, 245, 103, 164, 108, 92, 229 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// Counts the array's elements as a long, evaluated immediately. For example, an empty array
    /// gives 0 and {7, 7, 9} gives 3.
    /// </summary>
    public static long LongCountElements<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 183, 199, 34, 253, 139, 214 }, new byte[] { 196, 168, 87, 143, 232, 179, 44, 242, 95, 127, 46, 154, 116, 254, 208, 121 }))));
    }

    /// <summary>
    /// Counts the elements for which predicate returns true, as a long. For example, {1, 2, 4} with
    /// an "is even" predicate gives 2.
    /// </summary>
    public static long LongCountMatching<TSource>(this TSource[] source, System.Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LongCount(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 224, 65, 215, 214, 29, 154 }, new byte[] { 147, 46, 162, 164, 126, 255, 48, 90, 81, 202, 254, 20, 11, 10, 66, 31 }))), predicate);
    }

    /// <summary>
    /// Projects each element through selector and returns the largest projected value, not the
    /// element that produced it. For example, words {"a", "abc"} with a length selector give 3.
    /// </summary>
    public static TResult MaxSelected<TSource, TResult>(this TSource[] source, System.Func<TSource, TResult> selector)
    {
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromArray<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 79, 215, 29, 37, 68, 92 }, new byte[] { 60, 184, 104, 87, 39, 57, 185, 175, 113, 33, 188, 161, 110, 251, 88, 11 }))), selector);
    }

    /// <summary>
    /// Returns the largest element using the default ordering of TSource, evaluated immediately.
    /// For example, {4, 9, 2} gives 9.
    /// </summary>
    public static TSource MaxElement<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 184, 222, 192, 144, 166, 135 }, new byte[] { 203, 177, 181, 226, 197, 226, 105, 7, 66, 235, 117, 136, 177, 245, 244, 151 }))));
    }

    /// <summary>
    /// Returns the largest element as ordered by comparer. A reversed comparer therefore returns
    /// the smallest element, so {4, 9, 2} gives 2.
    /// </summary>
    public static TSource MaxElementWithComparer<TSource>(this TSource[] source, System.Collections.Generic.IComparer<TSource> comparer)
    {
        return ValueEnumerableExtensions.Max<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 160, 165, 224, 40, 119, 226 }, new byte[] { 211, 202, 149, 90, 20, 135, 219, 106, 84, 7, 18, 8, 254, 251, 203, 245 }))), comparer);
    }
}
