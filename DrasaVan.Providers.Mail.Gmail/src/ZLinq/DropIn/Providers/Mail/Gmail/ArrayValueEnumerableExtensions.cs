/*
 * Adds LINQ-style extension members to List<T> that send each call to ZLinq instead of
 * System.Linq. Every member follows the same two steps. First it throws ArgumentNullException if
 * the list is null. Then it wraps the list with ValueEnumerable.AsValueEnumerable and forwards its
 * arguments to the matching ZLinq operator. Members that return a ValueEnumerable over a FromList
 * enumerator are lazy: they are evaluated only when enumerated. The others (Average, Contains,
 * Count, ElementAt) run over the list at once and return a plain value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Gmail;

internal static partial class ArrayValueEnumerableExtensions
{
    /// <summary>
    /// Each extension block names its receiver, a List&lt;TSource&gt;. Because the receiver is the
    /// concrete List type, calls on List values resolve here rather than to the IEnumerable
    /// extensions.
    /// </summary>
    extension<TSource>(List<TSource> source)
    {
        public ValueEnumerable<Append<FromList<TSource>, TSource>, TSource> AppendItem(TSource element)
        {
            // The null check runs when AppendItem is called, not when the result is enumerated, so
            // a null list fails at the call site. The element is yielded after the list's own
            // items, and the list itself is left unchanged.
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Append(element);
        }

    }

    extension(List<float> source)
    {
        // Forwards to ZLinq's float Average over the wrapped list, so an empty list behaves as
        // ZLinq's Average does.
        public float AverageSingle()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension(List<float?> source)
    {
        // The nullable form returns float?, so the result can itself be null rather than a number.
        public float? AverageNullableSingle()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // The selector is applied to each list item, and the projected floats are averaged. For
        // example, items with lengths 2 and 4 and the selector x => x.Length give 3.
        public float AverageBySingle(Func<TSource, float> selector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public float? AverageByNullableSingle(Func<TSource, float?> selector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension(List<decimal> source)
    {
        // Decimal is averaged in decimal, so the result never passes through double.
        public decimal AverageDecimal()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension(List<decimal?> source)
    {
        public decimal? AverageNullableDecimal()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public decimal AverageByDecimal(Func<TSource, decimal> selector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public decimal? AverageByNullableDecimal(Func<TSource, decimal?> selector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension<TSource>(List<TSource> source)
        where TSource : struct, INumber<TSource>
    {
        // Accepts any struct that implements INumber, but always returns double. For example, the
        // ints 1 and 2 average to 1.5 rather than an integer result.
        public double AverageNumber()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension<TSource>(List<TSource?> source)
        where TSource : struct, INumber<TSource>
    {
        // Same as AverageNumber for lists of nullable numbers, returning double? instead of
        // double.
        public double? AverageNullableNumber()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // TResult is constrained to INumber so the projected values can be summed. The average
        // comes back as double whatever TResult is.
        public double AverageByNumber<TResult>(Func<TSource, TResult> selector)
            where TResult : struct, INumber<TResult>
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public double? AverageByNullableNumber<TResult>(Func<TSource, TResult?> selector)
            where TResult : struct, INumber<TResult>
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Average(selector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Yields arrays of up to size items. For example, 7 items with size 3 give chunks of 3, 3
        // and 1. A size below 1 is handled by ZLinq's Chunk, and that check happens only here, in
        // the forwarded call.
        public ValueEnumerable<Chunk<FromList<TSource>, TSource>, TSource[]> Chunk(int size)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Chunk(size);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // The second source is another ValueEnumerable whose enumerator is a struct and may be a
        // ref struct, so the combined enumerator type stays generic. Items of the list come first,
        // then those of second.
        public ValueEnumerable<Concat<FromList<TSource>, TEnumerator2, TSource>, TSource> ConcatEnumerable<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Concat(second);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Takes a plain IEnumerable, which ZLinq wraps as FromEnumerable. The second parameter is
        // annotated nullable, and its null handling is left to ZLinq's Concat.
        public ValueEnumerable<Concat<FromList<TSource>, FromEnumerable<TSource>, TSource>, TSource> ConcatSequence(IEnumerable<TSource>? second)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Concat(second);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // This member carries the same name as List's own Contains instance method. Ordinary
        // method-call syntax binds to the instance method first, so this extension is reached only
        // when called explicitly through the extension.
        public bool Contains(TSource element)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Contains(element);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // A null comparer is passed through as given, leaving it to ZLinq to pick the default
        // comparison.
        public bool ContainsWithComparer(TSource element, IEqualityComparer<TSource>? comparer)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Contains(element, comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Runs the count through ZLinq over the wrapped list and returns the number of items.
        public int Count()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Count();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public int CountWhere(Func<TSource, bool> predicate)
        {
            // Calls the predicate once per item and counts the items for which it returns true.
            // For example, over 1..5 the predicate x => x % 2 == 0 gives 2.
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Count(predicate);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Groups items by key and yields one KeyValuePair per distinct key, holding the number of
        // items with that key. For example, "a", "b", "a" with x => x gives (a, 2) and (b, 1).
        public ValueEnumerable<CountBy<FromList<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TKey>(Func<TSource, TKey> keySelector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .CountBy(keySelector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Like CountBy, but keys are compared with the given comparer. A case-insensitive comparer
        // would merge "A" and "a" into one pair.
        public ValueEnumerable<CountBy<FromList<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountByWithComparer<TKey>(Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .CountBy(keySelector, comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // An empty list yields a single default(TSource) item. A non-empty list yields its items
        // unchanged.
        public ValueEnumerable<DefaultIfEmpty<FromList<TSource>, TSource>, TSource> DefaultIfEmpty()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .DefaultIfEmpty();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Same as DefaultIfEmpty, but an empty list yields defaultValue instead of
        // default(TSource).
        public ValueEnumerable<DefaultIfEmpty<FromList<TSource>, TSource>, TSource> DefaultIfEmptyWithValue(TSource defaultValue)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .DefaultIfEmpty(defaultValue);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Drops later duplicates and keeps the first occurrence of each value in list order.
        public ValueEnumerable<Distinct<FromList<TSource>, TSource>, TSource> Distinct()
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Distinct();
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public ValueEnumerable<Distinct<FromList<TSource>, TSource>, TSource> DistinctWithComparer(IEqualityComparer<TSource>? comparer)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Distinct(comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Two items count as duplicates when keySelector returns equal keys for them. The first
        // item seen for each key is kept.
        public ValueEnumerable<DistinctBy<FromList<TSource>, TSource, TKey>, TSource> DistinctBy<TKey>(Func<TSource, TKey> keySelector)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .DistinctBy(keySelector);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public ValueEnumerable<DistinctBy<FromList<TSource>, TSource, TKey>, TSource> DistinctByWithComparer<TKey>(Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .DistinctBy(keySelector, comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Returns the item at a zero-based position. An out-of-range index is handled inside
        // ZLinq's ElementAt.
        public TSource ElementAt(int index)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .ElementAt(index);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Accepts a System.Index, so it can count from the end. For example, ^1 picks the last
        // item and ^2 the one before it.
        public TSource ElementAtIndex(Index index)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .ElementAt(index);
        }

    }

    extension<TSource>(List<TSource>? source)
    {
        // Returns default(TSource) instead of failing when the index falls outside the list. A
        // null list still throws at the null check, like every other member here.
        public TSource? ElementAtOrDefault(int index)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .ElementAtOrDefault(index);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public TSource? ElementAtOrDefaultIndex(Index index)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .ElementAtOrDefault(index);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Yields the list items that do not occur in second, using the default equality.
        public ValueEnumerable<Except<FromList<TSource>, TEnumerator2, TSource>, TSource> ExceptEnumerable<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Except(second);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public ValueEnumerable<Except<FromList<TSource>, TEnumerator2, TSource>, TSource> ExceptEnumerableWithComparer<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Except(second, comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Same set difference as ExceptEnumerable, but second is an ordinary IEnumerable, which
        // ZLinq wraps as FromEnumerable.
        public ValueEnumerable<Except<FromList<TSource>, FromEnumerable<TSource>, TSource>, TSource> ExceptSequence(IEnumerable<TSource> second)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Except(second);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        public ValueEnumerable<Except<FromList<TSource>, FromEnumerable<TSource>, TSource>, TSource> ExceptSequenceWithComparer(IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .Except(second, comparer);
        }

    }

    extension<TSource>(List<TSource> source)
    {
        // Second holds keys, not items. Each list item is kept only if keySelector maps it to a
        // key that is absent from second. For example, people with ids 1, 2 and 3, with second
        // holding 2 and the selector p => p.Id, leaves ids 1 and 3.
        public ValueEnumerable<ExceptBy<FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TKey>(ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
            where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
        {
            return ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source)))
              .ExceptBy(second, keySelector);
        }

    }
}
