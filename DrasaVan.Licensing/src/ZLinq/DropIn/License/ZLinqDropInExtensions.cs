using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZLinq;
using ZLinq.Linq;

namespace ZLinq.DropIn.License;

internal static class ZLinqDropInExtensions
{
    public static int CopyTo<TSource>(this IEnumerable<TSource> source, Span<TSource> destination)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 40, 74, 208, 209, 128, 231 }, new byte[] { 91, 37, 165, 163, 227, 130, 67, 82, 18, 84, 11, 94, 207, 22, 99, 188 }))).AsValueEnumerable().CopyTo(destination);
    }

    public static void CopyTo<TSource>(this IEnumerable<TSource> source, List<TSource> destination)
    {
        (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 66, 108, 71, 34, 168, 111 }, new byte[] { 49, 3, 50, 80, 203, 10, 112, 55, 226, 240, 34, 216, 76, 193, 40, 253 }))).AsValueEnumerable().CopyTo(destination);
    }

    public static int Count<TSource>(this IEnumerable<TSource> source)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 16, 155, 226, 153, 142, 177 }, new byte[] { 99, 244, 151, 235, 237, 212, 41, 99, 154, 74, 250, 114, 177, 191, 115, 82 }))).AsValueEnumerable().Count();
    }

    public static int Count<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 215, 72, 230, 155, 105, 44 }, new byte[] { 164, 39, 147, 233, 10, 73, 205, 174, 83, 184, 101, 27, 79, 96, 44, 172 }))).AsValueEnumerable().Count(predicate);
    }

    public static ValueEnumerable<CountBy<FromEnumerable<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 233, 159, 46, 248, 230, 93 }, new byte[] { 154, 240, 91, 138, 133, 56, 229, 200, 64, 31, 237, 91, 252, 136, 182, 21 }))).AsValueEnumerable().CountBy(keySelector);
    }

    public static ValueEnumerable<CountBy<FromEnumerable<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 179, 74, 121, 163, 32, 54 }, new byte[] { 192, 37, 12, 209, 67, 83, 189, 210, 28, 219, 81, 203, 253, 241, 38, 4 }))).AsValueEnumerable().CountBy(keySelector, comparer);
    }

    public static ValueEnumerable<DefaultIfEmpty<FromEnumerable<TSource>, TSource?>, TSource?> DefaultIfEmpty<TSource>(this IEnumerable<TSource> source)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 149, 237, 208, 54, 170, 90 }, new byte[] { 230, 130, 165, 68, 201, 63, 236, 101, 169, 247, 11, 7, 1, 33, 200, 167 }))).AsValueEnumerable().DefaultIfEmpty();
    }

    public static ValueEnumerable<DefaultIfEmpty<FromEnumerable<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this IEnumerable<TSource> source, TSource defaultValue)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 47, 113, 102, 92, 132, 227 }, new byte[] { 92, 30, 19, 46, 231, 134, 59, 162, 75, 11, 75, 218, 96, 218, 216, 150 }))).AsValueEnumerable().DefaultIfEmpty(defaultValue);
    }

    public static ValueEnumerable<Distinct<FromEnumerable<TSource>, TSource>, TSource> Distinct<TSource>(this IEnumerable<TSource> source)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 45, 139, 99, 90, 100, 176 }, new byte[] { 94, 228, 22, 40, 7, 213, 86, 29, 86, 240, 210, 80, 202, 154, 251, 152 }))).AsValueEnumerable().Distinct();
    }

    public static ValueEnumerable<Distinct<FromEnumerable<TSource>, TSource>, TSource> Distinct<TSource>(this IEnumerable<TSource> source, IEqualityComparer<TSource> comparer)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 182, 60, 87, 153, 188, 252 }, new byte[] { 197, 83, 34, 235, 223, 153, 213, 204, 246, 154, 20, 182, 231, 14, 210, 118 }))).AsValueEnumerable().Distinct(comparer);
    }

    public static ValueEnumerable<DistinctBy<FromEnumerable<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 68, 90, 4, 163, 248, 187 }, new byte[] { 55, 53, 113, 209, 155, 222, 164, 226, 187, 241, 41, 221, 147, 116, 9, 207 }))).AsValueEnumerable().DistinctBy(keySelector);
    }

    public static ValueEnumerable<DistinctBy<FromEnumerable<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 167, 71, 198, 231, 238, 198 }, new byte[] { 212, 40, 179, 149, 141, 163, 171, 24, 206, 58, 208, 86, 188, 136, 3, 70 }))).AsValueEnumerable().DistinctBy(keySelector, comparer);
    }

    public static TSource ElementAt<TSource>(this IEnumerable<TSource> source, int index)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 208, 162, 29, 119, 197, 52 }, new byte[] { 163, 205, 104, 5, 166, 81, 203, 95, 36, 240, 252, 215, 180, 13, 231, 156 }))).AsValueEnumerable().ElementAt(index);
    }

    public static TSource ElementAt<TSource>(this IEnumerable<TSource> source, Index index)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 50, 141, 144, 158, 204, 212 }, new byte[] { 65, 226, 229, 236, 175, 177, 7, 13, 162, 41, 64, 26, 218, 174, 94, 198 }))).AsValueEnumerable().ElementAt(index);
    }

    public static TSource? ElementAtOrDefault<TSource>(this IEnumerable<TSource> source, int index)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 74, 93, 64, 61, 231, 253 }, new byte[] { 57, 50, 53, 79, 132, 152, 240, 235, 163, 250, 19, 179, 241, 101, 29, 45 }))).AsValueEnumerable().ElementAtOrDefault(index);
    }

    public static TSource? ElementAtOrDefault<TSource>(this IEnumerable<TSource> source, Index index)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 32, 254, 255, 255, 219, 144 }, new byte[] { 83, 145, 138, 141, 184, 245, 178, 112, 193, 229, 227, 182, 173, 135, 165, 41 }))).AsValueEnumerable().ElementAtOrDefault(index);
    }

    public static ValueEnumerable<Except<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this IEnumerable<TSource> first, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
        , allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 235, 222, 188, 197, 184, 210 }, new byte[] { 152, 177, 201, 183, 219, 183, 35, 51, 241, 83, 31, 135, 211, 71, 170, 168 }))).AsValueEnumerable().Except(second);
    }

    public static ValueEnumerable<Except<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this IEnumerable<TSource> first, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
        , allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 250, 101, 168, 235, 153, 220 }, new byte[] { 137, 10, 221, 153, 250, 185, 114, 49, 38, 88, 130, 247, 170, 28, 84, 76 }))).AsValueEnumerable().Except(second, comparer);
    }

    public static ValueEnumerable<Except<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 126, 204, 200, 178, 45, 58 }, new byte[] { 13, 163, 189, 192, 78, 95, 236, 134, 72, 238, 123, 223, 143, 207, 123, 77 }))).AsValueEnumerable().Except(second);
    }

    public static ValueEnumerable<Except<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 215, 173, 180, 135, 177, 130 }, new byte[] { 164, 194, 193, 245, 210, 231, 88, 209, 154, 98, 28, 199, 174, 121, 210, 212 }))).AsValueEnumerable().Except(second, comparer);
    }

    public static ValueEnumerable<ExceptBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> first, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>
