/*
 * Gives List<T> and Memory<T> receivers LINQ-named extension methods, so LINQ-style calls on them
 * run through ZLinq's ValueEnumerableExtensions. Each method wraps its receiver with
 * ValueEnumerable.AsValueEnumerable and passes the other arguments through unchanged. No state is
 * kept, and the methods never call one another. List receivers are checked for null before
 * wrapping, while Memory<T> receivers, which are structs, go straight through. Operators that
 * return ValueEnumerable carry the source wrapper in their type, such as FromList or FromMemory.
 * All, Count, Average and similar operators return plain values.
 */
#pragma warning disable CS0675
#pragma warning disable CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning disable CS1591  // disable warning about missing XML comments
// don't change this file, this is auto-generated.

using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZLinq.Linq;
using ZLinq.Simd;

namespace ZLinq.DropIn.Providers.Mail.Gmail;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// UnionBy for a List whose second sequence is already a ZLinq ValueEnumerable. TEnumerator2 is
    /// inferred from that argument, so the result type nests FromList&lt;TSource&gt; with the
    /// caller's own enumerator type. The null check runs before AsValueEnumerable, so a null list
    /// throws ArgumentNullException naming source here, before anything reaches ZLinq.
    /// </summary>
    public static ValueEnumerable<Linq.UnionBy<Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>([NotNull] this System.Collections.Generic.List<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.UnionBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second, keySelector, comparer);
    }
    /// <summary>
    /// When the second sequence is an ordinary IEnumerable&lt;TSource&gt;, the return type shows it
    /// adapted as FromEnumerable&lt;TSource&gt;. This overload and the next differ only in whether
    /// an IEqualityComparer&lt;TKey&gt; is passed through.
    /// </summary>
    public static ValueEnumerable<Linq.UnionBy<Linq.FromList<TSource>, Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>([NotNull] this System.Collections.Generic.List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.UnionBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second, keySelector);
    }
    public static ValueEnumerable<Linq.UnionBy<Linq.FromList<TSource>, Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>([NotNull] this System.Collections.Generic.List<TSource> source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.UnionBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second, keySelector, comparer);
    }

    /// <summary>
    /// A one-parameter predicate binds here and returns ListWhere&lt;TSource&gt;, a type specific
    /// to List sources, instead of the general Where2 over FromList used by the indexed form below.
    /// For example, x =&gt; x &gt; 0 lands here, while (x, i) =&gt; i % 2 == 0 binds to the next
    /// overload because its lambda has two parameters.
    /// </summary>
    public static ValueEnumerable<Linq.ListWhere<TSource>, TSource> Where<TSource>([NotNull] this System.Collections.Generic.List<TSource> source, Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.Where<TSource>(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), predicate);
    }

    /// <summary>
    /// The indexed predicate receives each element together with its int position, so the result is
    /// built on Where2&lt;FromList&lt;TSource&gt;, TSource&gt;.
    /// </summary>
    public static ValueEnumerable<Linq.Where2<Linq.FromList<TSource>, TSource>, TSource> Where<TSource>([NotNull] this System.Collections.Generic.List<TSource> source, Func<TSource, int, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.Where(global::ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), predicate);
    }

    /// <summary>
    /// Pairs the list with a ValueEnumerable and yields named tuples, so callers can read
    /// pair.First and pair.Second. A null list is reported under the name first, which matches this
    /// method's parameter rather than source.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TEnumerator2, TFirst, TSecond>([NotNull] this System.Collections.Generic.List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second);
    }

    /// <summary>
    /// In the three-way form, each extra sequence keeps its own enumerator type, TEnumerator2 and
    /// TEnumerator3, and the elements are (First, Second, Third) tuples.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>([NotNull] this System.Collections.Generic.List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
        where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second, third);
    }

    /// <summary>
    /// The resultSelector replaces the tuple, so the element type becomes TResult. For example, (a,
    /// b) =&gt; a + b over a List&lt;int&gt; and a ValueEnumerable of int yields ints.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, TEnumerator2, TFirst, TSecond, TResult>, TResult> Zip<TEnumerator2, TFirst, TSecond, TResult>([NotNull] this System.Collections.Generic.List<TFirst> first, ValueEnumerable<TEnumerator2, TSecond> second, Func<TFirst, TSecond, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second, resultSelector);
    }

    /// <summary>
    /// An IEnumerable second sequence is wrapped as FromEnumerable&lt;TSecond&gt;, as the return
    /// type shows. The next two overloads follow the same pattern for three sequences and for a
    /// result selector.
    /// </summary>
    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond>, (TFirst First, TSecond Second)> Zip<TFirst, TSecond>([NotNull] this System.Collections.Generic.List<TFirst> first, IEnumerable<TSecond> second)
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second);
    }

    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, Linq.FromEnumerable<TSecond>, Linq.FromEnumerable<TThird>, TFirst, TSecond, TThird>, (TFirst First, TSecond Second, TThird Third)> Zip<TFirst, TSecond, TThird>([NotNull] this System.Collections.Generic.List<TFirst> first, IEnumerable<TSecond> second, IEnumerable<TThird> third)
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second, third);
    }

    public static ValueEnumerable<Linq.Zip<Linq.FromList<TFirst>, Linq.FromEnumerable<TSecond>, TFirst, TSecond, TResult>, TResult> Zip<TFirst, TSecond, TResult>([NotNull] this System.Collections.Generic.List<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Zip(global::ZLinq.ValueEnumerable.AsValueEnumerable(first ?? throw new System.ArgumentNullException(nameof(first))), second, resultSelector);
    }

    /// <summary>
    /// From here on the receiver is System.Memory&lt;T&gt;, a struct that cannot be null. These
    /// methods therefore have no ArgumentNullException guard and hand the receiver straight to
    /// AsValueEnumerable. Without a seed, func folds the elements together, and TSource is both the
    /// input and the result type.
    /// </summary>
    public static TSource Aggregate<TSource>(this System.Memory<TSource> source, Func<TSource, TSource, TSource> func)
    {
        return global::ZLinq.ValueEnumerableExtensions.Aggregate(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), func);
    }

    /// <summary>
    /// The seed fixes TAccumulate. For example, a seed of 0L over a Memory&lt;int&gt; with (acc, x)
    /// =&gt; acc + x accumulates in long rather than int.
    /// </summary>
    public static TAccumulate Aggregate<TSource, TAccumulate>(this System.Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return global::ZLinq.ValueEnumerableExtensions.Aggregate(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), seed, func);
    }

    /// <summary>
    /// The resultSelector runs on the final accumulator. For example, a seed of 0 with a summing
    /// func and acc =&gt; acc.ToString() returns a string.
    /// </summary>
    public static TResult Aggregate<TSource, TAccumulate, TResult>(this System.Memory<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Aggregate(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), seed, func, resultSelector);
    }

    /// <summary>
    /// With a fixed seed value the result is built on AggregateBy and yields KeyValuePair&lt;TKey,
    /// TAccumulate&gt; elements. The overload below adds an IEqualityComparer&lt;TKey&gt; that
    /// decides which keys count as the same group.
    /// </summary>
    public static ValueEnumerable<Linq.AggregateBy<Linq.FromMemory<TSource>, TSource, TKey, TAccumulate>, System.Collections.Generic.KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this System.Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return global::ZLinq.ValueEnumerableExtensions.AggregateBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), keySelector, seed, func);
    }
    public static ValueEnumerable<Linq.AggregateBy<Linq.FromMemory<TSource>, TSource, TKey, TAccumulate>, System.Collections.Generic.KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this System.Memory<TSource> source, Func<TSource, TKey> keySelector, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.AggregateBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), keySelector, seed, func, keyComparer);
    }

    /// <summary>
    /// Passing a Func&lt;TKey, TAccumulate&gt; instead of a value selects AggregateBy2, so each
    /// key's starting accumulator is computed from the key. For example, the seedSelector k =&gt;
    /// k.Length would start the key "abc" at 3. The next overload adds a key comparer.
    /// </summary>
    public static ValueEnumerable<Linq.AggregateBy2<Linq.FromMemory<TSource>, TSource, TKey, TAccumulate>, System.Collections.Generic.KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this System.Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func)
    {
        return global::ZLinq.ValueEnumerableExtensions.AggregateBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), keySelector, seedSelector, func);
    }
    public static ValueEnumerable<Linq.AggregateBy2<Linq.FromMemory<TSource>, TSource, TKey, TAccumulate>, System.Collections.Generic.KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource, TKey, TAccumulate>(this System.Memory<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TAccumulate> seedSelector, Func<TAccumulate, TSource, TAccumulate> func, IEqualityComparer<TKey> keyComparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.AggregateBy(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), keySelector, seedSelector, func, keyComparer);
    }

    /// <summary>
    /// All and Any return bool directly rather than a ValueEnumerable, so the answer is fully
    /// computed inside the forwarded call before this method returns.
    /// </summary>
    public static bool All<TSource>(this System.Memory<TSource> source, Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.All(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), predicate);
    }

    public static bool Any<TSource>(this System.Memory<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Any(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    public static bool Any<TSource>(this System.Memory<TSource> source, Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.Any(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), predicate);
    }

    /// <summary>
    /// Append takes the Memory by value and returns a new ValueEnumerable built on FromMemory, so
    /// the caller's Memory variable is left as it was.
    /// </summary>
    public static ValueEnumerable<Linq.Append<Linq.FromMemory<TSource>, TSource>, TSource> Append<TSource>(this System.Memory<TSource> source, TSource element)
    {
        return global::ZLinq.ValueEnumerableExtensions.Append(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), element);
    }

    /// <summary>
    /// The element type picks the overload. Memory&lt;float&gt; binds this non-generic float
    /// overload over the generic INumber form further down, because C# prefers a non-generic method
    /// when both match equally well. The average of 1f and 2f therefore comes back as the float
    /// 1.5f, not as a double.
    /// </summary>
    public static float Average(this System.Memory<float> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// Memory&lt;float?&gt; likewise binds here instead of the generic Memory&lt;TSource?&gt; form,
    /// so the result stays float?.
    /// </summary>
    public static float? Average(this System.Memory<float?> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// In the selector forms, the delegate's return type picks the overload. A lambda returning
    /// float binds here, and one returning float? binds to the next overload.
    /// </summary>
    public static float Average<TSource>(this System.Memory<TSource> source, Func<TSource, float> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    public static float? Average<TSource>(this System.Memory<TSource> source, Func<TSource, float?> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    /// <summary>
    /// The decimal overloads mirror the float ones. A Memory&lt;decimal&gt; holding 1m and 2m
    /// returns the decimal 1.5m.
    /// </summary>
    public static decimal Average(this System.Memory<decimal> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    public static decimal? Average(this System.Memory<decimal?> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    public static decimal Average<TSource>(this System.Memory<TSource> source, Func<TSource, decimal> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    public static decimal? Average<TSource>(this System.Memory<TSource> source, Func<TSource, decimal?> selector)
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    /// <summary>
    /// This generic form covers other INumber value types and always returns double. For example, a
    /// Memory&lt;int&gt; holding 1 and 2 can bind here and yields 1.5 as a double.
    /// </summary>
    public static double Average<TSource>(this System.Memory<TSource> source) where TSource : struct, System.Numerics.INumber<TSource>
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// The parameter is Memory&lt;TSource?&gt; with TSource constrained to struct, so each element
    /// is a Nullable&lt;TSource&gt; and the result is double?.
    /// </summary>
    public static double? Average<TSource>(this System.Memory<TSource?> source) where TSource : struct, System.Numerics.INumber<TSource>
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// TResult is inferred from the selector's return type. For example, s =&gt; s.Length gives int
    /// values and a double average.
    /// </summary>
    public static double Average<TSource, TResult>(this System.Memory<TSource> source, Func<TSource, TResult> selector) where TResult : struct, System.Numerics.INumber<TResult>
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    /// <summary>
    /// A selector that returns TResult? makes the result double?, mirroring the nullable Memory
    /// overload above.
    /// </summary>
    public static double? Average<TSource, TResult>(this System.Memory<TSource> source, Func<TSource, TResult?> selector) where TResult : struct, System.Numerics.INumber<TResult>
    {
        return global::ZLinq.ValueEnumerableExtensions.Average(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), selector);
    }

    /// <summary>
    /// Chunk yields TSource[] elements. The size argument is passed to ZLinq's Chunk as given, with
    /// no check in this method.
    /// </summary>
    public static ValueEnumerable<Linq.Chunk<Linq.FromMemory<TSource>, TSource>, TSource[]> Chunk<TSource>(this System.Memory<TSource> source, int size)
    {
        return global::ZLinq.ValueEnumerableExtensions.Chunk(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), size);
    }

    /// <summary>
    /// Concat with a ValueEnumerable keeps that argument's enumerator type TEnumerator2 in the
    /// result, while the next overload wraps an IEnumerable in FromEnumerable.
    /// </summary>
    public static ValueEnumerable<Linq.Concat<Linq.FromMemory<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this System.Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        return global::ZLinq.ValueEnumerableExtensions.Concat(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), second);
    }

    public static ValueEnumerable<Linq.Concat<Linq.FromMemory<TSource>, Linq.FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this System.Memory<TSource> source, IEnumerable<TSource> second)
    {
        return global::ZLinq.ValueEnumerableExtensions.Concat(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), second);
    }

    /// <summary>
    /// No comparer is given here, so equality is whatever ZLinq's Contains uses by default. The
    /// next overload passes the caller's IEqualityComparer&lt;TSource&gt; through unchanged.
    /// </summary>
    public static bool Contains<TSource>(this System.Memory<TSource> source, TSource value)
    {
        return global::ZLinq.ValueEnumerableExtensions.Contains(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), value);
    }

    public static bool Contains<TSource>(this System.Memory<TSource> source, TSource value, IEqualityComparer<TSource> comparer)
    {
        return global::ZLinq.ValueEnumerableExtensions.Contains(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), value, comparer);
    }

    /// <summary>
    /// Copying into a Span returns ZLinq's int result, while the List overload below returns
    /// nothing. Memory&lt;T&gt;'s own CopyTo takes a Memory&lt;T&gt;, and a Span argument does not
    /// convert to Memory&lt;T&gt;, so a call with a Span reaches this extension.
    /// </summary>
    public static int CopyTo<TSource>(this System.Memory<TSource> source, Span<TSource> destination)
    {
        return global::ZLinq.ValueEnumerableExtensions.CopyTo(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), destination);
    }

    public static void CopyTo<TSource>(this System.Memory<TSource> source, [NotNull] List<TSource> list)
    {
        global::ZLinq.ValueEnumerableExtensions.CopyTo(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), list);
    }

    public static int Count<TSource>(this System.Memory<TSource> source)
    {
        return global::ZLinq.ValueEnumerableExtensions.Count(global::ZLinq.ValueEnumerable.AsValueEnumerable(source));
    }

    /// <summary>
    /// The predicate overload passes the delegate through unchanged, and the int count comes back
    /// from ZLinq's Count.
    /// </summary>
    public static int Count<TSource>(this System.Memory<TSource> source, Func<TSource, bool> predicate)
    {
        return global::ZLinq.ValueEnumerableExtensions.Count(global::ZLinq.ValueEnumerable.AsValueEnumerable(source), predicate);
    }
}
#pragma warning restore CS1573 // Parameter has no matching param tag in the XML comment (but other parameters do)
#pragma warning restore CS0675
