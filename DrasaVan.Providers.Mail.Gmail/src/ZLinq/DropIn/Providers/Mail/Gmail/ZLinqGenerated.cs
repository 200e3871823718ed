using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using ZLinq;
using ZLinq.Linq;

#pragma warning disable CS1591
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS8714
#pragma warning disable CS8073


    namespace ZLinq.DropIn.Providers.Mail.Gmail
    {
static partial class ArrayValueEnumerableExtensions
{
    public static ValueEnumerable<UnionBy<FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionByEnumerator<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSource>
#else
        , IValueEnumerator<TSource>, allows ref struct
#endif
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 77, 192, 221, 188, 186, 229 }, new byte[] { 62, 175, 168, 206, 217, 128, 130, 194, 232, 50, 25, 67, 27, 50, 236, 109 }))).AsValueEnumerable().UnionBy(second, keySelector);
    }
    
    public static ValueEnumerable<UnionBy<FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionByEnumeratorComparer<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSource>
#else
        , IValueEnumerator<TSource>, allows ref struct
#endif
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 35, 207, 84, 221, 214, 71 }, new byte[] { 80, 160, 33, 175, 181, 34, 153, 26, 58, 207, 11, 171, 133, 36, 43, 118 }))).AsValueEnumerable().UnionBy(second, keySelector, comparer);
    }
    
    public static ValueEnumerable<UnionBy<FromList<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionByEnumerable<TSource, TKey>(this List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 121, 253, 160, 147, 240, 233 }, new byte[] { 10, 146, 213, 225, 147, 140, 148, 111, 169, 38, 134, 164, 139, 46, 141, 206 }))).AsValueEnumerable().UnionBy(second, keySelector);
    }
    
    public static ValueEnumerable<UnionBy<FromList<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionByEnumerableComparer<TSource, TKey>(this List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 95, 85, 181, 237, 253, 143 }, new byte[] { 44, 58, 192, 159, 158, 234, 161, 215, 104, 135, 82, 23, 169, 50, 5, 6 }))).AsValueEnumerable().UnionBy(second, keySelector, comparer);
    }
    
    public static ValueEnumerable<ListWhere<TSource>, TSource> WhereList<TSource>(this List<TSource> source, Func<TSource, bool> predicate)
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 232, 60, 120, 226, 85, 61 }, new byte[] { 155, 83, 13, 144, 54, 88, 104, 139, 27, 40, 80, 29, 14, 106, 113, 178 }))).AsValueEnumerable().Where(predicate);
    }
    
    public static ValueEnumerable<Where2<FromList<TSource>, TSource>, TSource> WhereIndexedList<TSource>(this List<TSource> source, Func<TSource, int, bool> predicate)
    {
        return (source ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 121, 243, 56, 52, 125, 121 }, new byte[] { 10, 156, 77, 70, 30, 28, 196, 216, 14, 51, 127, 220, 113, 72, 148, 215 }))).AsValueEnumerable().Where(predicate);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> ZipEnumerator<TEnumerator2, TFirst, TSecond>(this List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSecond>
#else
        , IValueEnumerator<TSecond>, allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 201, 103, 42, 148, 165, 228 }, new byte[] { 186, 8, 95, 230, 198, 129, 239, 238, 234, 29, 109, 166, 133, 49, 222, 193 }))).AsValueEnumerable().Zip(second);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ZipEnumeratorThree<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSecond>
#else
        , IValueEnumerator<TSecond>, allows ref struct
#endif
        where TEnumerator3 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TThird>
#else
        , IValueEnumerator<TThird>, allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 54, 130, 45, 229, 242, 173 }, new byte[] { 69, 237, 88, 151, 145, 200, 232, 179, 22, 2, 197, 153, 129, 201, 255, 225 }))).AsValueEnumerable().Zip(second, third);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> ZipEnumeratorSelect<TEnumerator2, TFirst, TSecond, TResult>(this List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSecond>
#else
        , IValueEnumerator<TSecond>, allows ref struct
#endif
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 115, 66, 96, 3, 163, 42 }, new byte[] { 0, 45, 21, 113, 192, 79, 61, 185, 129, 113, 130, 107, 59, 37, 175, 10 }))).AsValueEnumerable().Zip(second, resultSelector);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> ZipEnumerable<TFirst, TSecond>(this List<TFirst> first, IEnumerable<TSecond> second)
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 176, 61, 214, 200, 79, 198 }, new byte[] { 195, 82, 163, 186, 44, 163, 221, 199, 245, 210, 98, 16, 156, 136, 175, 72 }))).AsValueEnumerable().Zip(second);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ZipEnumerableThree<TFirst, TSecond, TThird>(this List<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third)
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 28, 151, 191, 223, 204, 154 }, new byte[] { 111, 248, 202, 173, 175, 255, 151, 217, 156, 185, 104, 135, 235, 247, 161, 114 }))).AsValueEnumerable().Zip(second, third);
    }
    
    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> ZipEnumerableSelect<TFirst, TSecond, TResult>(this List<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
    {
        return (first ?? throw new ArgumentNullException(StringDecoder.Decode(new byte[] { 187, 227, 68, 234, 139, 109 }, new byte[] { 200, 140, 49, 152, 232, 8, 206, 220, 164, 96, 12, 47, 101, 2, 32, 253 }))).AsValueEnumerable().Zip(second, resultSelector);
    }
}
}

