/*
 * Adds LINQ-style query operators to ReadOnlyMemory<T>, which does not implement IEnumerable<T>
 * and so gets no System.Linq operators of its own. Every method takes the same path: it wraps the
 * memory with AsValueEnumerable into a FromMemory enumerator and passes that, with its other
 * arguments, to the matching ZLinq.ValueEnumerableExtensions operator. Methods that return a
 * ValueEnumerable only build a composed struct pipeline and read nothing until it is enumerated.
 * Methods that return a scalar, such as Count, First or Average, walk the memory during the call.
 * No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Imap;

internal static partial class ArrayValueEnumerableExtensions
{
    /// <summary>
    /// The result type records the whole pipeline: FromMemory wraps the source and Append wraps
    /// that. Callers can chain further ZLinq operators on it without boxing. For example, memory
    /// [1, 2] with element 3 enumerates as 1, 2, 3. The source memory itself is not changed.
    /// </summary>
    public static ValueEnumerable<Append<FromMemory<TSource>, TSource>, TSource> AppendItem<TSource>(this ReadOnlyMemory<TSource> source, TSource element)
        => ZLinq.ValueEnumerableExtensions.Append(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), element);
    /// <summary>
    /// The float overloads return float, not double, so the average keeps the element type's
    /// precision. The average is computed when this method is called.
    /// </summary>
    public static float AverageSingle(this ReadOnlyMemory<float> source)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<float>)source).AsValueEnumerable());
    /// <summary>
    /// Because the element type is float?, the wrapped nullable Average decides how null items and
    /// an all-null source are handled. The result can therefore itself be null.
    /// </summary>
    public static float? AverageNullableSingle(this ReadOnlyMemory<float?> source)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<float?>)source).AsValueEnumerable());
    /// <summary>
    /// The selector runs once per item during this call, and its float results are averaged. It
    /// does not produce a stored projected sequence.
    /// </summary>
    public static float AverageSingleBy<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, float> selector)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    public static float? AverageNullableSingleBy<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, float?> selector)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    /// <summary>
    /// Decimal overloads keep decimal precision end to end. This matters for money-like values that
    /// double would round.
    /// </summary>
    public static decimal AverageDecimal(this ReadOnlyMemory<decimal> source)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<decimal>)source).AsValueEnumerable());
    public static decimal? AverageNullableDecimal(this ReadOnlyMemory<decimal?> source)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<decimal?>)source).AsValueEnumerable());
    public static decimal AverageDecimalBy<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, decimal> selector)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    public static decimal? AverageNullableDecimalBy<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, decimal?> selector)
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    /// <summary>
    /// This overload is generic over any numeric struct through System.Numerics.INumber, and it
    /// always reports a double. For example, ints [1, 2] give 1.5 rather than a truncated integer.
    /// </summary>
    public static double AverageNumber<TSource>(this ReadOnlyMemory<TSource> source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    /// <summary>
    /// Here TSource? with the struct constraint is Nullable&lt;TSource&gt;, so the memory holds
    /// nullable numbers and the double result may be null.
    /// </summary>
    public static double? AverageNullableNumber<TSource>(this ReadOnlyMemory<TSource?> source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource?>)source).AsValueEnumerable());
    /// <summary>
    /// TResult is the projected numeric type, not the element type. This lets items of any type be
    /// averaged by one numeric field, returned as a double.
    /// </summary>
    public static double AverageNumberBy<TSource, TResult>(this ReadOnlyMemory<TSource> source, Func<TSource, TResult> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    public static double? AverageNullableNumberBy<TSource, TResult>(this ReadOnlyMemory<TSource> source, Func<TSource, TResult?> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => ZLinq.ValueEnumerableExtensions.Average(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), selector);
    /// <summary>
    /// The size is passed through as given. For five items a, b, c, d, e and size 2, enumeration
    /// yields [a, b], [c, d], [e], with only the last array shorter. Each chunk is a new TSource[].
    /// </summary>
    public static ValueEnumerable<Chunk<FromMemory<TSource>, TSource>, TSource[]> ChunkInto<TSource>(this ReadOnlyMemory<TSource> source, int size)
        => ZLinq.ValueEnumerableExtensions.Chunk(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), size);
    /// <summary>
    /// The allows ref struct constraint admits span-backed enumerators as the second sequence, so
    /// two ZLinq pipelines concatenate without allocation. All of the memory is yielded before the
    /// second sequence is started.
    /// </summary>
    public static ValueEnumerable<Concat<FromMemory<TSource>, TEnumerator2, TSource>, TSource> ConcatEnumerable<TEnumerator2, TSource>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        => ZLinq.ValueEnumerableExtensions.Concat(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second);
    /// <summary>
    /// A plain IEnumerable second sequence is wrapped in FromEnumerable, as the return type shows.
    /// It is therefore enumerated through its ordinary enumerator after the memory is exhausted.
    /// </summary>
    public static ValueEnumerable<Concat<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> ConcatSequence<TSource>(this ReadOnlyMemory<TSource> source, IEnumerable<TSource> second)
        => ZLinq.ValueEnumerableExtensions.Concat(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second);
    public static bool ContainsItem<TSource>(this ReadOnlyMemory<TSource> source, TSource value)
        => ZLinq.ValueEnumerableExtensions.Contains(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), value);
    public static bool ContainsItemWithComparer<TSource>(this ReadOnlyMemory<TSource> source, TSource value, IEqualityComparer<TSource> comparer)
        => ZLinq.ValueEnumerableExtensions.Contains(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), value, comparer);
    /// <summary>
    /// The returned int is the count reported by the wrapped CopyTo. Callers sizing the destination
    /// should compare it with source.Length.
    /// </summary>
    public static int CopyToSpan<TSource>(this ReadOnlyMemory<TSource> source, Span<TSource> destination)
        => ZLinq.ValueEnumerableExtensions.CopyTo(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), destination);
    /// <summary>
    /// Items are copied into the caller's existing List instance rather than a new one. The wrapped
    /// CopyTo defines whether the list's previous contents are kept.
    /// </summary>
    public static void CopyToList<TSource>(this ReadOnlyMemory<TSource> source, List<TSource> list)
        => ZLinq.ValueEnumerableExtensions.CopyTo(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), list);
    /// <summary>
    /// This keeps the System.Linq name. It does not clash with it because ReadOnlyMemory is not an
    /// IEnumerable.
    /// </summary>
    public static int Count<TSource>(this ReadOnlyMemory<TSource> source)
        => ZLinq.ValueEnumerableExtensions.Count(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    /// <summary>
    /// The predicate runs against every item, since a filtered count cannot stop early.
    /// </summary>
    public static int CountWhere<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, bool> predicate)
        => ZLinq.ValueEnumerableExtensions.Count(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), predicate);
    /// <summary>
    /// Each distinct key is paired with how often it occurs. For example, [1, 2, 3] with key x % 2
    /// yields (1, 2) and (0, 1).
    /// </summary>
    public static ValueEnumerable<CountBy<FromMemory<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountByKey<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector)
        => ZLinq.ValueEnumerableExtensions.CountBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector);
    public static ValueEnumerable<CountBy<FromMemory<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountByKeyWithComparer<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> keyComparer)
        => ZLinq.ValueEnumerableExtensions.CountBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector, keyComparer);
    /// <summary>
    /// An empty memory enumerates as a single default(TSource) item, and a non-empty one passes
    /// through unchanged. Use the WithValue overload when default(TSource), such as 0 or null, is a
    /// meaningful item.
    /// </summary>
    public static ValueEnumerable<DefaultIfEmpty<FromMemory<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this ReadOnlyMemory<TSource> source)
        => ZLinq.ValueEnumerableExtensions.DefaultIfEmpty(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    public static ValueEnumerable<DefaultIfEmpty<FromMemory<TSource>, TSource>, TSource> DefaultIfEmptyWithValue<TSource>(this ReadOnlyMemory<TSource> source, TSource defaultValue)
        => ZLinq.ValueEnumerableExtensions.DefaultIfEmpty(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), defaultValue);
    /// <summary>
    /// Duplicates are judged by the default equality comparer for TSource. Pass a comparer through
    /// DistinctWithComparer when, for example, strings must match regardless of case.
    /// </summary>
    public static ValueEnumerable<Distinct<FromMemory<TSource>, TSource>, TSource> Distinct<TSource>(this ReadOnlyMemory<TSource> source)
        => ZLinq.ValueEnumerableExtensions.Distinct(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    public static ValueEnumerable<Distinct<FromMemory<TSource>, TSource>, TSource> DistinctWithComparer<TSource>(this ReadOnlyMemory<TSource> source, IEqualityComparer<TSource> comparer)
        => ZLinq.ValueEnumerableExtensions.Distinct(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), comparer);
    /// <summary>
    /// Items are kept or dropped by their projected key, but the items themselves are yielded, not
    /// the keys.
    /// </summary>
    public static ValueEnumerable<DistinctBy<FromMemory<TSource>, TSource, TKey>, TSource> DistinctByKey<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector)
        => ZLinq.ValueEnumerableExtensions.DistinctBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector);
    public static ValueEnumerable<DistinctBy<FromMemory<TSource>, TSource, TKey>, TSource> DistinctByKeyWithComparer<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        => ZLinq.ValueEnumerableExtensions.DistinctBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector, comparer);
    public static TSource ElementAtIndex<TSource>(this ReadOnlyMemory<TSource> source, int index)
        => ZLinq.ValueEnumerableExtensions.ElementAt(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), index);
    /// <summary>
    /// The Index overload accepts from-end positions. For example, on a memory of length 3, ^1
    /// resolves to position 2, the last item.
    /// </summary>
    public static TSource ElementAtFromIndex<TSource>(this ReadOnlyMemory<TSource> source, Index index)
        => ZLinq.ValueEnumerableExtensions.ElementAt(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), index);
    /// <summary>
    /// The OrDefault variants return default(TSource) for a position outside the memory instead of
    /// failing.
    /// </summary>
    public static TSource ElementAtOrDefaultIndex<TSource>(this ReadOnlyMemory<TSource> source, int index)
        => ZLinq.ValueEnumerableExtensions.ElementAtOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), index);
    public static TSource ElementAtOrDefaultFromIndex<TSource>(this ReadOnlyMemory<TSource> source, Index index)
        => ZLinq.ValueEnumerableExtensions.ElementAtOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), index);
    /// <summary>
    /// This is the same pipeline shape as Concat, but items of the memory that also occur in the
    /// second sequence are left out of the result.
    /// </summary>
    public static ValueEnumerable<Except<FromMemory<TSource>, TEnumerator2, TSource>, TSource> ExceptEnumerable<TEnumerator2, TSource>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        => ZLinq.ValueEnumerableExtensions.Except(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second);
    public static ValueEnumerable<Except<FromMemory<TSource>, TEnumerator2, TSource>, TSource> ExceptEnumerableWithComparer<TEnumerator2, TSource>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        => ZLinq.ValueEnumerableExtensions.Except(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, comparer);
    public static ValueEnumerable<Except<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> ExceptSequence<TSource>(this ReadOnlyMemory<TSource> source, IEnumerable<TSource> second)
        => ZLinq.ValueEnumerableExtensions.Except(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second);
    public static ValueEnumerable<Except<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> ExceptSequenceWithComparer<TSource>(this ReadOnlyMemory<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer)
        => ZLinq.ValueEnumerableExtensions.Except(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, comparer);
    /// <summary>
    /// The second sequence holds keys, not items. The keySelector is applied only to items of the
    /// memory, and each projected key is tested against that key set.
    /// </summary>
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptByEnumerable<TEnumerator2, TSource, TKey>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
        => ZLinq.ValueEnumerableExtensions.ExceptBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, keySelector);
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptByEnumerableWithComparer<TEnumerator2, TSource, TKey>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
        => ZLinq.ValueEnumerableExtensions.ExceptBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, keySelector, comparer);
    /// <summary>
    /// This is the same as ExceptByEnumerable, except the key sequence is an ordinary
    /// IEnumerable&lt;TKey&gt; wrapped in FromEnumerable.
    /// </summary>
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBySequence<TSource, TKey>(this ReadOnlyMemory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
        => ZLinq.ValueEnumerableExtensions.ExceptBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, keySelector);
    public static ValueEnumerable<ExceptBy<FromMemory<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> ExceptBySequenceWithComparer<TSource, TKey>(this ReadOnlyMemory<TSource> source, IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        => ZLinq.ValueEnumerableExtensions.ExceptBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), second, keySelector, comparer);
    /// <summary>
    /// This is the throwing form. Use FirstOrDefault or FirstOrDefaultWithValue when an empty
    /// memory is an expected case.
    /// </summary>
    public static TSource First<TSource>(this ReadOnlyMemory<TSource> source)
        => ZLinq.ValueEnumerableExtensions.First(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    public static TSource FirstWhere<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, bool> predicate)
        => ZLinq.ValueEnumerableExtensions.First(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), predicate);
    public static TSource FirstOrDefault<TSource>(this ReadOnlyMemory<TSource> source)
        => ZLinq.ValueEnumerableExtensions.FirstOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable());
    /// <summary>
    /// The supplied defaultValue replaces default(TSource) when the memory is empty, so a sentinel
    /// can be told apart from a real zero or null item.
    /// </summary>
    public static TSource FirstOrDefaultWithValue<TSource>(this ReadOnlyMemory<TSource> source, TSource defaultValue)
        => ZLinq.ValueEnumerableExtensions.FirstOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), defaultValue);
    public static TSource FirstOrDefaultWhere<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, bool> predicate)
        => ZLinq.ValueEnumerableExtensions.FirstOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), predicate);
    /// <summary>
    /// When no item satisfies the predicate, the caller's defaultValue is returned.
    /// </summary>
    public static TSource FirstOrDefaultWhereWithValue<TSource>(this ReadOnlyMemory<TSource> source, Func<TSource, bool> predicate, TSource defaultValue)
        => ZLinq.ValueEnumerableExtensions.FirstOrDefault(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), predicate, defaultValue);
    /// <summary>
    /// Grouping is deferred like the other ValueEnumerable results. The memory is grouped when the
    /// result is enumerated, and each IGrouping holds the whole items that share a key.
    /// </summary>
    public static ValueEnumerable<GroupBy<FromMemory<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupByKey<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector)
        => ZLinq.ValueEnumerableExtensions.GroupBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector);
    public static ValueEnumerable<GroupBy<FromMemory<TSource>, TSource, TKey>, IGrouping<TKey, TSource>> GroupByKeyWithComparer<TSource, TKey>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        => ZLinq.ValueEnumerableExtensions.GroupBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector, comparer);
    /// <summary>
    /// The elementSelector shapes what each group stores. For example, orders grouped by customer
    /// with element x =&gt; x.Total produce groups of totals rather than of orders.
    /// </summary>
    public static ValueEnumerable<GroupBy2<FromMemory<TSource>, TSource, TKey, TElement>, IGrouping<TKey, TElement>> GroupByKeyAndElement<TSource, TKey, TElement>(this ReadOnlyMemory<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        => ZLinq.ValueEnumerableExtensions.GroupBy(((ReadOnlyMemory<TSource>)source).AsValueEnumerable(), keySelector, elementSelector);
}
