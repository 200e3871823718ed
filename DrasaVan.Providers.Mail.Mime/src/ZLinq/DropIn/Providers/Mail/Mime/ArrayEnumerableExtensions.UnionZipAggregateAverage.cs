/*
 * Adapts plain IEnumerable<T> sources and List<T> instances to the ZLinq value-enumerable
 * pipeline, so that Union, UnionBy, Where, Zip, Cast, OfType, Aggregate, AggregateBy, All, Any,
 * Append and Average calls bind to these overloads. Apart from Cast2 and OfType2, each method
 * checks only its receiver for null. It then wraps the receiver with
 * ValueEnumerable.AsValueEnumerable, which gives FromEnumerable for IEnumerable receivers and
 * FromList for List receivers, and forwards every other argument unchanged to the matching
 * ValueEnumerableExtensions method. The methods share no state and need no call order.
 * Query-shaped results come back as ValueEnumerable structs, while Aggregate, All, Any and Average
 * return a finished value at the call.
 */
using System;
using System.Collections.Generic;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Mime;

internal static partial class ArrayEnumerableExtensions
{
	// Union

	public static ValueEnumerable<Union<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
	{
		// The `??` throw runs eagerly, when the query is built rather than when it is enumerated,
		// so a null source fails at this call. The exception's parameter name comes from
		// StringDecoder.Decode.
		return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([42, 246, 150, 186, 141, 196], [89, 153, 227, 200, 238, 161, 30, 59, 89, 19, 59, 51, 234, 144, 152, 175]))), second);
	}
	/// <summary>
	/// Same as the overload above, but passes `comparer` through to decide which elements count as
	/// duplicates across both sequences. `second` is a struct and cannot be null, and a null
	/// `comparer` is handed on unchanged for ValueEnumerableExtensions.Union to handle.
	/// </summary>
	public static ValueEnumerable<Union<FromEnumerable<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
	{
		return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([59, 153, 217, 127, 137, 96], [72, 246, 172, 13, 234, 5, 69, 230, 107, 216, 86, 203, 101, 2, 227, 225]))), second, comparer);
	}
	/// <summary>
	/// Here both operands are plain IEnumerable&lt;TSource&gt;, so each side is wrapped as
	/// FromEnumerable. Only `source` is checked, so a null `second` goes on unchecked. For example,
	/// [1, 2, 2] unioned with [2, 3] under default equality yields 1, 2, 3: each distinct value
	/// once, in first-seen order.
	/// </summary>
	public static ValueEnumerable<Union<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second)
	{
		return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([27, 219, 127, 177, 65, 61], [104, 180, 10, 195, 34, 88, 84, 175, 176, 232, 64, 254, 37, 216, 97, 30]))), second);
	}
	/// <summary>
	/// Adds a comparer to the all-IEnumerable form. As above, only `source` is null-checked here.
	/// </summary>
	public static ValueEnumerable<Union<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
	{
		return ValueEnumerableExtensions.Union(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([78, 239, 162, 126, 54, 46], [61, 128, 215, 12, 85, 75, 54, 230, 140, 230, 99, 47, 174, 48, 138, 91]))), second, comparer);
	}

	// UnionBy

	public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
	{
		// Duplicates are judged by the key from `keySelector`, not by the element itself. With key
		// x => x % 10, [11, 22] and [31, 42] yield only 11 and 22, because 31 and 42 repeat keys 1
		// and 2 and the first element seen for each key is kept.
		return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([104, 20, 100, 173, 124, 29], [27, 123, 17, 223, 31, 120, 186, 159, 189, 20, 152, 202, 99, 250, 181, 43]))), second, keySelector);
	}
	/// <summary>
	/// The comparer is an IEqualityComparer&lt;TKey&gt;, so it compares the selected keys rather
	/// than whole elements.
	/// </summary>
	public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this IEnumerable<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
	{
		return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([154, 72, 117, 94, 0, 15], [233, 39, 0, 44, 99, 106, 240, 163, 241, 61, 120, 68, 109, 17, 248, 9]))), second, keySelector, comparer);
	}
	/// <summary>
	/// The all-IEnumerable UnionBy form. `second` is wrapped as FromEnumerable, and only `source`
	/// is null-checked here.
	/// </summary>
	public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
	{
		return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([196, 33, 35, 168, 198, 73], [183, 78, 86, 218, 165, 44, 119, 58, 25, 158, 115, 218, 77, 28, 140, 5]))), second, keySelector);
	}
	/// <summary>
	/// Combines the IEnumerable `second` with a key comparer. Only `source` is checked before
	/// forwarding.
	/// </summary>
	public static ValueEnumerable<UnionBy<FromEnumerable<TSource>, FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this IEnumerable<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
	{
		return ValueEnumerableExtensions.UnionBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([177, 153, 102, 140, 74, 69], [194, 246, 19, 254, 41, 32, 87, 151, 198, 240, 65, 160, 11, 111, 139, 119]))), second, keySelector, comparer);
	}

	// Where

	public static ValueEnumerable<Where<FromEnumerable<TSource>, TSource>, TSource> Where<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
	{
		// `predicate` is not called here. It runs only when the returned query is enumerated, once
		// for each element reached.
		return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([20, 173, 62, 236, 239, 89], [103, 194, 75, 158, 140, 60, 13, 232, 151, 105, 74, 194, 9, 193, 218, 23]))), predicate);
	}

	// Where2

	public static ValueEnumerable<Where2<FromEnumerable<TSource>, TSource>, TSource> WhereIndexed<TSource>(this IEnumerable<TSource> source, Func<TSource, int, bool> predicate)
	{
		// Forwards to the Where overload that takes Func<TSource, int, bool>, which produces a
		// Where2 query. The int is the element's zero-based position in `source`, so (x, i) => i %
		// 2 == 0 over [a, b, c] keeps a and c.
		return ValueEnumerableExtensions.Where(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([79, 187, 251, 75, 154, 82], [60, 212, 142, 57, 249, 55, 193, 61, 28, 128, 132, 48, 109, 9, 74, 209]))), predicate);
	}

	// Zip

	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
	{
		// Pairs elements by position into (First, Second) tuples. As with LINQ's Zip, output ends
		// with the shorter sequence, so [1, 2, 3] zipped with [a, b] gives (1, a) and (2, b).
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([138, 219, 254, 118, 78, 182], [249, 180, 139, 4, 45, 211, 10, 195, 139, 150, 224, 34, 153, 165, 103, 55]))), second);
	}
	/// <summary>
	/// The three-way form yields (First, Second, Third) tuples and stops at the shortest of the
	/// three inputs. Only `first` can be null here, since the other two operands are structs.
	/// </summary>
	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct
	{
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([125, 232, 28, 109, 53, 225], [14, 135, 105, 31, 86, 132, 234, 170, 187, 174, 118, 232, 235, 188, 39, 40]))), second, third);
	}
	/// <summary>
	/// `resultSelector` builds each output instead of a tuple. For example, (x, y) =&gt; x + y over
	/// [1, 2] and [10, 20] yields 11 and 22.
	/// </summary>
	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> ZipWith<TEnumerator2, TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
	{
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([216, 22, 127, 96, 32, 67], [171, 121, 10, 18, 67, 38, 150, 153, 184, 119, 119, 207, 249, 188, 14, 74]))), second, resultSelector);
	}
	/// <summary>
	/// Both operands are plain IEnumerable, so both are wrapped as FromEnumerable. Only `first` is
	/// null-checked here, and `second` is passed on as given.
	/// </summary>
	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TFirst, TSecond>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second)
	{
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([234, 222, 27, 213, 239, 55], [153, 177, 110, 167, 140, 82, 214, 164, 84, 24, 26, 64, 9, 46, 241, 76]))), second);
	}
	/// <summary>
	/// All three operands are plain IEnumerable. Only `first` is checked, and `second` and `third`
	/// are forwarded unchecked.
	/// </summary>
	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TFirst, TSecond, TThird>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third)
	{
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([65, 216, 242, 224, 24, 246], [50, 183, 135, 146, 123, 147, 78, 84, 144, 168, 109, 162, 112, 189, 65, 160]))), second, third);
	}
	/// <summary>
	/// The result-selector form of the two-sequence zip.
	/// </summary>
	public static ValueEnumerable<Zip<FromEnumerable<TFirst>, FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
	{
		// Unlike ZipWith, `second` here is a plain IEnumerable, so both sides are wrapped as
		// FromEnumerable. Only `first` is null-checked.
		return ValueEnumerableExtensions.Zip(ValueEnumerable.AsValueEnumerable(first ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([91, 25, 35, 128, 59, 32], [40, 118, 86, 242, 88, 69, 112, 103, 45, 221, 72, 197, 195, 35, 113, 54]))), second, resultSelector);
	}

	// LINQ

	public static ValueEnumerable<Cast<FromEnumerable<object>, object, TResult>, TResult> Cast2<TResult>(this global::System.Collections.IEnumerable source)
	{
		// The non-generic source is first viewed as IEnumerable<object> through
		// System.Linq.Enumerable.Cast<object>, which throws ArgumentNullException at this call for
		// a null `source`. ZLinq's Cast then converts each object to TResult during enumeration,
		// so an element that is not a TResult fails when it is reached, not here.
		return ValueEnumerable.AsValueEnumerable(System.Linq.Enumerable.Cast<object>(source)).Cast<TResult>();
	}
	public static ValueEnumerable<OfType<FromEnumerable<object>, object, TResult>, TResult> OfType2<TResult>(this global::System.Collections.IEnumerable source)
	{
		// Uses the same conversion path as Cast2, but OfType keeps only the elements that are
		// TResult and skips the rest. So [1, "a", 2] with TResult int yields 1 and 2.
		return ValueEnumerable.AsValueEnumerable(System.Linq.Enumerable.Cast<object>(source)).OfType<TResult>();
	}

	// List

	public static TSource Aggregate<TSource>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, TSource, TSource> func)
	{
		// Without a seed, the first element is the starting accumulator. [1, 2, 3] with (a, b) =>
		// a + b goes 1, then 1 + 2 = 3, then 3 + 3 = 6.
		return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([7, 154, 18, 207, 195, 79], [116, 245, 103, 189, 160, 42, 27, 95, 135, 49, 78, 92, 189, 171, 130, 246]))), func);
	}
	public static TAccumulate Aggregate<TSource, TAccumulate>(this global::System.Collections.Generic.List<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
	{
		// The fold starts from `seed`, so seed 10 over [1, 2, 3] with a sum gives 16. An empty
		// list leaves the seed as the result.
		return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([33, 154, 179, 7, 238, 232], [82, 245, 198, 117, 141, 141, 68, 44, 130, 74, 151, 11, 183, 105, 250, 232]))), seed, func);
	}
	public static TResult Aggregate<TSource, TAccumulate, TResult>(this global::System.Collections.Generic.List<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
	{
		// `resultSelector` is applied once, to the final accumulator. Seed 0 summing [1, 2, 3]
		// gives 6, and a => a * 2 then returns 12.
		return ValueEnumerableExtensions.Aggregate(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([80, 159, 56, 229, 20, 2], [35, 240, 77, 151, 119, 103, 246, 202, 203, 50, 183, 193, 45, 200, 222, 162]))), seed, func, resultSelector);
	}
	public static ValueEnumerable<AggregateBy<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
	{
		// Groups elements by key and folds each group from the same `seed`, yielding one
		// KeyValuePair per key. For ["a", "bb", "cc"] with key s.Length, seed 0 and (acc, _) =>
		// acc + 1, the result is 1 → 1 and 2 → 2.
		return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([25, 22, 31, 241, 165, 43], [106, 121, 106, 131, 198, 78, 62, 33, 213, 111, 50, 166, 69, 68, 187, 51]))), keySelector, seed, func);
	}
	public static ValueEnumerable<AggregateBy<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
	{
		// `keyComparer` decides which keys fall into the same group. Everything else matches the
		// overload above.
		return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([119, 100, 244, 138, 104, 206], [4, 11, 129, 248, 11, 171, 48, 176, 155, 221, 43, 164, 122, 132, 44, 199]))), keySelector, seed, func, keyComparer);
	}
	public static ValueEnumerable<AggregateBy2<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBySeedSelector<TSource, TKey, TAccumulate>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
	{
		// `seedSelector` is called with each key to give that key its own starting accumulator,
		// producing an AggregateBy2 query. With k => k * 100 on the same words and the same
		// counting func, the result is 1 → 101 and 2 → 202.
		return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([6, 115, 139, 125, 130, 38], [117, 28, 254, 15, 225, 67, 227, 137, 226, 8, 82, 172, 26, 209, 89, 235]))), keySelector, seedSelector, func);
	}
	public static ValueEnumerable<AggregateBy2<FromList<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBySeedSelector<TSource, TKey, TAccumulate>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey>? keyComparer)
	{
		// Adds a key comparer to the seed-selector form. Only `source` is null-checked here.
		return ValueEnumerableExtensions.AggregateBy(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([76, 103, 70, 37, 123, 154], [63, 8, 51, 87, 24, 255, 141, 79, 60, 64, 189, 75, 47, 97, 234, 126]))), keySelector, seedSelector, func, keyComparer);
	}
	public static bool All<TSource>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, bool> predicate)
	{
		// Returns true when no element fails `predicate`, so an empty list gives true.
		return ValueEnumerableExtensions.All(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([32, 188, 208, 6, 67, 98], [83, 211, 165, 116, 32, 7, 53, 201, 244, 51, 33, 115, 8, 212, 252, 60]))), predicate);
	}
	public static bool Any<TSource>(this global::System.Collections.Generic.List<TSource> source)
	{
		// With no predicate, the result depends only on whether the list holds at least one
		// element.
		return ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([227, 85, 98, 26, 240, 153], [144, 58, 23, 104, 147, 252, 194, 110, 33, 27, 63, 23, 235, 95, 211, 89]))));
	}
	public static bool Any<TSource>(this global::System.Collections.Generic.List<TSource> source, Func<TSource, bool> predicate)
	{
		// Returns true as soon as one element satisfies `predicate`; false if none does, including
		// for an empty list.
		return ValueEnumerableExtensions.Any(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([8, 232, 110, 118, 65, 136], [123, 135, 27, 4, 34, 237, 166, 71, 172, 170, 247, 243, 198, 43, 213, 36]))), predicate);
	}
	/// <summary>
	/// The returned query yields the list and then `element`, and does not change the list
	/// itself.
	/// </summary>
	public static ValueEnumerable<Append<FromList<TSource>, TSource>, TSource> Append<TSource>(this global::System.Collections.Generic.List<TSource> source, TSource element)
	{
		// For example, [1, 2] appended with 3 yields 1, 2, 3. Only `source` is checked, and
		// `element` is forwarded as given.
		return ValueEnumerableExtensions.Append(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([107, 114, 96, 121, 247, 1], [24, 29, 21, 11, 148, 100, 47, 107, 199, 149, 167, 192, 166, 224, 21, 35]))), element);
	}

	// Specific List<float>

	public static float Average(this global::System.Collections.Generic.List<float> source)
	{
		// Averages the float values, so [1, 2, 4] gives 7 / 3 ≈ 2.333f.
		return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([171, 88, 177, 79, 59, 10], [216, 55, 196, 61, 88, 111, 190, 59, 245, 155, 215, 163, 208, 46, 5, 9]))));
	}
	public static float ? Average2(this global::System.Collections.Generic.List<float ?> source)
	{
		// Null entries in the List<float?> are skipped, so [1, null, 3] averages the two values
		// present and gives 2.
		return ValueEnumerableExtensions.Average(ValueEnumerable.AsValueEnumerable(source ?? throw new global::System.ArgumentNullException(global::StringDecoder.Decode([65, 148, 237, 233, 25, 145], [50, 251, 152, 155, 122, 244, 175, 129, 119, 212, 56, 106, 215, 158, 192, 182]))));
	}
}