namespace ZLinq.DropIn.Providers.Mail.Gmail
{
static partial class ArrayValueEnumerableExtensions
{
    public static TSource AggregateMemory<TSource>(this Memory<TSource> source, Func<TSource, TSource, TSource> func)
    {
        return source.AsValueEnumerable().Aggregate(func);
    }
    
    public static TAccumulate AggregateSeedMemory<TSource, TAccumulate>(this Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return source.AsValueEnumerable().Aggregate(seed, func);
    }
    
    public static TResult AggregateSeedResultMemory<TSource, TAccumulate, TResult>(this Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
    {
        return source.AsValueEnumerable().Aggregate(seed, func, resultSelector);
    }
    
    public static ValueEnumerable<AggregateBy<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByMemory<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return source.AsValueEnumerable().AggregateBy(keySelector, seed, func);
    }
    
    public static ValueEnumerable<AggregateBy<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByMemoryComparer<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer)
    {
        return source.AsValueEnumerable().AggregateBy(keySelector, seed, func, keyComparer);
    }
    
    public static ValueEnumerable<AggregateBy2<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByMemorySeedSelector<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return source.AsValueEnumerable().AggregateBy(keySelector, seedSelector, func);
    }
    
    public static ValueEnumerable<AggregateBy2<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateByMemorySeedSelectorComparer<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer)
    {
        return source.AsValueEnumerable().AggregateBy(keySelector, seedSelector, func, keyComparer);
    }
    
    public static bool AllMemory<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
    {
        return source.AsValueEnumerable().All(predicate);
    }
    
    public static bool AnyMemory<TSource>(this Memory<TSource> source)
    {
        return source.AsValueEnumerable().Any();
    }
    
    public static bool AnyMemoryPredicate<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
    {
        return source.AsValueEnumerable().Any(predicate);
    }
    
    public static ValueEnumerable<Append<FromMemory<TSource>, TSource>, TSource> AppendMemory<TSource>(this Memory<TSource> source, TSource element)
    {
        return source.AsValueEnumerable().Append(element);
    }
    
    public static float AverageFloatMemory(this Memory<float> source)
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static float? AverageNullableFloatMemory(this Memory<float?> source)
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static float AverageSelectFloatMemory<TSource>(this Memory<TSource> source, Func<TSource, float> selector)
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static float? AverageSelectNullableFloatMemory<TSource>(this Memory<TSource> source, Func<TSource, float?> selector)
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static decimal AverageDecimalMemory(this Memory<decimal> source)
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static decimal? AverageNullableDecimalMemory(this Memory<decimal?> source)
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static decimal AverageSelectDecimalMemory<TSource>(this Memory<TSource> source, Func<TSource, decimal> selector)
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static decimal? AverageSelectNullableDecimalMemory<TSource>(this Memory<TSource> source, Func<TSource, decimal?> selector)
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static double AverageNumberMemory<TSource>(this Memory<TSource> source) where TSource : struct, System.Numerics.INumber<TSource>
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static double? AverageNullableNumberMemory<TSource>(this Memory<TSource?> source) where TSource : struct, System.Numerics.INumber<TSource>
    {
        return source.AsValueEnumerable().Average();
    }
    
    public static double AverageSelectNumberMemory<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector) where TResult : struct, System.Numerics.INumber<TResult>
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static double? AverageSelectNullableNumberMemory<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult?> selector) where TResult : struct, System.Numerics.INumber<TResult>
    {
        return source.AsValueEnumerable().Average(selector);
    }
    
    public static ValueEnumerable<Chunk<FromMemory<TSource>, TSource>, TSource[]> ChunkMemory<TSource>(this Memory<TSource> source, int size)
    {
        return source.AsValueEnumerable().Chunk(size);
    }
    
    public static ValueEnumerable<Concat<FromMemory<TSource>, TEnumerator2, TSource>, TSource> ConcatEnumeratorMemory<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct
#if NETSTANDARD2_1
        , IValueEnumerator<TSource>
#else
        , IValueEnumerator<TSource>, allows ref struct
#endif
    {
        return source.AsValueEnumerable().Concat(second);
    }
    
    public static ValueEnumerable<Concat<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> ConcatEnumerableMemory<TSource>(this Memory<TSource> source, IEnumerable<TSource> second)
    {
        return source.AsValueEnumerable().Concat(second);
    }
    
    public static bool ContainsMemory<TSource>(this Memory<TSource> source, TSource value)
    {
        return source.AsValueEnumerable().Contains(value);
    }
    
    public static bool ContainsMemoryComparer<TSource>(this Memory<TSource> source, TSource value, IEqualityComparer<TSource> comparer)
    {
        return source.AsValueEnumerable().Contains(value, comparer);
    }
    
    public static int CopyToSpanMemory<TSource>(this Memory<TSource> source, Span<TSource> destination)
    {
        return source.AsValueEnumerable().CopyTo(destination);
    }
    
    public static void CopyToListMemory<TSource>(this Memory<TSource> source, List<TSource> list)
    {
        source.AsValueEnumerable().CopyTo(list);
    }
}
}

#pragma warning restore CS8073
#pragma warning restore CS8714
#pragma warning restore CS0219
#pragma warning restore CS0162
#pragma warning restore CS1591
