/*
 * Gives ReadOnlyMemory<T> and ReadOnlySpan<T> LINQ-style query and conversion members. Each member
 * wraps its receiver with ValueEnumerable.AsValueEnumerable and passes every argument unchanged to
 * the matching ValueEnumerableExtensions method. No member holds state or does work of its own.
 * Each lazy operator's result type names the nested struct pipeline, with FromMemory<T> or
 * FromSpan<T> as the innermost stage, so later calls chain onto that ValueEnumerable, while
 * terminal members such as Sum, ToList or Any return plain values or collections. Most members sit
 * in C# extension blocks keyed on the receiver type, but overloads whose second sequence is itself
 * a ValueEnumerable are classic static extension methods that take that sequence's enumerator type
 * as a method type parameter.
 */
using System.Collections;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZLinq;
using ZLinq.Linq;

namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Inside an extension block, source is the receiver, so memory.SingleOrDefault(x) binds here
    /// as if it were an instance member. ReadOnlyMemory&lt;T&gt; does not implement
    /// IEnumerable&lt;T&gt;, so System.Linq offers no competing overloads on it.
    /// </summary>
    extension<TSource>(ReadOnlyMemory<TSource> source)
    {
        // The fallback is given explicitly instead of being default(TSource). The three overloads
        // differ only in which of predicate and defaultValue they pass through.
        public TSource SingleOrDefault(TSource defaultValue) => ValueEnumerableExtensions.SingleOrDefault(ValueEnumerable.AsValueEnumerable(source), defaultValue);
        public TSource SingleOrDefault(Func<TSource, bool> predicate) => ValueEnumerableExtensions.SingleOrDefault(ValueEnumerable.AsValueEnumerable(source), predicate);
        public TSource SingleOrDefault(Func<TSource, bool> predicate, TSource defaultValue) => ValueEnumerableExtensions.SingleOrDefault(ValueEnumerable.AsValueEnumerable(source), predicate, defaultValue);

        // Lazy: only the pipeline struct is built here, and source is not read until the returned
        // ValueEnumerable is enumerated. count is not checked at this point, so zero or negative
        // values reach ValueEnumerableExtensions.Skip as given.
        public ValueEnumerable<Skip<FromMemory<TSource>, TSource>, TSource> Skip(int count) => ValueEnumerableExtensions.Skip(ValueEnumerable.AsValueEnumerable(source), count);

        public ValueEnumerable<SkipLast<FromMemory<TSource>, TSource>, TSource> SkipLast(int count) => ValueEnumerableExtensions.SkipLast(ValueEnumerable.AsValueEnumerable(source), count);

        public ValueEnumerable<SkipWhile<FromMemory<TSource>, TSource>, TSource> SkipWhile(Func<TSource, bool> predicate) => ValueEnumerableExtensions.SkipWhile(ValueEnumerable.AsValueEnumerable(source), predicate);

        // A predicate with an extra int argument selects the SkipWhile2 stage instead of
        // SkipWhile. The two overloads therefore yield different pipeline types, although both
        // start from FromMemory<TSource>.
        public ValueEnumerable<SkipWhile2<FromMemory<TSource>, TSource>, TSource> SkipWhile(Func<TSource, int, bool> predicate) => ValueEnumerableExtensions.SkipWhile(ValueEnumerable.AsValueEnumerable(source), predicate);

        // TResult must be a non-nullable numeric struct. A selector returning int binds here with
        // TResult = int, while one returning int? binds to the next overload, again with TResult =
        // int but with an int? result.
        public TResult Sum<TResult>(Func<TSource, TResult> selector) where TResult : struct, INumber<TResult> => ValueEnumerableExtensions.Sum(ValueEnumerable.AsValueEnumerable(source), selector);
        public TResult? Sum<TResult>(Func<TSource, TResult?> selector) where TResult : struct, INumber<TResult> => ValueEnumerableExtensions.Sum(ValueEnumerable.AsValueEnumerable(source), selector);
    }

    /// <summary>
    /// Here the receiver's element type is Nullable&lt;TSource&gt;. For ReadOnlyMemory&lt;int?&gt;,
    /// TSource = int. The block below cannot apply because int? does not implement
    /// INumber&lt;int?&gt;, so Sum() resolves to this block without ambiguity.
    /// </summary>
    extension<TSource>(ReadOnlyMemory<TSource?> source) where TSource : struct, INumber<TSource>
    {
        public TSource? Sum() => ValueEnumerableExtensions.Sum(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// Parameterless sums over plain numeric elements; both pass the whole memory on as a
    /// FromMemory-backed sequence.
    /// </summary>
    extension<TSource>(ReadOnlyMemory<TSource> source) where TSource : struct, INumber<TSource>
    {
        public TSource Sum() => ValueEnumerableExtensions.Sum(ValueEnumerable.AsValueEnumerable(source));
        public TSource SumUnchecked() => ValueEnumerableExtensions.SumUnchecked(ValueEnumerable.AsValueEnumerable(source));
    }

    extension<TSource>(ReadOnlyMemory<TSource> source)
    {
        public ValueEnumerable<Take<FromMemory<TSource>, TSource>, TSource> Take(int count) => ValueEnumerableExtensions.Take(ValueEnumerable.AsValueEnumerable(source), count);

        // A Range such as 2..^1 selects the TakeRange stage. The Range is not resolved against
        // source.Length here; it goes to ValueEnumerableExtensions.Take as given, including any
        // from-end indexes.
        public ValueEnumerable<TakeRange<FromMemory<TSource>, TSource>, TSource> Take(Range range) => ValueEnumerableExtensions.Take(ValueEnumerable.AsValueEnumerable(source), range);

        public ValueEnumerable<TakeLast<FromMemory<TSource>, TSource>, TSource> TakeLast(int count) => ValueEnumerableExtensions.TakeLast(ValueEnumerable.AsValueEnumerable(source), count);

        public ValueEnumerable<TakeWhile<FromMemory<TSource>, TSource>, TSource> TakeWhile(Func<TSource, bool> predicate) => ValueEnumerableExtensions.TakeWhile(ValueEnumerable.AsValueEnumerable(source), predicate);

        public ValueEnumerable<TakeWhile2<FromMemory<TSource>, TSource>, TSource> TakeWhile(Func<TSource, int, bool> predicate) => ValueEnumerableExtensions.TakeWhile(ValueEnumerable.AsValueEnumerable(source), predicate);

        // Materializers: unlike the lazy Skip, Take and Where members, these read source straight
        // away and return a collection. ToArrayPool returns a PooledArray<TSource> rather than a
        // plain array.
        public TSource[] ToArray() => ValueEnumerableExtensions.ToArray(ValueEnumerable.AsValueEnumerable(source));

        public PooledArray<TSource> ToArrayPool() => ValueEnumerableExtensions.ToArrayPool(ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// Pair-shaped elements let ToDictionary be called with no selectors. Here the key and value
    /// come from each KeyValuePair; in the next block they come from the tuple's two items. TKey :
    /// notnull matches the key constraint of Dictionary&lt;TKey, TValue&gt;.
    /// </summary>
    extension<TKey, TValue>(ReadOnlyMemory<KeyValuePair<TKey, TValue>> source) where TKey : notnull
    {
        public Dictionary<TKey, TValue> ToDictionary() => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source));

        public Dictionary<TKey, TValue> ToDictionary(IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), comparer);
    }

    /// <summary>
    /// Same as the KeyValuePair block, but for value tuples. For example, a
    /// ReadOnlyMemory&lt;(string, int)&gt; becomes a Dictionary&lt;string, int&gt;.
    /// </summary>
    extension<TKey, TValue>(ReadOnlyMemory<(TKey, TValue)> source) where TKey : notnull
    {
        public Dictionary<TKey, TValue> ToDictionary() => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source));

        public Dictionary<TKey, TValue> ToDictionary(IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), comparer);
    }

    extension<TSource>(ReadOnlyMemory<TSource> source)
    {
        // keySelector produces each element's key. Where elementSelector is given, it produces the
        // value; otherwise the element itself is the value, as the Dictionary<TKey, TSource>
        // return type shows.
        public Dictionary<TKey, TSource> ToDictionary<TKey>(Func<TSource, TKey> keySelector) where TKey : notnull => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector);

        public Dictionary<TKey, TSource> ToDictionary<TKey>(Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer);

        public Dictionary<TKey, TElement> ToDictionary<TKey, TElement>(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) where TKey : notnull => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector);

        public Dictionary<TKey, TElement> ToDictionary<TKey, TElement>(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerableExtensions.ToDictionary(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, comparer);

        public HashSet<TSource> ToHashSet() => ValueEnumerableExtensions.ToHashSet(ValueEnumerable.AsValueEnumerable(source));

        public HashSet<TSource> ToHashSet(IEqualityComparer<TSource>? comparer) => ValueEnumerableExtensions.ToHashSet(ValueEnumerable.AsValueEnumerable(source), comparer);

        public List<TSource> ToList() => ValueEnumerableExtensions.ToList(ValueEnumerable.AsValueEnumerable(source));

        // ToLookup returns the ILookup interface, so the concrete lookup type is chosen inside
        // ValueEnumerableExtensions. Its keys carry the same notnull constraint as the
        // ToDictionary overloads.
        public ILookup<TKey, TSource> ToLookup<TKey>(Func<TSource, TKey> keySelector) where TKey : notnull => ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector);

        public ILookup<TKey, TSource> ToLookup<TKey>(Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, comparer);

        public ILookup<TKey, TElement> ToLookup<TKey, TElement>(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) where TKey : notnull => ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector);

        public ILookup<TKey, TElement> ToLookup<TKey, TElement>(Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerableExtensions.ToLookup(ValueEnumerable.AsValueEnumerable(source), keySelector, elementSelector, comparer);

        // count is assigned by the forwarded call, and the returned bool reports whether a count
        // was obtained without enumerating source.
        public bool TryGetNonEnumeratedCount(out int count) => ValueEnumerableExtensions.TryGetNonEnumeratedCount(ValueEnumerable.AsValueEnumerable(source), out count);
    }

    /// <summary>
    /// TEnumerator2 is inferred from the second argument. The allows ref struct anti-constraint
    /// lets that enumerator be a ref struct type, and the returned Union type records both
    /// enumerator types.
    /// </summary>
    public static ValueEnumerable<Union<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second);

    public static ValueEnumerable<Union<FromMemory<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second, comparer);

    extension<TSource>(ReadOnlyMemory<TSource> source)
    {
        // When the second sequence is a plain IEnumerable<TSource>, FromEnumerable<TSource> takes
        // the second enumerator slot in the Union type instead of an inferred TEnumerator2.
        public ValueEnumerable<Union<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union(IEnumerable<TSource> second) => ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second);

        public ValueEnumerable<Union<FromMemory<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union(IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source), second, comparer);
    }

    /// <summary>
    /// UnionBy's optional comparer is an IEqualityComparer&lt;TKey&gt;, so it compares the keys
    /// produced by keySelector rather than whole elements, unlike Union's
    /// IEqualityComparer&lt;TSource&gt;.
    /// </summary>
    public static ValueEnumerable<UnionBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector);

    public static ValueEnumerable<UnionBy<FromMemory<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer);

    extension<TSource>(ReadOnlyMemory<TSource> source)
    {
        public ValueEnumerable<UnionBy<FromMemory<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TKey>(IEnumerable<TSource> second, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector);

        public ValueEnumerable<UnionBy<FromMemory<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TKey>(IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source), second, keySelector, comparer);

        // An int-taking predicate selects the Where2 stage, following the same split as SkipWhile2
        // and TakeWhile2 above.
        public ValueEnumerable<Where<FromMemory<TSource>, TSource>, TSource> Where(Func<TSource, bool> predicate) => ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source), predicate);

        public ValueEnumerable<Where2<FromMemory<TSource>, TSource>, TSource> Where(Func<TSource, int, bool> predicate) => ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source), predicate);
    }

    /// <summary>
    /// Two-sequence Zip without a selector yields named tuples (First, Second) and the
    /// three-sequence form yields (First, Second, Third). The resultSelector overload yields
    /// TResult instead of a tuple.
    /// </summary>
    public static ValueEnumerable<Zip<FromMemory<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>(this ReadOnlyMemory<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second);

    public static ValueEnumerable<Zip<FromMemory<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this ReadOnlyMemory<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, third);

    public static ValueEnumerable<Zip<FromMemory<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>(this ReadOnlyMemory<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, resultSelector);

    extension<TFirst>(ReadOnlyMemory<TFirst> source)
    {
        // The same three Zip shapes for IEnumerable inputs; each extra sequence appears as
        // FromEnumerable in the result type.
        public ValueEnumerable<Zip<FromMemory<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TSecond>(IEnumerable<TSecond> second) => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second);

        public ValueEnumerable<Zip<FromMemory<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TSecond, TThird>(IEnumerable<TSecond> second, IEnumerable<TThird> third) => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, third);

        public ValueEnumerable<Zip<FromMemory<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TSecond, TResult>(IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) => ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(source), second, resultSelector);
    }

    /// <summary>
    /// Span receivers follow the same pattern of wrapping and forwarding, but their lazy results
    /// start from FromSpan&lt;TSource&gt; instead of FromMemory&lt;TSource&gt;.
    /// </summary>
    extension<TSource>(ReadOnlySpan<TSource> source)
    {
        // The seedless Aggregate combines elements with a func of type (TSource, TSource) to
        // TSource. The seeded overloads start from seed, and the last one passes the final
        // accumulator through resultSelector to produce TResult.
        public TSource Aggregate(Func<TSource, TSource, TSource> func) => ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source), func);

        public TAccumulate Aggregate<TAccumulate>(TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source), seed, func);

        public TResult Aggregate<TAccumulate, TResult>(TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector) => ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source), seed, func, resultSelector);

        // AggregateBy yields KeyValuePair<TKey, TAccumulate> entries, one accumulator per key. In
        // these two overloads every key starts from the same seed value, and keyComparer, where
        // given, decides which keys count as equal.
        public ValueEnumerable<AggregateBy<FromSpan<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TKey, TAccumulate>(Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source), keySelector, seed, func);

        public ValueEnumerable<AggregateBy<FromSpan<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TKey, TAccumulate>(Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer) => ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source), keySelector, seed, func, keyComparer);

        // The seedSelector form selects the AggregateBy2 stage and derives each key's starting
        // accumulator from the key itself. For example, a key of 3 with seedSelector k => k * 10
        // starts at 30 before func is applied.
        public ValueEnumerable<AggregateBy2<FromSpan<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TKey, TAccumulate>(Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func) => ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source), keySelector, seedSelector, func);

        public ValueEnumerable<AggregateBy2<FromSpan<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TKey, TAccumulate>(Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer) => ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source), keySelector, seedSelector, func, keyComparer);

        public bool All(Func<TSource, bool> predicate) => ValueEnumerableExtensions.All(ValueEnumerable.AsValueEnumerable(source), predicate);

        public bool Any() => ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source));

        public bool Any(Func<TSource, bool> predicate) => ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source), predicate);

        // Append is lazy like the other pipeline members: only the Append stage holding element is
        // built here, and the span is not read until enumeration.
        public ValueEnumerable<Append<FromSpan<TSource>, TSource>, TSource> Append(TSource element) => ValueEnumerableExtensions.Append(ValueEnumerable.AsValueEnumerable(source), element);
    }

    /// <summary>
    /// The float-specific blocks fix the element type, so Average on ReadOnlySpan&lt;float&gt;
    /// returns float and on ReadOnlySpan&lt;float?&gt; returns float?. The two blocks cannot both
    /// match the same receiver.
    /// </summary>
    extension(ReadOnlySpan<float> source)
    {
        public float Average() => ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source));
    }

    extension(ReadOnlySpan<float?> source)
    {
        public float? Average() => ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source));
    }

    extension<TSource>(ReadOnlySpan<TSource> source)
    {
        // Selector overloads map each element to float or float? before averaging. Which one binds
        // follows from the selector's return type, as with the Sum selector overloads on
        // ReadOnlyMemory.
        public float Average(Func<TSource, float> selector) => ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector);

        public float? Average(Func<TSource, float?> selector) => ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source), selector);
    }
}
