/*
 * Lets a plain array call ZLinq operators directly as extension methods. Each method rejects a
 * null array with ArgumentNullException, wraps the array with ValueEnumerable.AsValueEnumerable,
 * and passes every other argument unchanged to the method of the same name on
 * ValueEnumerableExtensions. Index, Intersect, IntersectBy, Join and LeftJoin return a
 * ValueEnumerable whose enumerator type starts with FromArray, so further calls can chain on it.
 * JoinToString, Last, LastOrDefault, LongCount, Max and MaxBy return a single value instead. The
 * methods share no state and need no call order.
 */
using System; using System.Collections.Generic; using ZLinq.Linq; namespace ZLinq.DropIn.Providers.Mail.Mime {
static partial class ArrayEnumerableExtensions {
    /// <summary>
    /// Index pairs each element with its zero-based position, so an array {"a", "b"} enumerates as
    /// (0, "a") then (1, "b"); the tuple names Index and Current come from the declared return
    /// type.
    /// </summary>
    public static ValueEnumerable<Index<FromArray<TSource>, TSource>, (int Index, TSource Current)> Index<TSource>(this TSource[] source)
    {
        // The ?? throw runs as soon as Index is called, not when the result is enumerated later,
        // so a null array fails at the call site. Because ?? only evaluates its right side on
        // null, StringDecoder.Decode runs only on that failing path, to build the exception's
        // parameter name.
        return ValueEnumerableExtensions.Index(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{176, 254, 151, 162, 55, 225}, new byte[]{195, 145, 226, 208, 84, 132, 183, 135, 167, 209, 85, 17, 230, 59, 102, 240}))));
    }
    /// <summary>
    /// This overload takes a second sequence that is already a ValueEnumerable, and its enumerator
    /// type TEnumerator2 is carried into the result type. The allows ref struct clause lets
    /// TEnumerator2 be a ref struct. Only first is null-checked here; second is passed on as given.
    /// </summary>
    public static ValueEnumerable<Intersect<FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{215, 6, 245, 247, 5, 90}, new byte[]{164, 105, 128, 133, 102, 63, 39, 222, 3, 84, 11, 163, 219, 137, 115, 135}))), second);
    }
    /// <summary>
    /// Same as the overload above, plus a comparer. It is nullable in the signature and passed on
    /// unchanged, so ValueEnumerableExtensions.Intersect alone decides what a null comparer means.
    /// </summary>
    public static ValueEnumerable<Intersect<FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] first, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{23, 158, 152, 125, 149, 240}, new byte[]{100, 241, 237, 15, 246, 149, 109, 8, 170, 56, 120, 135, 21, 98, 105, 221}))), second, comparer);
    }
    /// <summary>
    /// This overload takes an ordinary IEnumerable&lt;TSource&gt;, which the result type records as
    /// FromEnumerable&lt;TSource&gt;. With the usual Intersect meaning, {1, 2, 2, 3} intersected
    /// with {2, 3, 4} yields 2 then 3, each once, in first's order.
    /// </summary>
    public static ValueEnumerable<Intersect<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] first, IEnumerable<TSource> second)
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{26, 111, 193, 158, 117, 87}, new byte[]{105, 0, 180, 236, 22, 50, 157, 104, 80, 140, 246, 24, 105, 111, 164, 64}))), second);
    }
    /// <summary>
    /// Comparer variant of the IEnumerable overload; the arguments go on in the same order: first,
    /// second, comparer.
    /// </summary>
    public static ValueEnumerable<Intersect<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] first, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
    {
        return ValueEnumerableExtensions.Intersect(ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{169, 175, 28, 255, 68, 236}, new byte[]{218, 192, 105, 141, 39, 137, 200, 2, 116, 253, 219, 233, 230, 30, 131, 88}))), second, comparer);
    }
    /// <summary>
    /// IntersectBy compares keySelector applied to each array item against second, which holds TKey
    /// values rather than TSource. For example, people filtered by Id with second = {7} keep only
    /// the first person whose Id is 7.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{32, 68, 129, 246, 54, 11}, new byte[]{83, 43, 244, 132, 85, 110, 94, 11, 255, 209, 66, 21, 40, 175, 239, 61}))), second, keySelector);
    }
    /// <summary>
    /// The comparer is typed over TKey, not TSource, because only the selected keys are compared.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{13, 37, 169, 58, 18, 3}, new byte[]{126, 74, 220, 72, 113, 102, 101, 217, 70, 155, 30, 84, 109, 236, 139, 145}))), second, keySelector, comparer);
    }
    /// <summary>
    /// Same as the overload above, but second is an IEnumerable&lt;TKey&gt;, which appears as
    /// FromEnumerable&lt;TKey&gt; in the result type.
    /// </summary>
    public static ValueEnumerable<IntersectBy<FromArray<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{103, 104, 237, 49, 92, 113}, new byte[]{20, 7, 152, 67, 63, 20, 29, 49, 184, 193, 29, 61, 186, 186, 65, 117}))), second, keySelector);
    }
    public static ValueEnumerable<IntersectBy<FromArray<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
    {
        return ValueEnumerableExtensions.IntersectBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{109, 20, 145, 93, 185, 173}, new byte[]{30, 123, 228, 47, 218, 200, 63, 154, 195, 240, 155, 15, 164, 118, 253, 103}))), second, keySelector, comparer);
    }

    /// <summary>
    /// The array is the outer side of the join and fills the first enumerator slot as
    /// FromArray&lt;TOuter&gt;. Under the usual inner-join meaning, an outer item with no matching
    /// inner key produces nothing, and one with two matching inner items produces two results.
    /// </summary>
    public static ValueEnumerable<Join<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{143, 209, 135, 241, 159, 250}, new byte[]{252, 190, 242, 131, 252, 159, 23, 183, 1, 113, 56, 200, 169, 199, 178, 111}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    /// <summary>
    /// Adds a comparer over TKey, used to match outer keys against inner keys.
    /// </summary>
    public static ValueEnumerable<Join<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{69, 40, 48, 198, 151, 175}, new byte[]{54, 71, 69, 180, 244, 202, 72, 219, 218, 63, 6, 65, 125, 234, 220, 123}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }
    /// <summary>
    /// This overload takes an inner side that is an ordinary IEnumerable&lt;TInner&gt;, which the
    /// result type records as FromEnumerable&lt;TInner&gt;.
    /// </summary>
    public static ValueEnumerable<Join<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{219, 163, 92, 127, 86, 208}, new byte[]{168, 204, 41, 13, 53, 181, 91, 170, 197, 252, 225, 188, 27, 234, 76, 175}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    /// <summary>
    /// IEnumerable inner side plus a TKey comparer, both passed through unchanged.
    /// </summary>
    public static ValueEnumerable<Join<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
    {
        return ValueEnumerableExtensions.Join(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{228, 206, 95, 215, 85, 160}, new byte[]{151, 161, 42, 165, 54, 197, 174, 204, 94, 195, 88, 69, 240, 164, 155, 225}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// JoinToString returns a finished string rather than a ValueEnumerable, so the whole array is
    /// read during this call. For example, {1, 2, 3} with separator ", " gives "1, 2, 3".
    /// </summary>
    public static string JoinToString<TSource>(this TSource[] source, string separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{14, 251, 51, 253, 131, 8}, new byte[]{125, 148, 70, 143, 224, 109, 95, 69, 7, 95, 227, 37, 130, 194, 33, 148}))), separator);
    }
    /// <summary>
    /// Overload with a char separator; the null check and the forwarding are the same as above, and
    /// only the separator type differs.
    /// </summary>
    public static string JoinToString<TSource>(this TSource[] source, char separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{32, 250, 111, 125, 236, 179}, new byte[]{83, 149, 26, 15, 143, 214, 2, 104, 51, 254, 152, 44, 134, 40, 113, 228}))), separator);
    }
    /// <summary>
    /// A ReadOnlySpan&lt;char&gt; cannot be stored beyond the call, which suits this operator
    /// because the string is complete before the method returns.
    /// </summary>
    public static string JoinToString<TSource>(this TSource[] source, ReadOnlySpan<char> separator)
    {
        return ValueEnumerableExtensions.JoinToString(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{173, 74, 206, 250, 3, 9}, new byte[]{222, 37, 187, 136, 96, 108, 246, 130, 26, 241, 137, 199, 78, 149, 106, 134}))), separator);
    }

    /// <summary>
    /// Last returns the final element, so {3, 5, 7} gives 7. Under the standard LINQ contract an
    /// empty array has no last element and raises an exception instead of returning a default.
    /// </summary>
    public static TSource Last<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.Last(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{233, 24, 122, 106, 185, 5}, new byte[]{154, 119, 15, 24, 218, 96, 212, 248, 18, 88, 212, 25, 11, 97, 128, 69}))));
    }
    /// <summary>
    /// Returns the last element that satisfies predicate: {3, 4, 6, 7} tested for evenness gives 6.
    /// </summary>
    public static TSource Last<TSource>(this TSource[] source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.Last(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{143, 113, 108, 145, 192, 40}, new byte[]{252, 30, 25, 227, 163, 77, 21, 120, 33, 74, 81, 231, 178, 84, 91, 211}))), predicate);
    }

    /// <summary>
    /// TSource? on an unconstrained type parameter does not become Nullable&lt;T&gt; for value
    /// types. So int[] still returns int, and an empty int array gives 0, while an empty string
    /// array gives null.
    /// </summary>
    public static TSource? LastOrDefault<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{68, 146, 20, 170, 125, 116}, new byte[]{55, 253, 97, 216, 30, 17, 102, 41, 146, 219, 136, 22, 1, 53, 107, 7}))));
    }
    /// <summary>
    /// The caller supplies the fallback: an empty int array with defaultValue -1 gives -1. The
    /// return type has no ? because the fallback is itself a TSource.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this TSource[] source, TSource defaultValue)
    {
        return ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{81, 144, 208, 143, 188, 206}, new byte[]{34, 255, 165, 253, 223, 171, 127, 250, 83, 11, 145, 172, 89, 110, 205, 246}))), defaultValue);
    }
    /// <summary>
    /// If no element satisfies predicate, the result is the type's default: null for reference
    /// types and 0 for int.
    /// </summary>
    public static TSource? LastOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{25, 211, 202, 63, 48, 107}, new byte[]{106, 188, 191, 77, 83, 14, 54, 108, 7, 16, 218, 193, 238, 39, 216, 237}))), predicate);
    }
    /// <summary>
    /// Combines both forms: {1, 3} with an evenness predicate and defaultValue -1 gives -1.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate, TSource defaultValue)
    {
        return ValueEnumerableExtensions.LastOrDefault(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{30, 154, 86, 147, 35, 63}, new byte[]{109, 245, 35, 225, 64, 90, 102, 229, 66, 125, 166, 119, 205, 0, 248, 218}))), predicate, defaultValue);
    }

    /// <summary>
    /// LeftJoin has the same shape as Join, but under the left-outer meaning every outer element
    /// yields at least one result. An outer item with no inner match is passed to resultSelector
    /// with default(TInner), which is null for reference types.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{54, 11, 17, 60, 65, 172}, new byte[]{69, 100, 100, 78, 34, 201, 241, 19, 167, 221, 164, 82, 253, 16, 112, 229}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    /// <summary>
    /// Comparer variant; the comparer applies to TKey values taken from both sides.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{36, 179, 100, 90, 103, 123}, new byte[]{87, 220, 17, 40, 4, 30, 109, 119, 220, 249, 251, 197, 101, 125, 126, 130}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }
    /// <summary>
    /// Inner side as an ordinary IEnumerable&lt;TInner&gt;, recorded as
    /// FromEnumerable&lt;TInner&gt; in the result type.
    /// </summary>
    public static ValueEnumerable<LeftJoin<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{90, 207, 27, 189, 203, 33}, new byte[]{41, 160, 110, 207, 168, 68, 22, 214, 255, 222, 216, 3, 16, 215, 74, 182}))), inner, outerKeySelector, innerKeySelector, resultSelector);
    }
    public static ValueEnumerable<LeftJoin<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
    {
        return ValueEnumerableExtensions.LeftJoin(ValueEnumerable.AsValueEnumerable(outer ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{121, 12, 187, 50, 29, 16}, new byte[]{10, 99, 206, 64, 126, 117, 219, 251, 24, 244, 189, 104, 33, 107, 111, 87}))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
    }

    /// <summary>
    /// The count comes back as long rather than int; {4, 4, 4} gives 3.
    /// </summary>
    public static long LongCount<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.LongCount(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{131, 62, 110, 5, 237, 224}, new byte[]{240, 81, 27, 119, 142, 133, 183, 23, 252, 144, 199, 92, 6, 210, 68, 234}))));
    }
    /// <summary>
    /// Counts only elements that pass predicate: {1, 2, 3, 4} with x &gt; 2 gives 2.
    /// </summary>
    public static long LongCount<TSource>(this TSource[] source, Func<TSource, bool> predicate)
    {
        return ValueEnumerableExtensions.LongCount(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{173, 72, 52, 189, 91, 202}, new byte[]{222, 39, 65, 207, 56, 175, 88, 18, 206, 3, 30, 133, 185, 125, 152, 92}))), predicate);
    }

    /// <summary>
    /// Applies selector to each element and returns the largest projected value, typed TResult, not
    /// the element itself. For example, {"a", "ccc"} with s =&gt; s.Length gives 3.
    /// </summary>
    public static TResult Max<TSource, TResult>(this TSource[] source, Func<TSource, TResult> selector)
    {
        return ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{101, 93, 75, 234, 119, 136}, new byte[]{22, 50, 62, 152, 20, 237, 211, 184, 117, 155, 106, 149, 142, 118, 53, 185}))), selector);
    }
    /// <summary>
    /// Compares the elements themselves using the default ordering for TSource.
    /// </summary>
    public static TSource Max<TSource>(this TSource[] source)
    {
        return ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{200, 231, 82, 202, 0, 228}, new byte[]{187, 136, 39, 184, 99, 129, 9, 8, 216, 24, 21, 48, 137, 78, 3, 44}))));
    }
    /// <summary>
    /// The comparer decides the ordering. It is nullable in the signature and passed on unchanged.
    /// </summary>
    public static TSource Max<TSource>(this TSource[] source, IComparer<TSource>? comparer)
    {
        return ValueEnumerableExtensions.Max(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{60, 114, 220, 16, 203, 81}, new byte[]{79, 29, 169, 98, 168, 52, 123, 249, 111, 191, 235, 221, 156, 230, 110, 220}))), comparer);
    }

    /// <summary>
    /// MaxBy returns the element whose key is largest, not the key. For example, {"a", "ccc"} with
    /// s =&gt; s.Length gives "ccc", whereas Max with the same selector gives 3.
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector)
    {
        return ValueEnumerableExtensions.MaxBy(ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[]{115, 71, 192, 185, 218, 88}, new byte[]{0, 40, 181, 203, 185, 61, 82, 50, 140, 106, 140, 205, 87, 45, 147, 68}))), keySelector);
    }
}
}
