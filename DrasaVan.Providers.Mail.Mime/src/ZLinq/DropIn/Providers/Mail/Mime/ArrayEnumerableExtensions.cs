/*
 * Adds extension members on arrays and on sequences that send common LINQ operations through
 * ZLinq's value-enumerable pipeline. Every member first rejects a null receiver with an
 * ArgumentNullException naming that receiver. It then wraps the receiver with AsValueEnumerable
 * and passes its other arguments unchanged to the matching ZLinq operator. Members returning a
 * bool, a float or a lookup use a null-conditional chain that ends in a throw. Members returning
 * ValueEnumerable types check the receiver before the call, so their result type is not lifted to
 * nullable. The members share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Mime;

internal static partial class ArrayEnumerableExtensions
{
    extension<TSource, TKey, TElement>(TSource[]? source)
    {
        // Groups the array into a lookup keyed by keySelector, holding elementSelector's
        // projection of each item. A null source makes the null-conditional chain yield null, so
        // the coalescing throw fires. Example: ["ant","bee","ape"] keyed by first letter with an
        // identity projection gives a → ant, ape and b → bee.
        public ILookup<TKey, TElement> ArrayToLookup(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
            => source
                ?.AsValueEnumerable()
                .ToLookup(keySelector, elementSelector)
                ?? throw new ArgumentNullException(nameof(source));
    }

    extension<TSource, TKey, TElement>(TSource[]? source)
    {
        // Works like ArrayToLookup, but keys are compared with comparer, which is passed to ZLinq
        // as given, null included.
        public ILookup<TKey, TElement> ArrayToLookupWithComparer(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer)
            => source
                ?.AsValueEnumerable()
                .ToLookup(keySelector, elementSelector, comparer)
                ?? throw new ArgumentNullException(nameof(source));
    }

    extension<TSource>(TSource[]? source)
    {
        // Reports the array's element count through count without iterating, since a wrapped array
        // already knows its length. A null array throws rather than returning false.
        public bool ArrayTryGetNonEnumeratedCount(out int count)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .TryGetNonEnumeratedCount(out count);
    }

    extension<TSource>(TSource[]? source)
    {
        // Produces the set union of the array and a second value enumerable: distinct elements in
        // first-seen order, array first. Example: [1,2,2] with [2,3] yields 1, 2, 3. The null
        // check runs when this is called, not when the result is enumerated.
        public ValueEnumerable<Union<FromArray<TSource>, TEnumerator2, TSource>, TSource> ArrayUnion<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Union(second);
    }

    extension<TSource>(TSource[]? source)
    {
        // Works like ArrayUnion, but comparer decides what counts as a duplicate. With a
        // case-insensitive string comparer, ["A"] with ["a","b"] yields A, b.
        public ValueEnumerable<Union<FromArray<TSource>, TEnumerator2, TSource>, TSource> ArrayUnionWithComparer<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Union(second, comparer);
    }

    extension<TSource>(TSource[]? source)
    {
        // Accepts a plain IEnumerable as the second source, which ZLinq wraps as FromEnumerable.
        // Only the array receiver is null-checked here.
        public ValueEnumerable<Union<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> ArrayUnionEnumerable(IEnumerable<TSource> second)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Union(second);
    }

    extension<TSource>(TSource[]? source)
    {
        // Comparer-taking form of ArrayUnionEnumerable, with the same eager check on the array.
        public ValueEnumerable<Union<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> ArrayUnionEnumerableWithComparer(IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Union(second, comparer);
    }

    extension<TSource, TKey>(TSource[]? source)
    {
        // Unions by key: an element is kept only if its key from keySelector has not been seen
        // yet, so the first element for each key wins. Example: (1,"x"), (2,"y") and then (1,"z"),
        // keyed by the number, yield (1,"x"), (2,"y").
        public ValueEnumerable<UnionBy<FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> ArrayUnionByEnumerable(IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .UnionBy(second, keySelector);
    }

    extension<TSource, TKey>(TSource[]? source)
    {
        // Keys are compared with comparer instead of by their own equality. Otherwise this matches
        // ArrayUnionByEnumerable.
        public ValueEnumerable<UnionBy<FromArray<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> ArrayUnionByEnumerableWithComparer(IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .UnionBy(second, keySelector, comparer);
    }

    extension<TSource, TKey>(TSource[]? source)
    {
        // Value-enumerable counterpart of ArrayUnionByEnumerable. TEnumerator2 must be a struct
        // enumerator, and the allows ref struct clause lets it also be a ref struct.
        public ValueEnumerable<UnionBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> ArrayUnionBy<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .UnionBy(second, keySelector);
    }

    extension<TSource, TKey>(TSource[]? source)
    {
        // Combines ArrayUnionBy with a key comparer.
        public ValueEnumerable<UnionBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> ArrayUnionByWithComparer<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
            where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .UnionBy(second, keySelector, comparer);
    }

    extension<TSource>(TSource[]? source)
    {
        // Filters the array by predicate. The result type is ZLinq's array-specific ArrayWhere
        // rather than the general Where2 wrapper that ArrayWhereIndexed returns.
        public ValueEnumerable<ZLinq.Linq.ArrayWhere<TSource>, TSource> ArrayWhere(Func<TSource, bool> predicate)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Where(predicate);
    }

    extension<TSource>(TSource[]? source)
    {
        // The predicate also receives each element's zero-based position in the array, so (x, i)
        // => i % 2 == 0 on [a,b,c] keeps a and c.
        public ValueEnumerable<Where2<FromArray<TSource>, TSource>, TSource> ArrayWhereIndexed(Func<TSource, int, bool> predicate)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Where(predicate);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // Pairs elements by position into (First, Second) tuples and stops at the shorter
        // sequence. Example: [1,2,3] with ["a","b"] gives (1,a), (2,b).
        public ValueEnumerable<Zip<FromArray<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> ArrayZip<TEnumerator2, TSecond>(ValueEnumerable<TEnumerator2, TSecond> second)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // Three-way form of ArrayZip that builds (First, Second, Third) tuples, limited by the
        // shortest of the three sequences.
        public ValueEnumerable<Zip<FromArray<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ArrayZipWithTwo<TEnumerator2, TEnumerator3, TSecond, TThird>(ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
            where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second, third);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // Calls resultSelector on each positional pair instead of building tuples. Example: (x, y)
        // => x + y over [1,2] and [10,20] gives 11, 22.
        public ValueEnumerable<Zip<FromArray<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> ArrayZipWithSelector<TEnumerator2, TSecond, TResult>(ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
            where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second, resultSelector);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // second is declared nullable and handed to ZLinq as it is; only first is checked here.
        public ValueEnumerable<Zip<FromArray<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> ArrayZipEnumerable<TSecond>(IEnumerable<TSecond>? second)
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // Neither second nor third is checked here; only the array receiver is.
        public ValueEnumerable<Zip<FromArray<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> ArrayZipEnumerableWithTwo<TSecond, TThird>(IEnumerable<TSecond>? second, IEnumerable<TThird>? third)
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second, third);
    }

    extension<TFirst>(TFirst[]? first)
    {
        // Enumerable-second form of ArrayZipWithSelector, so each positional pair is mapped
        // through resultSelector.
        public ValueEnumerable<Zip<FromArray<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> ArrayZipEnumerableWithSelector<TSecond, TResult>(IEnumerable<TSecond>? second, Func<TFirst, TSecond, TResult> resultSelector)
            => (first ?? throw new ArgumentNullException(nameof(first)))
                .AsValueEnumerable()
                .Zip(second, resultSelector);
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // Folds the sequence with func, starting from the first element as the accumulator.
        // Example: (a, b) => a + b over [1,2,3] computes (1+2)+3 = 6.
        public TSource EnumerableAggregate(Func<TSource, TSource, TSource> func)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Aggregate(func);
    }

    extension<TSource, TAccumulate>(IEnumerable<TSource>? source)
    {
        // Starts from seed instead of the first element, so an empty source returns seed
        // unchanged.
        public TAccumulate EnumerableAggregateWithSeed(TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Aggregate(seed, func);
    }

    extension<TSource, TAccumulate, TResult>(IEnumerable<TSource>? source)
    {
        // Applies resultSelector once to the final accumulator. Example: seed 0 with a running sum
        // over [1,2,3], then x => x * 10, gives 60.
        public TResult EnumerableAggregateWithSeedAndResult(TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Aggregate(seed, func, resultSelector);
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // Groups by key and folds each group from the same seed, yielding one KeyValuePair per
        // distinct key. Example: words keyed by first letter, seed 0 and func (n, _) => n + 1 over
        // [ant, ape, bee] give a → 2 and b → 1.
        public ValueEnumerable<AggregateBy<FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> EnumerableAggregateBy<TKey, TAccumulate>(Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .AggregateBy(keySelector, seed, func);
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // Works like EnumerableAggregateBy, with keyComparer deciding which keys share an
        // accumulator.
        public ValueEnumerable<AggregateBy<FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> EnumerableAggregateByWithComparer<TKey, TAccumulate>(Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .AggregateBy(keySelector, seed, func, keyComparer);
    }

    extension<TSource, TKey, TAccumulate>(IEnumerable<TSource>? source)
    {
        // Works like EnumerableAggregateBy, but each key's starting accumulator comes from
        // seedSelector(key), so a seed can depend on its key.
        public ValueEnumerable<AggregateBy2<FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> EnumerableAggregateBy2(Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .AggregateBy(keySelector, seedSelector, func);
    }

    extension<TSource, TKey, TAccumulate>(IEnumerable<TSource>? source)
    {
        public ValueEnumerable<AggregateBy2<FromEnumerable<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> EnumerableAggregateBy2WithComparer(Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .AggregateBy(keySelector, seedSelector, func, keyComparer);
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // True when predicate holds for every element, so an empty sequence gives true. The bool?
        // from the chain is null only for a null source, and the coalescing throw turns that case
        // into an exception.
        public bool EnumerableAll(Func<TSource, bool> predicate)
            => source
                ?.AsValueEnumerable()
                .All(predicate)
                ?? throw new ArgumentNullException(nameof(source));
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // Returns whether the sequence has at least one element, with the same null-source
        // handling as EnumerableAll.
        public bool EnumerableAny()
            => source
                ?.AsValueEnumerable()
                .Any()
                ?? throw new ArgumentNullException(nameof(source));
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // True as soon as any element satisfies predicate, and false for an empty sequence.
        public bool EnumerableAnyWithPredicate(Func<TSource, bool> predicate)
            => source
                ?.AsValueEnumerable()
                .Any(predicate)
                ?? throw new ArgumentNullException(nameof(source));
    }

    extension<TSource>(IEnumerable<TSource>? source)
    {
        // Yields the source's elements followed by element at the end. The null check on source
        // happens at call time.
        public ValueEnumerable<Append<FromEnumerable<TSource>, TSource>, TSource> EnumerableAppend(TSource element)
            => (source ?? throw new ArgumentNullException(nameof(source)))
                .AsValueEnumerable()
                .Append(element);
    }

    extension(IEnumerable<float>? source)
    {
        // Averages float values. A null source yields a null float? from the chain, which the
        // coalescing throw turns into an ArgumentNullException.
        public float FloatAverage()
            => source
                ?.AsValueEnumerable()
                .Average()
                ?? throw new ArgumentNullException(nameof(source));
    }
}
