using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using ZLinq;
using ZLinq.Linq;
namespace ZLinq.DropIn.Providers.Mail.Imap;
internal static partial class ArrayValueEnumerableExtensions
{
    public static ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 176, 25, 218, 148, 146, 156 }, new byte[] { 195, 118, 175, 230, 241, 249, 20, 212, 120, 237, 222, 100, 141, 77, 227, 85 }))).ToLookup(keySelector, elementSelector, comparer);
    public static bool TryGetNonEnumeratedCount<TSource>(this IEnumerable<TSource> source, out int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 173, 125, 51, 157, 49, 100 }, new byte[] { 222, 18, 70, 239, 82, 1, 7, 89, 247, 2, 161, 12, 25, 86, 19, 116 }))).TryGetNonEnumeratedCount(out count);
}
internal static partial class ArrayValueEnumerableExtensions
{
    public static ValueEnumerable<Union<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 158, 66, 42, 32, 118, 91 }, new byte[] { 237, 45, 95, 82, 21, 62, 40, 182, 61, 200, 225, 248, 21, 9, 168, 61 }))).Union(second);
    public static ValueEnumerable<Union<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 76, 128, 41, 197, 68, 199 }, new byte[] { 63, 239, 92, 183, 39, 162, 30, 99, 6, 20, 39, 25, 42, 162, 135, 86 }))).Union(second, comparer);
    public static ValueEnumerable<Union<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 193, 210, 240, 66, 227, 218 }, new byte[] { 178, 189, 133, 48, 128, 191, 67, 150, 253, 204, 5, 27, 199, 181, 233, 124 }))).Union(second);
    public static ValueEnumerable<Union<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 221, 100, 232, 14, 208, 245 }, new byte[] { 174, 11, 157, 124, 179, 144, 238, 190, 164, 93, 48, 20, 23, 123, 65, 212 }))).Union(second, comparer);
    public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 101, 70, 12, 239, 164, 240 }, new byte[] { 22, 41, 121, 157, 199, 149, 184, 213, 78, 248, 203, 244, 6, 43, 130, 225 }))).UnionBy(second, keySelector);
    public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 39, 153, 18, 86, 133, 10 }, new byte[] { 84, 246, 103, 36, 230, 111, 34, 253, 89, 52, 141, 161, 14, 193, 187, 106 }))).UnionBy(second, keySelector, comparer);
    public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 44, 177, 178, 221, 151, 168 }, new byte[] { 95, 222, 199, 175, 244, 205, 114, 44, 142, 90, 99, 94, 36, 8, 200, 123 }))).UnionBy(second, keySelector);
    public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 182, 184, 252, 217, 56, 25 }, new byte[] { 197, 215, 137, 171, 91, 124, 48, 205, 53, 96, 55, 170, 41, 144, 73, 12 }))).UnionBy(second, keySelector, comparer);
    public static ValueEnumerable<Where<FromEnumerable<TSource>, TSource>, TSource> Where<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 48, 143, 140, 148, 128, 210 }, new byte[] { 67, 224, 249, 230, 227, 183, 210, 227, 123, 64, 12, 42, 44, 54, 60, 232 }))).Where(predicate);
    public static ValueEnumerable<Where2<FromEnumerable<TSource>, TSource>, TSource> Where<TSource>(this IEnumerable<TSource> source, Func<TSource, int, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 161, 28, 147, 44, 45, 3 }, new byte[] { 210, 115, 230, 94, 78, 102, 14, 180, 59, 174, 13, 170, 169, 249, 80, 143 }))).Where(predicate);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 136, 44, 7, 49, 193, 76 }, new byte[] { 251, 67, 114, 67, 162, 41, 155, 240, 191, 97, 240, 159, 22, 28, 80, 253 }))).Zip(second);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