#if NET9_0_OR_GREATER
        , allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 161, 194, 84, 19, 216, 239 }, new byte[] { 210, 173, 33, 97, 187, 138, 154, 138, 187, 197, 89, 153, 40, 222, 14, 210 }))).AsValueEnumerable().ExceptBy(second, keySelector);
    }

    public static ValueEnumerable<ExceptBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> first, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>
#if NET9_0_OR_GREATER
        , allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 203, 72, 87, 37, 196, 145 }, new byte[] { 184, 39, 34, 87, 167, 244, 178, 45, 146, 0, 60, 249, 142, 189, 21, 154 }))).AsValueEnumerable().ExceptBy(second, keySelector, comparer);
    }

    public static ValueEnumerable<ExceptBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this IEnumerable<TSource> first, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 38, 46, 252, 73, 113, 240 }, new byte[] { 85, 65, 137, 59, 18, 149, 113, 51, 222, 106, 31, 63, 241, 152, 227, 86 }))).AsValueEnumerable().ExceptBy(second, keySelector);
    }

    public static ValueEnumerable<ExceptBy<FromEnumerable<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBy<TSource, TKey>(this IEnumerable<TSource> first, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
    {
        return (first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 226, 106, 107, 188, 2, 82 }, new byte[] { 145, 5, 30, 206, 97, 55, 146, 75, 204, 245, 50, 212, 70, 37, 77, 154 }))).AsValueEnumerable().ExceptBy(second, keySelector, comparer);
    }

    public static TSource First<TSource>(this IEnumerable<TSource> source)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 169, 26, 191, 53, 21, 154 }, new byte[] { 218, 117, 202, 71, 118, 255, 80, 133, 118, 104, 221, 248, 23, 49, 26, 45 }))).AsValueEnumerable().First();
    }

    public static TSource First<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 51, 120, 75, 157, 25, 251 }, new byte[] { 64, 23, 62, 239, 122, 158, 70, 231, 67, 58, 110, 162, 111, 163, 168, 50 }))).AsValueEnumerable().First(predicate);
    }

    public static TSource? FirstOrDefault<TSource>(this IEnumerable<TSource> source)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 208, 74, 89, 236, 182, 218 }, new byte[] { 163, 37, 44, 158, 213, 191, 254, 86, 1, 30, 102, 153, 234, 208, 51, 34 }))).AsValueEnumerable().FirstOrDefault();
    }

    public static TSource? FirstOrDefault<TSource>(this IEnumerable<TSource> source, TSource? defaultValue)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 149, 200, 75, 181, 166, 187 }, new byte[] { 230, 167, 62, 199, 197, 222, 18, 33, 176, 76, 246, 93, 146, 56, 149, 243 }))).AsValueEnumerable().FirstOrDefault(defaultValue);
    }

    public static TSource? FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 1, 125, 59, 196, 45, 236 }, new byte[] { 114, 18, 78, 182, 78, 137, 146, 246, 66, 129, 32, 172, 133, 188, 127, 87 }))).AsValueEnumerable().FirstOrDefault(predicate);
    }

    public static TSource? FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, TSource? defaultValue)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 12, 59, 16, 190, 40, 10 }, new byte[] { 127, 84, 101, 204, 75, 111, 78, 155, 123, 108, 92, 101, 14, 188, 20, 180 }))).AsValueEnumerable().FirstOrDefault(predicate, defaultValue);
    }

    public static ValueEnumerable<GroupBy<FromEnumerable<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 239, 77, 115, 248, 115, 2 }, new byte[] { 156, 34, 6, 138, 16, 103, 90, 91, 210, 32, 226, 9, 174, 61, 92, 57 }))).AsValueEnumerable().GroupBy(keySelector);
    }

    public static ValueEnumerable<GroupBy<FromEnumerable<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 88, 149, 10, 95, 53, 94 }, new byte[] { 43, 250, 127, 45, 86, 59, 27, 16, 246, 21, 160, 8, 253, 174, 73, 78 }))).AsValueEnumerable().GroupBy(keySelector, comparer);
    }

    public static ValueEnumerable<GroupBy2<FromEnumerable<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 84, 231, 219, 82, 136, 209 }, new byte[] { 39, 136, 174, 32, 235, 180, 152, 224, 54, 24, 104, 232, 111, 63, 58, 52 }))).AsValueEnumerable().GroupBy(keySelector, elementSelector);
    }

    public static ValueEnumerable<GroupBy2<FromEnumerable<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 226, 217, 186, 91, 247, 2 }, new byte[] { 145, 182, 207, 41, 148, 103, 192, 150, 250, 164, 87, 141, 39, 3, 127, 129 }))).AsValueEnumerable().GroupBy(keySelector, elementSelector, comparer);
    }

    public static ValueEnumerable<GroupBy3<FromEnumerable<TSource>, TSource, TKey, TResult>, TResult> GroupBy<TSource, TKey, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, IEnumerable<TSource>, TResult> resultSelector)
    {
        return (source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 67, 211, 249, 35, 185, 184 }, new byte[] { 48, 188, 140, 81, 218, 221, 184, 25, 1, 67, 80, 26, 89, 225, 106, 250 }))).AsValueEnumerable().GroupBy(keySelector, resultSelector);
    }
}
