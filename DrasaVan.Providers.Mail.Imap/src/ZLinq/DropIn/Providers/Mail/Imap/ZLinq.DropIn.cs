/*
 * Gives plain IEnumerable<T> sequences a set of ZLinq operators. Each extension method first
 * rejects a null source or outer sequence with ArgumentNullException, then wraps it with
 * ValueEnumerable.AsValueEnumerable and hands it, with the remaining arguments unchanged, to the
 * matching ZLinq.ValueEnumerableExtensions method. IntersectBy, Join and LeftJoin return a
 * struct-based ValueEnumerable whose type records the pipeline, so callers can keep chaining ZLinq
 * operators; the other methods return a single element, count or string at once. The methods share
 * no state, and only the first sequence is checked here; second or inner sequences, selectors and
 * comparers reach ZLinq as given. Variants carry distinct names such as WithComparer or Matching,
 * while Last, LastOrDefault, LongCount, Max, Min and MaxBy keep the System.Linq names.
 */
namespace ZLinq.DropIn.Providers.Mail.Imap
{
    internal static partial class ArrayValueEnumerableExtensions
    {
        /// <summary>
        /// The null test uses ?? with a throw expression, so the StringDecoder.Decode call and its
        /// two byte arrays run only when source is null, and they run at call time, before any
        /// enumeration. The decoded string becomes the exception's ParamName, because the
        /// one-string ArgumentNullException constructor takes a parameter name. IntersectBy keeps
        /// the source elements whose selected key appears in second: sources with keys 1, 2 and 3
        /// against second 2, 3 give the elements with keys 2 and 3. TEnumerator2 must be a struct
        /// IValueEnumerator&lt;TKey&gt;, and through allows ref struct it may also be a ref struct.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TKey>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.IntersectBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 101, 242, 6, 182, 9, 223 }, new byte[] { 22, 157, 115, 196, 106, 186, 40, 77, 36, 39, 110, 25, 87, 137, 248, 246 }))), second, keySelector); }
        /// <summary>
        /// Follows the same path as IntersectBy, but comparer decides when a source key matches a
        /// key from second. It is forwarded without a null check here, so what happens with a null
        /// comparer is up to ZLinq.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectByWithComparer<TEnumerator2, TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::ZLinq.ValueEnumerable<TEnumerator2, TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TKey>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.IntersectBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 55, 8, 28, 166, 230, 234 }, new byte[] { 68, 103, 105, 212, 133, 143, 217, 83, 204, 125, 188, 221, 11, 30, 175, 217 }))), second, keySelector, comparer); }
        /// <summary>
        /// Takes second as an ordinary IEnumerable&lt;TKey&gt; instead of a ValueEnumerable. The
        /// FromEnumerable&lt;TKey&gt; in the return type shows that ZLinq wraps second the same way
        /// source is wrapped, so both sides of the pipeline are IEnumerable adapters. second is not
        /// null-checked here.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromEnumerable<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectByEnumerable<TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector) { return global::ZLinq.ValueEnumerableExtensions.IntersectBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 105, 209, 82, 30, 13, 38 }, new byte[] { 26, 190, 39, 108, 110, 67, 160, 5, 64, 230, 54, 203, 15, 87, 234, 226 }))), second, keySelector); }
        /// <summary>
        /// Pairs the IEnumerable&lt;TKey&gt; second of IntersectByEnumerable with an equality
        /// comparer for keys. The return type is identical to IntersectByEnumerable's, so the
        /// comparer changes which keys match but not the pipeline type that callers hold.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.IntersectBy<global::ZLinq.Linq.FromEnumerable<TSource>, global::ZLinq.Linq.FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectByEnumerableWithComparer<TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Collections.Generic.IEnumerable<TKey> second, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) { return global::ZLinq.ValueEnumerableExtensions.IntersectBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 9, 90, 173, 143, 101, 114 }, new byte[] { 122, 53, 216, 253, 6, 23, 143, 139, 194, 163, 162, 109, 142, 93, 112, 30 }))), second, keySelector, comparer); }
        /// <summary>
        /// Inner join of outer against a ValueEnumerable inner: each pair whose outerKeySelector
        /// and innerKeySelector results are equal goes to resultSelector, and those results form
        /// the TResult sequence. Only outer is wrapped and null-checked; because inner is already a
        /// value enumerable, its enumerator type TEnumerator2 appears directly in the Join type.
        /// For example, outer keys 1 and 2 against inner keys 2, 2 and 3 produce two results, both
        /// from the outer element with key 2.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> JoinWithSelector<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 163, 158, 241, 236, 213, 194 }, new byte[] { 208, 241, 132, 158, 182, 167, 144, 41, 172, 182, 35, 89, 210, 113, 40, 241 }))), inner, outerKeySelector, innerKeySelector, resultSelector); }
        /// <summary>
        /// Works like JoinWithSelector, with comparer supplying key equality between outer and
        /// inner keys. The five arguments after outer are forwarded in their declared order.
        /// Reordering them here could silently swap the key selectors when TOuter and TInner are
        /// the same type, because the code would still compile.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> JoinWithSelectorAndComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 130, 167, 44, 105, 184, 160 }, new byte[] { 241, 200, 89, 27, 219, 197, 65, 161, 22, 114, 242, 193, 203, 98, 85, 241 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
        /// <summary>
        /// Variant for two plain IEnumerable sequences. Both become FromEnumerable adapters: outer
        /// here, and inner inside ZLinq, as the Join&lt;FromEnumerable&lt;TOuter&gt;,
        /// FromEnumerable&lt;TInner&gt;, ...&gt; return type shows.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromEnumerable<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> JoinEnumerables<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector) { return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 130, 214, 227, 31, 184, 79 }, new byte[] { 241, 185, 150, 109, 219, 42, 189, 221, 241, 187, 83, 180, 179, 154, 61, 48 }))), inner, outerKeySelector, innerKeySelector, resultSelector); }
        /// <summary>
        /// Adds an IEqualityComparer&lt;TKey&gt; to JoinEnumerables without changing the result
        /// type. inner and comparer reach ZLinq without local checks.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.Join<global::ZLinq.Linq.FromEnumerable<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> JoinEnumerablesWithComparer<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) { return global::ZLinq.ValueEnumerableExtensions.Join(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 177, 232, 138, 235, 208, 65 }, new byte[] { 194, 135, 255, 153, 179, 36, 178, 221, 115, 73, 26, 32, 199, 47, 250, 108 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
        /// <summary>
        /// Unlike the query builders above, this reads the whole sequence at once. ZLinq's
        /// JoinToString renders each element as text and puts separator between neighbours, so
        /// elements 1, 2, 3 with ", " give "1, 2, 3".
        /// </summary>
        public static string JoinWithString<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, string separator) { return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 98, 130, 145, 144, 229, 251 }, new byte[] { 17, 237, 228, 226, 134, 158, 116, 161, 225, 214, 30, 131, 130, 53, 9, 198 }))), separator); }
        /// <summary>
        /// Char separator variant. The char goes straight to ZLinq's JoinToString overload for
        /// char, so the call site needs no one-character string.
        /// </summary>
        public static string JoinWithChar<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, char separator) { return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 254, 229, 139, 30, 188, 228 }, new byte[] { 141, 138, 254, 108, 223, 129, 179, 6, 5, 213, 0, 252, 31, 18, 239, 121 }))), separator); }
        /// <summary>
        /// Takes the separator as a ReadOnlySpan&lt;char&gt;, so a slice of a larger buffer can
        /// serve as the separator without first making a string. The span is handed to ZLinq within
        /// this same call.
        /// </summary>
        public static string JoinWithSpan<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.ReadOnlySpan<char> separator) { return global::ZLinq.ValueEnumerableExtensions.JoinToString(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 119, 171, 10, 174, 217, 130 }, new byte[] { 4, 196, 127, 220, 186, 231, 205, 163, 153, 176, 190, 209, 27, 131, 146, 235 }))), separator); }
        /// <summary>
        /// Returns the final element of source through ZLinq's Last. ZLinq decides how the end is
        /// reached and what happens on an empty sequence; this wrapper only adds the null check on
        /// source.
        /// </summary>
        public static TSource Last<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source) { return global::ZLinq.ValueEnumerableExtensions.Last(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 120, 60, 7, 111, 6, 68 }, new byte[] { 11, 83, 114, 29, 101, 33, 6, 160, 95, 209, 254, 23, 205, 86, 201, 123 })))); }
        /// <summary>
        /// Passes predicate so the result is the last element for which it returns true. With
        /// elements 4, 7, 9, 2 and predicate x &gt; 5, the result is 9.
        /// </summary>
        public static TSource LastMatching<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate) { return global::ZLinq.ValueEnumerableExtensions.Last(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 74, 163, 55, 32, 253, 237 }, new byte[] { 57, 204, 66, 82, 158, 136, 134, 18, 222, 232, 164, 233, 226, 36, 216, 3 }))), predicate); }
        /// <summary>
        /// LastOrDefault without a fallback argument, so the fallback is default(TSource). That is
        /// null for reference types, and a caller cannot tell it apart from a real last element
        /// that has the same value.
        /// </summary>
        public static TSource LastOrDefault<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source) { return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 178, 21, 39, 130, 76, 219 }, new byte[] { 193, 122, 82, 240, 47, 190, 199, 7, 37, 89, 123, 130, 3, 42, 9, 75 })))); }
        /// <summary>
        /// Uses defaultValue as the fallback in place of default(TSource). It is passed as a value
        /// rather than computed lazily, so any expression that produces it runs on every call, even
        /// when source is not empty.
        /// </summary>
        public static TSource LastOrDefaultWithValue<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, TSource defaultValue) { return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 123, 210, 254, 157, 5, 25 }, new byte[] { 8, 189, 139, 239, 102, 124, 99, 165, 20, 154, 198, 217, 204, 175, 161, 42 }))), defaultValue); }
        /// <summary>
        /// Combines predicate with the default(TSource) fallback. With elements 1, 3, 5 and
        /// predicate x % 2 == 0, nothing matches, so the result is default(int), which is 0.
        /// </summary>
        public static TSource LastOrDefaultMatching<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate) { return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 120, 68, 62, 143, 57, 64 }, new byte[] { 11, 43, 75, 253, 90, 37, 244, 252, 87, 239, 236, 164, 2, 138, 225, 168 }))), predicate); }
        /// <summary>
        /// Forwards predicate and then defaultValue, in that order. With elements 1, 3, 5,
        /// predicate x &gt; 10 and defaultValue -1, nothing matches and the result is -1.
        /// </summary>
        public static TSource LastOrDefaultMatchingWithDefault<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate, TSource defaultValue) { return global::ZLinq.ValueEnumerableExtensions.LastOrDefault(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 51, 94, 216, 2, 243, 114 }, new byte[] { 64, 49, 173, 112, 144, 23, 243, 140, 90, 75, 42, 35, 88, 173, 55, 179 }))), predicate, defaultValue); }
        /// <summary>
        /// Left outer join of outer with a ValueEnumerable inner through ZLinq's LeftJoin. The call
        /// has the same shape as JoinWithSelector, but outer elements with no matching inner key
        /// still reach resultSelector. resultSelector must therefore cope with a default TInner.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoinWithSelector<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 251, 102, 63, 0, 56, 15 }, new byte[] { 136, 9, 74, 114, 91, 106, 19, 247, 246, 81, 114, 208, 20, 104, 196, 24 }))), inner, outerKeySelector, innerKeySelector, resultSelector); }
        /// <summary>
        /// Adds comparer for key equality to LeftJoinWithSelector. The argument order after outer
        /// matches JoinWithSelectorAndComparer.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromEnumerable<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoinWithSelectorAndComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, global::ZLinq.IValueEnumerator<TInner>, allows ref struct { return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 189, 138, 242, 102, 246, 58 }, new byte[] { 206, 229, 135, 20, 149, 95, 30, 224, 222, 227, 8, 163, 201, 128, 193, 239 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
        /// <summary>
        /// Plain IEnumerable inner version. Both sides become FromEnumerable adapters as in
        /// JoinEnumerables, and only outer is checked for null here.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromEnumerable<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoinEnumerables<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector) { return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 215, 53, 188, 78, 187, 1 }, new byte[] { 164, 90, 201, 60, 216, 100, 50, 187, 207, 85, 193, 56, 147, 216, 135, 17 }))), inner, outerKeySelector, innerKeySelector, resultSelector); }
        /// <summary>
        /// Comparer variant of LeftJoinEnumerables. Only outer is null-checked; inner, the three
        /// selectors and comparer go to ZLinq as given.
        /// </summary>
        public static global::ZLinq.ValueEnumerable<global::ZLinq.Linq.LeftJoin<global::ZLinq.Linq.FromEnumerable<TOuter>, global::ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoinEnumerablesWithComparer<TOuter, TInner, TKey, TResult>(this global::System.Collections.Generic.IEnumerable<TOuter> outer, global::System.Collections.Generic.IEnumerable<TInner> inner, global::System.Func<TOuter, TKey> outerKeySelector, global::System.Func<TInner, TKey> innerKeySelector, global::System.Func<TOuter, TInner, TResult> resultSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer) { return global::ZLinq.ValueEnumerableExtensions.LeftJoin(global::ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 1, 40, 247, 55, 82, 180 }, new byte[] { 114, 71, 130, 69, 49, 209, 47, 2, 76, 219, 232, 7, 178, 180, 187, 48 }))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
        /// <summary>
        /// Counts elements as a long, so totals above int.MaxValue (2,147,483,647) can still be
        /// represented. An empty source gives 0.
        /// </summary>
        public static long LongCount<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source) { return global::ZLinq.ValueEnumerableExtensions.LongCount(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 250, 238, 250, 125, 248, 250 }, new byte[] { 137, 129, 143, 15, 155, 159, 14, 78, 192, 139, 15, 230, 33, 6, 61, 237 })))); }
        /// <summary>
        /// Counts only the elements for which predicate returns true. With 1, 2, 3, 4 and predicate
        /// x &gt; 2, the result is 2.
        /// </summary>
        public static long LongCountMatching<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate) { return global::ZLinq.ValueEnumerableExtensions.LongCount(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 103, 44, 84, 239, 1, 115 }, new byte[] { 20, 67, 33, 157, 98, 22, 116, 58, 25, 99, 80, 6, 162, 76, 213, 144 }))), predicate); }
        /// <summary>
        /// Forwards to ZLinq's Max with a selector rather than to MaxBy, so the result is the
        /// largest projected TResult, not the source element that produced it. With words "a",
        /// "abc", "ab" and selector s =&gt; s.Length, the result is 3.
        /// </summary>
        public static TResult MaxBySelector<TSource, TResult>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TResult> selector) { return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 205, 139, 249, 176, 115, 124 }, new byte[] { 190, 228, 140, 194, 16, 25, 234, 210, 48, 210, 165, 250, 65, 103, 158, 17 }))), selector); }
        /// <summary>
        /// Returns the largest element by ZLinq's default ordering for TSource; ZLinq handles an
        /// empty sequence.
        /// </summary>
        public static TSource Max<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source) { return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 75, 146, 4, 155, 73, 146 }, new byte[] { 56, 253, 113, 233, 42, 247, 159, 193, 24, 2, 7, 30, 73, 66, 184, 54 })))); }
        /// <summary>
        /// Same as Max, but comparer decides the ordering. A comparer that orders strings by length
        /// makes "abc" the maximum of "ab", "abc", "z".
        /// </summary>
        public static TSource MaxWithComparer<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer) { return global::ZLinq.ValueEnumerableExtensions.Max(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 76, 77, 241, 211, 30, 176 }, new byte[] { 63, 34, 132, 161, 125, 213, 169, 242, 229, 230, 215, 105, 87, 108, 199, 249 }))), comparer); }
        /// <summary>
        /// Returns the source element whose keySelector result is largest, whereas MaxBySelector
        /// returns the key itself. With words "a", "abc", "ab" and s =&gt; s.Length, the result is
        /// "abc".
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TKey> keySelector) { return global::ZLinq.ValueEnumerableExtensions.MaxBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 101, 177, 187, 232, 86, 146 }, new byte[] { 22, 222, 206, 154, 53, 247, 191, 170, 127, 178, 104, 75, 41, 11, 47, 146 }))), keySelector); }
        /// <summary>
        /// MaxBy where comparer orders the TKey keys, not the elements themselves.
        /// </summary>
        public static TSource MaxByWithComparer<TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Collections.Generic.IComparer<TKey> comparer) { return global::ZLinq.ValueEnumerableExtensions.MaxBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 106, 57, 64, 222, 187, 177 }, new byte[] { 25, 86, 53, 172, 216, 212, 224, 38, 99, 158, 96, 89, 96, 32, 154, 198 }))), keySelector, comparer); }
        /// <summary>
        /// Mirrors MaxBySelector for the minimum: source and selector go to ZLinq's Min overload
        /// that takes a selector, not to a MinBy.
        /// </summary>
        public static TResult MinBySelector<TSource, TResult>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TResult> selector) { return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 58, 161, 225, 19, 88, 154 }, new byte[] { 73, 206, 148, 97, 59, 255, 106, 192, 119, 187, 243, 92, 94, 155, 4, 12 }))), selector); }
        /// <summary>
        /// Returns the smallest element by ZLinq's default ordering for TSource; source is the only
        /// argument and the only one checked.
        /// </summary>
        public static TSource Min<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source) { return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 105, 35, 183, 15, 79, 213 }, new byte[] { 26, 76, 194, 125, 44, 176, 113, 19, 159, 37, 31, 237, 40, 93, 115, 249 })))); }
        /// <summary>
        /// Min where comparer chooses the ordering of the elements. Like every argument other than
        /// the first sequence in this class, comparer is forwarded without a check.
        /// </summary>
        public static TSource MinWithComparer<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Collections.Generic.IComparer<TSource> comparer) { return global::ZLinq.ValueEnumerableExtensions.Min(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode(new byte[] { 174, 141, 60, 243, 239, 98 }, new byte[] { 221, 226, 73, 129, 140, 7, 191, 160, 70, 94, 248, 6, 51, 150, 68, 232 }))), comparer); }
    }

}
