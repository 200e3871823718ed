/*
 * Gives plain arrays direct access to ZLinq operators: group join, index, intersect, join, left
 * join, string joining, last element, long count and maximum. Each array is turned into a
 * FromArray value enumerable and handed to the matching ValueEnumerableExtensions method. Every
 * method has the same shape: it rejects a null array with ArgumentNullException, wraps the array
 * with ValueEnumerable.AsValueEnumerable, and passes all other arguments on as received. Operators
 * that build a sequence return a ValueEnumerable whose struct type names the source and the
 * operator. Terminal operators such as Last, LongCount and Max return the computed value. The
 * class holds no fields, so the methods share no state and can be called in any order.
 */
namespace ZLinq.DropIn.Providers.Mail.Imap
{
    internal static partial class ArrayValueEnumerableExtensions
    {
        /// <summary>
        /// GroupJoin for an outer array and an ordinary IEnumerable inner sequence. The declared
        /// return type carries the inner side as FromEnumerable&lt;TInner&gt; and the outer side as
        /// FromArray&lt;TOuter&gt;, so the whole query is one struct type built from both. The
        /// resultSelector receives each outer element with an IEnumerable&lt;TInner&gt; of its
        /// matches. The comparer is forwarded to decide key equality.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.GroupJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, global::System.Collections.Generic.IEnumerable<TInner>, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        {
            // The null check sits inside the first argument, so a null array throws here at call
            // time, before anything is forwarded and whenever the result is later enumerated. The
            // exception's parameter name comes from StringDecoder.Decode of the two byte arrays,
            // not from a literal. Only source is checked here; inner, both key selectors,
            // resultSelector and comparer are forwarded exactly as received.
            return ValueEnumerableExtensions.GroupJoin<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 210, 189, 92, 130, 214, 136 }, new byte[] { 161, 210, 41, 240, 181, 237, 91, 11, 251, 198, 126, 10, 39, 95, 37, 222 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }
        /// <summary>
        /// Index yields ValueTuple&lt;int, TSource&gt; elements, pairing an int with each array
        /// element. For a string[] the result enumerates (int, string) tuples.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Index<ZLinq.Linq.FromArray<TSource>, TSource>, global::System.ValueTuple<int, TSource>> Index<TSource>(this TSource[] source)
        {
            // The same guard, wrap and forward step as the other methods. The forwarded call names
            // FromArray<TSource> explicitly, which matches the enumerator type in the declared
            // return type.
            return ValueEnumerableExtensions.Index<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 56, 94, 106, 65, 76, 121 }, new byte[] { 75, 49, 31, 51, 47, 28, 59, 39, 104, 22, 98, 190, 10, 211, 223, 73 }))));
        }
        /// <summary>
        /// This Intersect overload takes a second sequence that is already a ValueEnumerable. Its
        /// enumerator type TEnumerator2 becomes part of the result type rather than being wrapped
        /// as FromEnumerable. The allows ref struct clause lets TEnumerator2 be a ref struct, so a
        /// caller may pass value enumerables whose enumerators cannot live on the heap.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct
        {
            // Only the array is null-checked; second is a struct value enumerable and is passed on
            // as it stands.
            return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 170, 247, 197, 44, 8, 6 }, new byte[] { 217, 152, 176, 94, 107, 99, 71, 150, 142, 92, 248, 46, 163, 148, 55, 9 }))), second);
        }
        /// <summary>
        /// Same as the previous overload, except that element equality is decided by the supplied
        /// comparer, which is forwarded as received.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TSource>, allows ref struct
        {
            return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 80, 93, 129, 106, 178, 228 }, new byte[] { 35, 50, 244, 24, 209, 129, 225, 117, 72, 8, 239, 209, 150, 131, 27, 212 }))), second, comparer);
        }
        /// <summary>
        /// Overload for an ordinary IEnumerable second sequence. Traced through the signature:
        /// calling it on an int[] with a List&lt;int&gt; gives
        /// ValueEnumerable&lt;Intersect&lt;FromArray&lt;int&gt;, FromEnumerable&lt;int&gt;,
        /// int&gt;, int&gt;.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] source, global::System.Collections.Generic.IEnumerable<TSource> second)
        {
            // The forwarded call names two type arguments, FromArray<TSource> and TSource, so it
            // binds to an overload of that arity that accepts second as passed. The array guard
            // still runs first.
            return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 115, 166, 61, 146, 85, 252 }, new byte[] { 0, 201, 72, 224, 54, 153, 108, 114, 174, 87, 21, 66, 252, 151, 237, 239 }))), second);
        }
        public static ValueEnumerable<ZLinq.Linq.Intersect<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Intersect<TSource>(this TSource[] source, global::System.Collections.Generic.IEnumerable<TSource> second, global::System.Collections.Generic.IEqualityComparer<TSource> comparer)
        {
            // Comparer variant of the IEnumerable overload; the comparer is handed through without
            // being checked here.
            return ValueEnumerableExtensions.Intersect<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 222, 144, 33, 113, 75, 104 }, new byte[] { 173, 255, 84, 3, 40, 13, 157, 242, 211, 228, 21, 35, 241, 88, 182, 50 }))), second, comparer);
        }
        /// <summary>
        /// IntersectBy matches on keys. second holds TKey values, not TSource elements, and
        /// keySelector maps each array element to a TKey for comparison. For a string[] with s
        /// =&gt; s.Length as the selector, second is a value enumerable of int.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TKey>, allows ref struct
        {
            // The forwarded call names three type arguments: the array wrapper, TEnumerator2 and
            // the key type. The source element type TSource is carried through the FromArray
            // wrapper.
            return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 218, 236, 204, 16, 16, 98 }, new byte[] { 169, 131, 185, 98, 115, 7, 129, 20, 138, 100, 153, 222, 94, 110, 122, 244 }))), second, keySelector);
        }
        /// <summary>
        /// Here the comparer compares TKey values produced by keySelector, not TSource elements.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TKey>, allows ref struct
        {
            return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 152, 167, 148, 65, 158, 41 }, new byte[] { 235, 200, 225, 51, 253, 76, 118, 47, 78, 0, 153, 15, 182, 144, 180, 151 }))), second, keySelector, comparer);
        }
        /// <summary>
        /// Keys arrive as an ordinary IEnumerable&lt;TKey&gt;. The return type shows them carried
        /// as FromEnumerable&lt;TKey&gt; beside the FromArray&lt;TSource&gt; source.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector)
        {
            // As with the IEnumerable Intersect overload, the call names only the array wrapper
            // and the two element types and lets the second argument bind as given.
            return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 28, 49, 79, 92, 221, 161 }, new byte[] { 111, 94, 58, 46, 190, 196, 87, 151, 196, 220, 225, 125, 244, 137, 129, 221 }))), second, keySelector);
        }
        public static ValueEnumerable<ZLinq.Linq.IntersectBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TSource, TKey>(this TSource[] source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        {
            // Comparer variant of the IEnumerable key overload; the key comparer is forwarded
            // unchecked.
            return ValueEnumerableExtensions.IntersectBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 151, 185, 227, 113, 15, 177 }, new byte[] { 228, 214, 150, 3, 108, 212, 78, 242, 91, 179, 164, 37, 195, 103, 199, 6 }))), second, keySelector, comparer);
        }
        /// <summary>
        /// Join with the array as the outer side and a value enumerable as the inner side. Unlike
        /// GroupJoin, resultSelector is a Func&lt;TOuter, TInner, TResult&gt;, so it receives one
        /// outer element and one inner element for each result it builds. TEnumerator2 again may be
        /// a ref struct.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
        {
            // The null check covers only the outer array. Inner, the two key selectors and
            // resultSelector go through in the same order they were received.
            return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 228, 73, 191, 144, 48, 23 }, new byte[] { 151, 38, 202, 226, 83, 114, 223, 108, 77, 8, 159, 239, 110, 54, 167, 43 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
        }
        /// <summary>
        /// Adds an IEqualityComparer&lt;TKey&gt;, forwarded last, to compare outer keys with inner
        /// keys.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
        {
            return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 172, 59, 101, 42, 41, 227 }, new byte[] { 223, 84, 16, 88, 74, 134, 52, 52, 230, 161, 137, 129, 78, 169, 204, 161 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }
        /// <summary>
        /// Join for an ordinary IEnumerable inner sequence. The declared return type records it as
        /// FromEnumerable&lt;TInner&gt;.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
        {
            // The forwarded call names four type arguments. The inner enumerator type is absent,
            // so binding rests on the IEnumerable<TInner> argument.
            return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 9, 187, 212, 54, 156, 13 }, new byte[] { 122, 212, 161, 68, 255, 104, 43, 164, 75, 23, 113, 179, 83, 93, 180, 231 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
        }
        public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this TOuter[] source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        {
            // Comparer variant of the IEnumerable Join; argument order matches the overload
            // without a comparer, with the comparer appended.
            return ValueEnumerableExtensions.Join<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 16, 68, 200, 85, 252, 74 }, new byte[] { 99, 43, 189, 39, 159, 47, 16, 74, 66, 170, 62, 8, 163, 178, 67, 75 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }
        /// <summary>
        /// JoinToString returns a finished string rather than a ValueEnumerable, so this call is
        /// terminal. The array is consumed by the forwarded call rather than producing a query.
        /// </summary>
        public static string JoinToString<TSource>(this TSource[] source, string separator)
        {
            // Unlike most methods here, the forwarded call names only TSource as a type argument.
            // It therefore binds to a ValueEnumerableExtensions overload with one type parameter,
            // which receives the FromArray value enumerable.
            return ValueEnumerableExtensions.JoinToString<TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 181, 187, 110, 9, 96, 182 }, new byte[] { 198, 212, 27, 123, 3, 211, 142, 22, 76, 11, 141, 161, 130, 100, 234, 149 }))), separator);
        }
        public static string JoinToString<TSource>(this TSource[] source, char separator)
        {
            // char separator overload; the separator is passed on as received.
            return ValueEnumerableExtensions.JoinToString<TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 118, 187, 216, 39, 145, 167 }, new byte[] { 5, 212, 173, 85, 242, 194, 233, 132, 218, 200, 164, 142, 239, 139, 136, 184 }))), separator);
        }
        /// <summary>
        /// The separator is a ReadOnlySpan&lt;char&gt;, a ref struct, so callers can pass a slice
        /// of existing characters. It is forwarded directly in the same call.
        /// </summary>
        public static string JoinToString<TSource>(this TSource[] source, global::System.ReadOnlySpan<char> separator)
        {
            return ValueEnumerableExtensions.JoinToString<TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 51, 45, 161, 102, 235, 167 }, new byte[] { 64, 66, 212, 20, 136, 194, 167, 121, 152, 93, 160, 117, 243, 136, 12, 88 }))), separator);
        }
        /// <summary>
        /// Last returns a TSource value directly. The array guard runs before the forwarded call,
        /// so a null array raises ArgumentNullException here, whatever the forwarded method does
        /// with an empty array.
        /// </summary>
        public static TSource Last<TSource>(this TSource[] source)
        {
            return ValueEnumerableExtensions.Last<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 125, 128, 181, 181, 252, 6 }, new byte[] { 14, 239, 192, 199, 159, 99, 60, 47, 31, 86, 152, 98, 49, 250, 85, 124 }))));
        }
        /// <summary>
        /// Predicate overload; the predicate is forwarded as received and is not null-checked in
        /// this method.
        /// </summary>
        public static TSource Last<TSource>(this TSource[] source, global::System.Func<TSource, bool> predicate)
        {
            return ValueEnumerableExtensions.Last<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 118, 121, 203, 230, 234, 222 }, new byte[] { 5, 22, 190, 148, 137, 187, 176, 192, 219, 55, 194, 243, 94, 6, 60, 54 }))), predicate);
        }
        /// <summary>
        /// LastOrDefault without an explicit fallback value, forwarding only the wrapped array.
        /// </summary>
        public static TSource LastOrDefault<TSource>(this TSource[] source)
        {
            return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 11, 217, 2, 63, 66, 204 }, new byte[] { 120, 182, 119, 77, 33, 169, 192, 245, 169, 134, 56, 189, 45, 135, 24, 86 }))));
        }
        /// <summary>
        /// Passes a caller-chosen defaultValue through alongside the wrapped array.
        /// </summary>
        public static TSource LastOrDefault<TSource>(this TSource[] source, TSource defaultValue)
        {
            return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 44, 161, 191, 149, 197, 234 }, new byte[] { 95, 206, 202, 231, 166, 143, 109, 154, 242, 102, 67, 28, 8, 11, 159, 209 }))), defaultValue);
        }
        /// <summary>
        /// Predicate overload without an explicit fallback value.
        /// </summary>
        public static TSource LastOrDefault<TSource>(this TSource[] source, global::System.Func<TSource, bool> predicate)
        {
            return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 217, 194, 251, 145, 26, 166 }, new byte[] { 170, 173, 142, 227, 121, 195, 217, 197, 155, 51, 70, 49, 42, 123, 103, 97 }))), predicate);
        }
        /// <summary>
        /// Both the predicate and defaultValue are forwarded, in that order, after the wrapped
        /// array.
        /// </summary>
        public static TSource LastOrDefault<TSource>(this TSource[] source, global::System.Func<TSource, bool> predicate, TSource defaultValue)
        {
            return ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 67, 91, 95, 28, 121, 1 }, new byte[] { 48, 52, 42, 110, 26, 100, 12, 74, 169, 206, 45, 123, 20, 135, 56, 166 }))), predicate, defaultValue);
        }
        /// <summary>
        /// LeftJoin has the same parameter shape as Join: a value enumerable inner side, two key
        /// selectors and a Func&lt;TOuter, TInner, TResult&gt; result selector. It returns a
        /// ValueEnumerable over LeftJoin with FromArray&lt;TOuter&gt; as the outer enumerator.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
        {
            // Only source is guarded; the remaining four arguments are forwarded positionally.
            return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 245, 223, 123, 239, 235, 210 }, new byte[] { 134, 176, 14, 157, 136, 183, 249, 89, 69, 138, 158, 157, 68, 247, 120, 19 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
        }
        /// <summary>
        /// Comparer variant, with the IEqualityComparer&lt;TKey&gt; appended after resultSelector.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] source, ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
            where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct
        {
            return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 47, 75, 103, 6, 238, 139 }, new byte[] { 92, 36, 18, 116, 141, 238, 82, 189, 157, 34, 254, 55, 88, 253, 253, 90 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }
        /// <summary>
        /// LeftJoin for an ordinary IEnumerable inner sequence, carried as
        /// FromEnumerable&lt;TInner&gt; in the return type.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector)
        {
            return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 215, 175, 245, 73, 132, 70 }, new byte[] { 164, 192, 128, 59, 231, 35, 144, 230, 150, 47, 102, 158, 192, 112, 85, 182 }))), inner, outerKeySelector, innerKeySelector, resultSelector);
        }
        /// <summary>
        /// Comparer variant of the IEnumerable LeftJoin; the forwarded call keeps the same four
        /// type arguments as the overload without a comparer.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this TOuter[] source, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
        {
            return ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromArray<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 110, 136, 172, 100, 42, 92 }, new byte[] { 29, 231, 217, 22, 73, 57, 123, 164, 240, 64, 70, 206, 234, 95, 11, 250 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        }
        /// <summary>
        /// LongCount returns a long rather than an int. The forwarded call names
        /// FromArray&lt;TSource&gt; explicitly.
        /// </summary>
        public static long LongCount<TSource>(this TSource[] source)
        {
            return ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 25, 182, 160, 91, 210, 188 }, new byte[] { 106, 217, 213, 41, 177, 217, 107, 79, 10, 68, 96, 159, 216, 152, 142, 6 }))));
        }
        /// <summary>
        /// Predicate overload of LongCount.
        /// </summary>
        public static long LongCount<TSource>(this TSource[] source, global::System.Func<TSource, bool> predicate)
        {
            // This forwarded call names only TSource, like JoinToString, so it binds to a
            // one-type-parameter LongCount overload. The overload without a predicate binds to a
            // two-type-parameter one.
            return ValueEnumerableExtensions.LongCount<TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 246, 2, 53, 84, 102, 200 }, new byte[] { 133, 109, 64, 38, 5, 173, 33, 253, 147, 18, 203, 187, 117, 212, 209, 254 }))), predicate);
        }
        /// <summary>
        /// Max with a selector returns TResult: each element is projected through selector, and the
        /// result type comes from that projection rather than from TSource.
        /// </summary>
        public static TResult Max<TSource, TResult>(this TSource[] source, global::System.Func<TSource, TResult> selector)
        {
            // The forwarded call names three type arguments: the array wrapper, TSource and
            // TResult.
            return ValueEnumerableExtensions.Max<ZLinq.Linq.FromArray<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 125, 99, 125, 186, 214, 14 }, new byte[] { 14, 12, 8, 200, 181, 107, 241, 127, 56, 111, 169, 24, 4, 32, 229, 5 }))), selector);
        }
        /// <summary>
        /// Max without a selector returns a TSource from the wrapped array, with the same null
        /// guard as every other method in the class.
        /// </summary>
        public static TSource Max<TSource>(this TSource[] source)
        {
            return ValueEnumerableExtensions.Max<ZLinq.Linq.FromArray<TSource>, TSource>(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(StringDecoder.Decode(new byte[] { 51, 28, 226, 113, 120, 68 }, new byte[] { 64, 115, 151, 3, 27, 33, 246, 4, 163, 54, 148, 106, 56, 82, 87, 91 }))));
        }
    }
}