where TEnumerator3 : struct, IValueEnumerator<TThird>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 206, 68, 153, 235, 95, 48 }, new byte[] { 189, 43, 236, 153, 60, 85, 35, 212, 228, 154, 3, 105, 110, 172, 209, 90 }))).Zip(second, third);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TSecond>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
 => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 141, 208, 58, 230, 22, 117 }, new byte[] { 254, 191, 79, 148, 117, 16, 104, 139, 147, 27, 97, 220, 252, 103, 85, 64 }))).Zip(second, resultSelector);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TFirst, TSecond>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second) => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 32, 97, 89, 133, 4, 167 }, new byte[] { 83, 14, 44, 247, 103, 194, 164, 114, 77, 207, 71, 33, 140, 84, 113, 1 }))).Zip(second);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TFirst, TSecond, TThird>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third) => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 23, 4, 229, 156, 234, 203 }, new byte[] { 100, 107, 144, 238, 137, 174, 143, 55, 242, 152, 88, 3, 230, 36, 143, 58 }))).Zip(second, third);
    public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) => ValueEnumerable.AsValueEnumerable(first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 119, 22, 251, 117, 96, 184 }, new byte[] { 4, 121, 142, 7, 3, 221, 117, 141, 64, 119, 227, 74, 69, 150, 127, 145 }))).Zip(second, resultSelector);
    public static ValueEnumerable<Cast<FromEnumerable<object>, object, TResult>, TResult> Cast<TResult>(this IEnumerable source) => ValueEnumerable.AsValueEnumerable(Enumerable.Cast<object>(source)).Cast<TResult>();
    public static ValueEnumerable<OfType<FromEnumerable<object>, object, TResult>, TResult> OfType<TResult>(this IEnumerable source) => ValueEnumerable.AsValueEnumerable(Enumerable.Cast<object>(source)).OfType<TResult>();
    public static TSource Aggregate<TSource>(this List<TSource> source, Func<TSource, TSource, TSource> func) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 252, 46, 162, 218, 206, 96 }, new byte[] { 143, 65, 215, 168, 173, 5, 50, 246, 106, 138, 37, 233, 104, 17, 103, 245 }))).Aggregate(func);
    public static TAccumulate Aggregate<TSource, TAccumulate>(this List<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 104, 210, 112, 222, 147, 186 }, new byte[] { 27, 189, 5, 172, 240, 223, 89, 29, 104, 32, 34, 34, 46, 58, 121, 123 }))).Aggregate(seed, func);
    public static TResult Aggregate<TSource, TAccumulate, TResult>(this List<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 119, 215, 217, 247, 237, 218 }, new byte[] { 4, 184, 172, 133, 142, 191, 154, 122, 5, 138, 4, 246, 1, 99, 66, 237 }))).Aggregate(seed, func, resultSelector);
    public static ValueEnumerable<AggregateBy<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this List<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 53, 233, 118, 110, 234, 30 }, new byte[] { 70, 134, 3, 28, 137, 123, 200, 70, 238, 127, 158, 190, 154, 144, 20, 199 }))).AggregateBy(keySelector, seed, func);
    public static ValueEnumerable<AggregateBy<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this List<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 131, 32, 71, 209, 162, 107 }, new byte[] { 240, 79, 50, 163, 193, 14, 224, 161, 17, 157, 193, 170, 214, 71, 109, 229 }))).AggregateBy(keySelector, seed, func, keyComparer);
    public static ValueEnumerable<AggregateBy2<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 68, 221, 176, 113, 234, 122 }, new byte[] { 55, 178, 197, 3, 137, 31, 175, 132, 97, 21, 136, 66, 140, 224, 254, 72 }))).AggregateBy(keySelector, seedSelector, func);
    public static ValueEnumerable<AggregateBy2<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 204, 87, 174, 165, 56, 105 }, new byte[] { 191, 56, 219, 215, 91, 12, 150, 50, 10, 199, 234, 169, 107, 252, 39, 198 }))).AggregateBy(keySelector, seedSelector, func, keyComparer);
    public static bool All<TSource>(this List<TSource> source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 59, 174, 76, 150, 195, 44 }, new byte[] { 72, 193, 57, 228, 160, 73, 65, 220, 228, 249, 55, 187, 198, 34, 11, 59 }))).All(predicate);
    public static bool Any<TSource>(this List<TSource> source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 170, 224, 157, 157, 24, 164 }, new byte[] { 217, 143, 232, 239, 123, 193, 114, 29, 140, 145, 128, 77, 69, 208, 135, 8 }))).Any();
    public static bool Any<TSource>(this List<TSource> source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 55, 155, 228, 38, 234, 24 }, new byte[] { 68, 244, 145, 84, 137, 125, 117, 57, 39, 250, 113, 46, 238, 129, 49, 238 }))).Any(predicate);
}
