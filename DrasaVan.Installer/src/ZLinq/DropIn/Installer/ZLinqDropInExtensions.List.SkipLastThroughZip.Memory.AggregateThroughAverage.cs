/*
 * Extension methods that let calls on List<T> and Memory<T> run through ZLinq's ValueEnumerable
 * operators in place of the standard enumerable ones. Every method has the same shape: wrap the
 * receiver with AsValueEnumerable() and forward all remaining arguments unchanged to the operator
 * of the same name. The List<T> methods first turn a null receiver into an ArgumentNullException,
 * while the Memory<T> methods skip that step because Memory<T> is a struct and cannot be null.
 * Operators that build a sequence return a ValueEnumerable whose enumerator type records the
 * source and operator, and the others return a plain value or collection.
 */
using System.Numerics;
using ZLinq.Linq;

namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// The null check is part of the expression body, so a null list throws when SkipLast is
    /// called, not later during enumeration. The same holds for every List&lt;T&gt; overload below.
    /// For example, [1,2,3,4] with count 2 yields 1 and 2.
    /// </summary>
    public static ValueEnumerable<SkipLast<FromList<TSource>, TSource>, TSource> SkipLast<TSource>(this List<TSource> source, int count) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().SkipLast(count);

    /// <summary>
    /// The returned enumerator type is SkipWhile over FromList, so the chain keeps the concrete
    /// list source in its type instead of widening it to IEnumerable&lt;T&gt;.
    /// </summary>
    public static ValueEnumerable<SkipWhile<FromList<TSource>, TSource>, TSource> SkipWhile<TSource>(this List<TSource> source, Func<TSource, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().SkipWhile(predicate);

    /// <summary>
    /// The predicate also receives each element's zero-based index, which is why this overload
    /// returns SkipWhile2 instead of SkipWhile.
    /// </summary>
    public static ValueEnumerable<SkipWhile2<FromList<TSource>, TSource>, TSource> SkipWhile<TSource>(this List<TSource> source, Func<TSource, int, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().SkipWhile(predicate);

    /// <summary>
    /// TResult must be a struct implementing INumber&lt;TResult&gt;, so only numeric value types
    /// produced by the selector can be summed here.
    /// </summary>
    public static TResult Sum<TSource, TResult>(this List<TSource> source, Func<TSource, TResult> selector) where TResult : struct, INumber<TResult> => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Sum(selector);

    /// <summary>
    /// This is the selector form for nullable results. TResult stays a non-nullable numeric struct
    /// while the selector returns TResult?, and the result is nullable too.
    /// </summary>
    public static TResult? Sum<TSource, TResult>(this List<TSource> source, Func<TSource, TResult?> selector) where TResult : struct, INumber<TResult> => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Sum(selector);

    /// <summary>
    /// The receiver is a List of Nullable&lt;TSource&gt;. It binds apart from the next overload
    /// because TSource? over a struct type parameter is a distinct element type.
    /// </summary>
    public static TSource? Sum<TSource>(this List<TSource?> source) where TSource : struct, INumber<TSource> => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Sum();

    public static TSource Sum<TSource>(this List<TSource> source) where TSource : struct, INumber<TSource> => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Sum();

    /// <summary>
    /// This forwards to the library's SumUnchecked rather than Sum. Keep the two overloads separate
    /// so a caller who picks one always reaches that exact operator.
    /// </summary>
    public static TSource SumUnchecked<TSource>(this List<TSource> source) where TSource : struct, INumber<TSource> => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().SumUnchecked();

    public static ValueEnumerable<Take<FromList<TSource>, TSource>, TSource> Take<TSource>(this List<TSource> source, int count) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Take(count);

    /// <summary>
    /// The Range overload returns TakeRange, not Take, so index-from-end bounds reach the library
    /// intact. For example, 1..3 over [a,b,c,d] selects b and c.
    /// </summary>
    public static ValueEnumerable<TakeRange<FromList<TSource>, TSource>, TSource> Take<TSource>(this List<TSource> source, Range range) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Take(range);

    /// <summary>
    /// For example, TakeLast(2) over [1,2,3,4] yields 3 and 4.
    /// </summary>
    public static ValueEnumerable<TakeLast<FromList<TSource>, TSource>, TSource> TakeLast<TSource>(this List<TSource> source, int count) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().TakeLast(count);

    public static ValueEnumerable<TakeWhile<FromList<TSource>, TSource>, TSource> TakeWhile<TSource>(this List<TSource> source, Func<TSource, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().TakeWhile(predicate);

    /// <summary>
    /// The predicate here takes the element and its index. Changing it to the one-argument form
    /// would bind to the TakeWhile overload above and its different enumerator type.
    /// </summary>
    public static ValueEnumerable<TakeWhile2<FromList<TSource>, TSource>, TSource> TakeWhile<TSource>(this List<TSource> source, Func<TSource, int, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().TakeWhile(predicate);

    public static TSource[] ToArray<TSource>(this List<TSource> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToArray();

    /// <summary>
    /// The result is a PooledArray&lt;TSource&gt; rather than a TSource[], so the caller holds the
    /// pooled buffer handed back by the library.
    /// </summary>
    public static PooledArray<TSource> ToArrayPool<TSource>(this List<TSource> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToArrayPool();

    /// <summary>
    /// This converts a list of KeyValuePair entries directly, using each pair's Key and Value. Key
    /// comparison uses the dictionary's default comparer.
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this List<KeyValuePair<TKey, TValue>> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary();

    /// <summary>
    /// The comparer is passed through to the library, so key equality follows it. For example, a
    /// case-insensitive string comparer treats "A" and "a" as the same key.
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this List<KeyValuePair<TKey, TValue>> source, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(comparer);

    /// <summary>
    /// In this tuple form, Item1 of each tuple supplies the key and Item2 the value.
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this List<(TKey, TValue)> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary();

    public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this List<(TKey, TValue)> source, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(comparer);

    /// <summary>
    /// The dictionary values are the list elements themselves, with keys computed by keySelector.
    /// </summary>
    public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(keySelector);

    public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(keySelector, comparer);

    /// <summary>
    /// Two selectors split each element into a key and a stored value. The dictionary's type
    /// parameters follow the selector return types TKey and TElement.
    /// </summary>
    public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(keySelector, elementSelector);

    public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToDictionary(keySelector, elementSelector, comparer);

    /// <summary>
    /// The set's equality comes from the default comparer for TSource unless the overload below
    /// supplies one.
    /// </summary>
    public static HashSet<TSource> ToHashSet<TSource>(this List<TSource> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToHashSet();

    public static HashSet<TSource> ToHashSet<TSource>(this List<TSource> source, IEqualityComparer<TSource> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToHashSet(comparer);

    public static List<TSource> ToList<TSource>(this List<TSource> source) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToList();

    /// <summary>
    /// Unlike ToDictionary, the result is an ILookup, so a key may map to several source elements.
    /// </summary>
    public static ILookup<TKey, TSource> ToLookup<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToLookup(keySelector);

    public static ILookup<TKey, TSource> ToLookup<TSource, TKey>(this List<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToLookup(keySelector, comparer);

    /// <summary>
    /// The elementSelector chooses what is stored under each key. The lookup groups TElement
    /// values, not the original elements.
    /// </summary>
    public static ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToLookup(keySelector, elementSelector);

    public static ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this List<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().ToLookup(keySelector, elementSelector, comparer);

    /// <summary>
    /// count is assigned by the forwarded call. As with every out parameter, it is set whether the
    /// method returns true or false.
    /// </summary>
    public static bool TryGetNonEnumeratedCount<TSource>(this List<TSource> source, out int count) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().TryGetNonEnumeratedCount(out count);

    /// <summary>
    /// The second sequence is already a ValueEnumerable, so its enumerator type TEnumerator2
    /// becomes part of the Union type. The constraint requires a struct IValueEnumerator and also
    /// admits ref struct enumerators.
    /// </summary>
    public static ValueEnumerable<Union<FromList<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Union(second);

    public static ValueEnumerable<Union<FromList<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Union(second, comparer);

    /// <summary>
    /// A plain IEnumerable&lt;T&gt; second sequence is wrapped as FromEnumerable&lt;TSource&gt;, as
    /// the return type shows, so this overload gives up the struct-typed second enumerator.
    /// </summary>
    public static ValueEnumerable<Union<FromList<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this List<TSource> source, IEnumerable<TSource> second) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Union(second);

    public static ValueEnumerable<Union<FromList<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this List<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Union(second, comparer);

    /// <summary>
    /// UnionBy compares elements by the key from keySelector rather than by whole-element equality.
    /// The comparer overload below applies to TKey, not TSource.
    /// </summary>
    public static ValueEnumerable<UnionBy<FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().UnionBy(second, keySelector);

    public static ValueEnumerable<UnionBy<FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().UnionBy(second, keySelector, comparer);

    public static ValueEnumerable<UnionBy<FromList<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().UnionBy(second, keySelector);

    public static ValueEnumerable<UnionBy<FromList<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().UnionBy(second, keySelector, comparer);

    /// <summary>
    /// The simple predicate form returns the specialized ListWhere&lt;TSource&gt; instead of Where
    /// over FromList. Callers that name the result type depend on this difference.
    /// </summary>
    public static ValueEnumerable<ListWhere<TSource>, TSource> Where<TSource>(this List<TSource> source, Func<TSource, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Where(predicate);

    /// <summary>
    /// The indexed predicate has no list-specific type and goes through the general Where2 over
    /// FromList.
    /// </summary>
    public static ValueEnumerable<Where2<FromList<TSource>, TSource>, TSource> Where<TSource>(this List<TSource> source, Func<TSource, int, bool> predicate) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Where(predicate);

    /// <summary>
    /// Each pair is a tuple with named elements First and Second, so callers can use item.First and
    /// item.Second in place of Item1 and Item2.
    /// </summary>
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>(this List<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second);

    /// <summary>
    /// The three-way form carries two extra enumerator type parameters, each with the same struct
    /// and ref struct constraints, and yields tuples named First, Second and Third.
    /// </summary>
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this List<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second, third);

    /// <summary>
    /// With a resultSelector, the output element type is TResult rather than a tuple. For example,
    /// (a, b) =&gt; a + b applied to [1,2] and [10,20] yields 11 and 22.
    /// </summary>
    public static ValueEnumerable<Zip<FromList<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>(this List<TFirst> source, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second, resultSelector);

    /// <summary>
    /// Both IEnumerable overloads below wrap their extra sequences as FromEnumerable, which appears
    /// in the returned Zip type.
    /// </summary>
    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TFirst, TSecond>(this List<TFirst> source, IEnumerable<TSecond> second) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second);

    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TFirst, TSecond, TThird>(this List<TFirst> source, IEnumerable<TSecond> second, IEnumerable<TThird> third) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second, third);

    public static ValueEnumerable<Zip<FromList<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>(this List<TFirst> source, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) => (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Zip(second, resultSelector);

    /// <summary>
    /// No null check appears from here on, because Memory&lt;TSource&gt; is a value type. An empty
    /// or default Memory is passed on as is. The unseeded form combines elements pairwise, so (a,
    /// b) =&gt; a + b over [1,2,3] gives 6.
    /// </summary>
    public static TSource Aggregate<TSource>(this Memory<TSource> source, Func<TSource, TSource, TSource> func) => source.AsValueEnumerable().Aggregate(func);

    /// <summary>
    /// The seed starts the accumulation, and its type TAccumulate may differ from the element type.
    /// For example, seed 10 with (acc, x) =&gt; acc + x over [1,2] gives 13.
    /// </summary>
    public static TAccumulate Aggregate<TSource, TAccumulate>(this Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => source.AsValueEnumerable().Aggregate(seed, func);

    /// <summary>
    /// resultSelector runs once on the final accumulator. For example, an accumulated sum of 6 with
    /// acc =&gt; acc * 2 returns 12.
    /// </summary>
    public static TResult Aggregate<TSource, TAccumulate, TResult>(this Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector) => source.AsValueEnumerable().Aggregate(seed, func, resultSelector);

    /// <summary>
    /// AggregateBy keeps one accumulator per key, each starting from the same seed. It yields
    /// KeyValuePair&lt;TKey, TAccumulate&gt; entries rather than a single value.
    /// </summary>
    public static ValueEnumerable<AggregateBy<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func) => source.AsValueEnumerable().AggregateBy(keySelector, seed, func);

    public static ValueEnumerable<AggregateBy<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer) => source.AsValueEnumerable().AggregateBy(keySelector, seed, func, keyComparer);

    /// <summary>
    /// The seedSelector form produces a per-key starting value from the key. That is why it returns
    /// AggregateBy2 and not AggregateBy.
    /// </summary>
    public static ValueEnumerable<AggregateBy2<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func) => source.AsValueEnumerable().AggregateBy(keySelector, seedSelector, func);

    public static ValueEnumerable<AggregateBy2<FromMemory<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer) => source.AsValueEnumerable().AggregateBy(keySelector, seedSelector, func, keyComparer);

    /// <summary>
    /// The predicate is handed straight to the library's All with no wrapping.
    /// </summary>
    public static bool All<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => source.AsValueEnumerable().All(predicate);

    /// <summary>
    /// The parameterless Any checks only for the presence of elements, while the overload below
    /// applies a predicate.
    /// </summary>
    public static bool Any<TSource>(this Memory<TSource> source) => source.AsValueEnumerable().Any();

    public static bool Any<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => source.AsValueEnumerable().Any(predicate);

    /// <summary>
    /// Append returns a new pipeline with the element added after the memory's contents. The Memory
    /// itself is not changed.
    /// </summary>
    public static ValueEnumerable<Append<FromMemory<TSource>, TSource>, TSource> Append<TSource>(this Memory<TSource> source, TSource element) => source.AsValueEnumerable().Append(element);

    /// <summary>
    /// The float overloads return float, not double, because each one forwards to the matching
    /// float Average in the library.
    /// </summary>
    public static float Average(this Memory<float> source) => source.AsValueEnumerable().Average();

    /// <summary>
    /// The element type is float?, so the nullable Average overload is chosen and the result is
    /// also nullable.
    /// </summary>
    public static float? Average(this Memory<float?> source) => source.AsValueEnumerable().Average();

    /// <summary>
    /// The selector maps each element to a float before averaging, so TSource can be any type.
    /// </summary>
    public static float Average<TSource>(this Memory<TSource> source, Func<TSource, float> selector) => source.AsValueEnumerable().Average(selector);

    public static float? Average<TSource>(this Memory<TSource> source, Func<TSource, float?> selector) => source.AsValueEnumerable().Average(selector);

    /// <summary>
    /// The decimal overload returns decimal, keeping the average in decimal rather than converting
    /// it to a floating-point type.
    /// </summary>
    public static decimal Average(this Memory<decimal> source) => source.AsValueEnumerable().Average();
}
