using System;
using System.Numerics;
using ZLinq.Linq;

namespace ZLinq.DropIn.Providers.Mail.Imap;

#nullable disable

/// <summary>
/// These extension methods take a List&lt;T&gt; as their receiver and return ZLinq's struct-based
/// ValueEnumerable types instead of System.Linq's IEnumerable results. Each method follows the same
/// two steps. It first rejects a null list with ArgumentNullException, and then hands the list to
/// ValueEnumerableExtensions through ValueEnumerable.AsValueEnumerable, which wraps it as
/// FromList&lt;TSource&gt;. The null check runs inside the argument expression, so a null list
/// throws when the method is called, before any wrapper or query object is built. This holds even
/// for the lazy operators, such as Append, Chunk, Concat and Distinct, whose results are not
/// enumerated until later. Only the receiving list is checked here; every other argument (selector,
/// comparer, second sequence, index) is passed through unchanged. The parameter name given to
/// ArgumentNullException is not a literal. It is built at runtime by StringDecoder.Decode from two
/// byte arrays, and each method passes its own pair of arrays.
/// </summary>
internal static partial class ArrayValueEnumerableExtensions
{
    /// <summary>
    /// Appends a value to the end of the sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the source sequence.</typeparam>
    /// <param name="source">The source sequence.</param>
    /// <param name="element">The element to append to the sequence.</param>
    public static ValueEnumerable<ZLinq.Linq.Append<ZLinq.Linq.FromList<TSource>, TSource>, TSource> Append<TSource>(this System.Collections.Generic.List<TSource> source, TSource element)
    {
        // The result's enumerator type is Append<FromList<TSource>, TSource>, so callers that
        // chain further calls keep a struct pipeline. If the return type is changed to
        // IEnumerable<TSource>, the value is boxed and that benefit is lost.
        return ValueEnumerableExtensions.Append<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 74, 164, 214, 232, 146, 41 }, new byte[] { 57, 203, 163, 154, 241, 76, 100, 252, 252, 100, 47, 50, 42, 151, 168, 54 }))), element);
    }

    /// <summary>
    /// Computes the average of a sequence of values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static float Average(this System.Collections.Generic.List<float> source)
    {
        // This overload matches a List<float> exactly and returns float. Callers with a
        // List<float> therefore bind here rather than to the generic INumber overload, which
        // returns double.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<float>>(ValueEnumerable.AsValueEnumerable<float>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 170, 99, 72, 163, 27, 37 }, new byte[] { 217, 12, 61, 209, 120, 64, 62, 253, 53, 158, 178, 189, 172, 176, 248, 86 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static float? Average(this System.Collections.Generic.List<float?> source)
    {
        // The list holds float? elements, and the result is float?. The handling of null elements
        // and of an empty list is left to ZLinq's Average.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<float?>>(ValueEnumerable.AsValueEnumerable<float?>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 251, 50, 152, 161, 215, 13 }, new byte[] { 136, 93, 237, 211, 180, 104, 122, 20, 39, 203, 81, 247, 67, 78, 25, 91 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static float Average<TSource>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, float> selector)
    {
        // The selector is applied to each element to produce a float. It is passed through without
        // a null check, so only the list itself is validated here.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 148, 116, 96, 254, 10, 143 }, new byte[] { 231, 27, 21, 140, 105, 234, 11, 121, 48, 84, 26, 9, 206, 136, 134, 14 }))), selector);
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static float? Average<TSource>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, float?> selector)
    {
        // This is the nullable-selector variant. The selector may return null for an element, and
        // the result type is float?.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 240, 73, 44, 197, 153, 27 }, new byte[] { 131, 38, 89, 183, 250, 126, 204, 169, 91, 73, 116, 166, 146, 142, 162, 180 }))), selector);
    }

    /// <summary>
    /// Computes the average of a sequence of values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static decimal Average(this System.Collections.Generic.List<decimal> source)
    {
        // Averaging decimal values keeps decimal precision in the result. This overload matches
        // List<decimal> before the generic INumber overload, which would return double instead.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<decimal>>(ValueEnumerable.AsValueEnumerable<decimal>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 108, 208, 29, 3, 240, 229 }, new byte[] { 31, 191, 104, 113, 147, 128, 170, 212, 100, 90, 237, 157, 226, 255, 46, 137 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static decimal? Average(this System.Collections.Generic.List<decimal?> source)
    {
        // The list holds decimal? elements, and the result is decimal?.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<decimal?>>(ValueEnumerable.AsValueEnumerable<decimal?>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 149, 217, 22, 248, 223, 218 }, new byte[] { 230, 182, 99, 138, 188, 191, 159, 210, 140, 240, 171, 56, 43, 72, 208, 233 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static decimal Average<TSource>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, decimal> selector)
    {
        // The selector maps each element to a decimal, and the average is returned as decimal.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 255, 139, 192, 134, 66, 244 }, new byte[] { 140, 228, 181, 244, 33, 145, 140, 129, 25, 202, 10, 143, 6, 59, 8, 242 }))), selector);
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static decimal? Average<TSource>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, decimal?> selector)
    {
        // The selector may return a null decimal? for an element, and the result is decimal?.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 160, 206, 233, 31, 206, 202 }, new byte[] { 211, 161, 156, 109, 173, 175, 72, 22, 173, 250, 74, 239, 200, 115, 223, 85 }))), selector);
    }

    /// <summary>
    /// Computes the average of a sequence of values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static double Average<TSource>(this System.Collections.Generic.List<TSource> source)
        where TSource : struct, INumber<TSource>
    {
        // This overload covers any struct type that implements INumber<TSource>, such as int or
        // long, and always returns double. C# overload resolution prefers the non-generic float
        // and decimal overloads above for lists of those exact types.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 87, 244, 206, 68, 22, 77 }, new byte[] { 36, 155, 187, 54, 117, 40, 207, 170, 207, 9, 0, 132, 62, 241, 11, 51 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values.
    /// </summary>
    /// <param name="source">The source sequence of values to average.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static double? Average<TSource>(this System.Collections.Generic.List<TSource?> source)
        where TSource : struct, INumber<TSource>
    {
        // The list has nullable elements, written as List<TSource?>. The call passes
        // FromList<TSource?> as the enumerator type, but passes the underlying TSource as the
        // numeric type argument.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource?>, TSource>(ValueEnumerable.AsValueEnumerable<TSource?>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 57, 94, 82, 31, 25, 135 }, new byte[] { 74, 49, 39, 109, 122, 226, 195, 80, 36, 49, 133, 88, 80, 246, 211, 198 }))));
    }

    /// <summary>
    /// Computes the average of a sequence of values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <typeparam name="TResult">The type of the value returned by <paramref name="selector" />.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static double Average<TSource, TResult>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TResult> selector)
        where TResult : struct, INumber<TResult>
    {
        // TResult is the numeric type that the selector produces, and the result is always double.
        // Both TSource and TResult are passed to the ZLinq call explicitly.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 241, 221, 212, 216, 99, 241 }, new byte[] { 130, 178, 161, 170, 0, 148, 211, 108, 40, 204, 215, 184, 151, 184, 19, 92 }))), selector);
    }

    /// <summary>
    /// Computes the average of a sequence of nullable values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the source sequence.</typeparam>
    /// <typeparam name="TResult">The type of the value returned by <paramref name="selector" />.</typeparam>
    /// <param name="source">A sequence of values to calculate the average of.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The average of the sequence of values.</returns>
    public static double? Average<TSource, TResult>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TResult?> selector)
        where TResult : struct, INumber<TResult>
    {
        // The selector returns TResult? for each element, while the numeric type argument given to
        // ZLinq is the underlying TResult. The result is double?.
        return ValueEnumerableExtensions.Average<ZLinq.Linq.FromList<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 73, 15, 215, 107, 46, 94 }, new byte[] { 58, 96, 162, 25, 77, 59, 135, 138, 242, 71, 41, 119, 229, 36, 159, 161 }))), selector);
    }

    /// <summary>
    /// Splits the elements of a sequence into chunks of size at most <paramref name="size"/>.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to chunk.</param>
    /// <param name="size">The maximum size of each chunk.</param>
    public static ValueEnumerable<ZLinq.Linq.Chunk<ZLinq.Linq.FromList<TSource>, TSource>, TSource[]> Chunk<TSource>(this System.Collections.Generic.List<TSource> source, int size)
    {
        // Each chunk is produced as a TSource[], and the size argument is passed through without
        // validation. A list of 5 items chunked with size 2 gives arrays of length 2, 2 and 1.
        return ValueEnumerableExtensions.Chunk<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 195, 113, 187, 101, 66, 219 }, new byte[] { 176, 30, 206, 23, 33, 190, 106, 126, 252, 233, 233, 242, 65, 24, 33, 182 }))), size);
    }

    /// <summary>
    /// Concatenates two sequences.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="first">The first sequence to concatenate.</param>
    /// <param name="second">The sequence to concatenate to the first sequence.</param>
    public static ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this System.Collections.Generic.List<TSource> first, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Only the first list is null-checked. The second sequence is a ValueEnumerable struct,
        // and TEnumerator2 is constrained to struct and allows ref struct, so a span-based source
        // can be passed here too.
        return ValueEnumerableExtensions.Concat<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 42, 238, 37, 237, 47, 223 }, new byte[] { 89, 129, 80, 159, 76, 186, 73, 134, 144, 125, 114, 139, 133, 133, 76, 60 }))), second);
    }

    /// <summary>
    /// Concatenates two sequences.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="first">The first sequence to concatenate.</param>
    /// <param name="second">The sequence to concatenate to the first sequence.</param>
    public static ValueEnumerable<ZLinq.Linq.Concat<ZLinq.Linq.FromList<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this System.Collections.Generic.List<TSource> first, System.Collections.Generic.IEnumerable<TSource> second)
    {
        // When the second sequence is a plain IEnumerable<TSource>, ZLinq wraps it as
        // FromEnumerable<TSource>, as the return type shows. The second argument is not
        // null-checked here.
        return ValueEnumerableExtensions.Concat<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 180, 148, 178, 224, 213, 236 }, new byte[] { 199, 251, 199, 146, 182, 137, 183, 185, 196, 238, 81, 96, 164, 23, 74, 25 }))), second);
    }

    /// <summary>
    /// Determines whether a sequence contains a specified element.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">A sequence in which to locate a value.</param>
    /// <param name="value">The value to locate in the sequence.</param>
    public static bool Contains<TSource>(this System.Collections.Generic.List<TSource> source, TSource value)
    {
        // This method takes precedence over the List<T>.Contains instance method only in
        // extension-method syntax when the instance method does not apply. With a List<T>
        // receiver, list.Contains(x) calls the instance method, so this extension is reached
        // mainly through an explicit static call.
        return ValueEnumerableExtensions.Contains<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 14, 58, 166, 112, 135, 201 }, new byte[] { 125, 85, 211, 2, 228, 172, 163, 110, 59, 90, 57, 236, 133, 208, 225, 255 }))), value);
    }

    /// <summary>
    /// Determines whether a sequence contains a specified element by using the specified <see cref="System.Collections.Generic.IEqualityComparer{T}"/>.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">A sequence in which to locate a value.</param>
    /// <param name="value">The value to locate in the sequence.</param>
    public static bool Contains<TSource>(this System.Collections.Generic.List<TSource> source, TSource value, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        // The comparer is passed to ZLinq unchanged, and no null check is made on it here.
        return ValueEnumerableExtensions.Contains<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 172, 82, 198, 54, 28, 89 }, new byte[] { 223, 61, 179, 68, 127, 60, 200, 9, 188, 234, 171, 99, 100, 96, 109, 15 }))), value, comparer);
    }

    /// <summary>
    /// Returns the number of elements in a sequence.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">A sequence that contains elements to be counted.</param>
    public static int Count<TSource>(this System.Collections.Generic.List<TSource> source)
    {
        // List<T> already has a Count property. The property takes precedence in list.Count
        // syntax, so this method is reached only when it is called with parentheses, as
        // list.Count().
        return ValueEnumerableExtensions.Count<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 142, 8, 103, 151, 32, 7 }, new byte[] { 253, 103, 18, 229, 67, 98, 150, 42, 6, 51, 109, 125, 203, 104, 120, 220 }))));
    }

    /// <summary>
    /// Returns a number that represents how many elements in the specified sequence satisfy a condition.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">A sequence that contains elements to be tested and counted.</param>
    /// <param name="predicate">A function to test each element for a condition.</param>
    public static int Count<TSource>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, bool> predicate)
    {
        // Unlike the other methods, this call passes only TSource as an explicit type argument and
        // lets the compiler choose ZLinq's overload that takes a predicate. The predicate is not
        // null-checked here.
        return ValueEnumerableExtensions.Count<TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 236, 73, 124, 127, 67, 93 }, new byte[] { 159, 38, 9, 13, 32, 56, 62, 143, 228, 182, 67, 117, 107, 52, 8, 82 }))), predicate);
    }

    /// <summary>
    /// Applies a key generating selector method to each element of a sequence and
    /// returns an enumerable of unique keys and their number of occurrences in the
    /// original sequence.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>, System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        // Each distinct key is paired with the number of elements that map to it, as
        // KeyValuePair<TKey, int>. For example, keys a, b and a give the pairs (a, 2) and (b, 1).
        return ValueEnumerableExtensions.CountBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 110, 52, 58, 239, 192, 177 }, new byte[] { 29, 91, 79, 157, 163, 212, 39, 244, 43, 178, 23, 30, 10, 17, 241, 87 }))), keySelector);
    }

    /// <summary>
    /// Applies a key generating selector method to each element of a sequence and
    /// returns an enumerable of unique keys and their number of occurrences in the
    /// original sequence using the specified <see cref="System.Collections.Generic.IEqualityComparer{T}" />
    /// to determine key equality.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.CountBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>, System.Collections.Generic.KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> keyComparer)
    {
        // Key equality is decided by keyComparer instead of the default comparer for TKey. The
        // comparer is passed through as given.
        return ValueEnumerableExtensions.CountBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 208, 139, 225, 151, 3, 3 }, new byte[] { 163, 228, 148, 229, 96, 102, 76, 205, 151, 74, 46, 40, 114, 232, 111, 239 }))), keySelector, keyComparer);
    }

    /// <summary>
    /// Returns the elements of the specified sequence or the type parameter's default value
    /// in a singleton collection if the sequence is empty.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">The sequence to return a default value for if it is empty.</param>
    public static ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromList<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this System.Collections.Generic.List<TSource> source)
    {
        // For an empty list, the sequence yields a single default(TSource), such as 0 for int or
        // null for a reference type. For a non-empty list, it yields the list's elements
        // unchanged.
        return ValueEnumerableExtensions.DefaultIfEmpty<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 24, 84, 121, 85, 42, 105 }, new byte[] { 107, 59, 12, 39, 73, 12, 39, 36, 39, 239, 178, 230, 175, 218, 52, 108 }))));
    }

    /// <summary>
    /// Returns the elements of the specified sequence or the specified value
    /// in a singleton collection if the sequence is empty.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">The sequence to return a default value for if it is empty.</param>
    /// <param name="defaultValue">The value to return if the sequence is empty.</param>
    public static ValueEnumerable<ZLinq.Linq.DefaultIfEmpty<ZLinq.Linq.FromList<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this System.Collections.Generic.List<TSource> source, TSource defaultValue)
    {
        // For an empty list, the sequence yields the given defaultValue once. For a non-empty
        // list, it yields the list's elements and the defaultValue is not used.
        return ValueEnumerableExtensions.DefaultIfEmpty<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 48, 148, 69, 168, 185, 75 }, new byte[] { 67, 251, 48, 218, 218, 46, 79, 21, 75, 129, 200, 78, 116, 95, 163, 41 }))), defaultValue);
    }

    /// <summary>
    /// Returns distinct elements from a sequence by using the default equality comparer to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">The sequence to remove duplicate elements from.</param>
    public static ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromList<TSource>, TSource>, TSource> Distinct<TSource>(this System.Collections.Generic.List<TSource> source)
    {
        // Duplicates are detected with the default equality comparer for TSource.
        return ValueEnumerableExtensions.Distinct<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 42, 35, 247, 215, 151, 78 }, new byte[] { 89, 76, 130, 165, 244, 43, 93, 70, 19, 226, 247, 254, 138, 85, 22, 23 }))));
    }

    /// <summary>
    /// Returns distinct elements from a sequence by using a specified <see cref="System.Collections.Generic.IEqualityComparer{T}" /> to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">The sequence to remove duplicate elements from.</param>
    /// <param name="comparer">An <see cref="System.Collections.Generic.IEqualityComparer{T}" /> to compare values.</param>
    public static ValueEnumerable<ZLinq.Linq.Distinct<ZLinq.Linq.FromList<TSource>, TSource>, TSource> Distinct<TSource>(this System.Collections.Generic.List<TSource> source, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        // Duplicates are detected with the given comparer instead of the default one for TSource.
        return ValueEnumerableExtensions.Distinct<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 3, 176, 78, 244, 115, 40 }, new byte[] { 112, 223, 59, 134, 16, 77, 238, 68, 24, 250, 226, 89, 204, 192, 230, 173 }))), comparer);
    }

    /// <summary>
    /// Returns distinct elements from a sequence according to a specified key selector function.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <typeparam name="TKey">
    /// The type of key to distinguish elements by.
    /// </typeparam>
    /// <param name="source">The sequence to remove duplicate elements from.</param>
    /// <param name="keySelector">A function to extract the key for each element.</param>
    public static ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector)
    {
        // Elements are compared by the key that keySelector extracts, not by the elements
        // themselves.
        return ValueEnumerableExtensions.DistinctBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 81, 152, 164, 137, 157, 41 }, new byte[] { 34, 247, 209, 251, 254, 76, 150, 69, 175, 163, 30, 213, 40, 11, 101, 154 }))), keySelector);
    }

    /// <summary>
    /// Returns distinct elements from a sequence according to a specified key selector function.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <typeparam name="TKey">
    /// The type of key to distinguish elements by.
    /// </typeparam>
    /// <param name="source">The sequence to remove duplicate elements from.</param>
    /// <param name="keySelector">A function to extract the key for each element.</param>
    /// <param name="comparer">An <see cref="System.Collections.Generic.IEqualityComparer{T}" /> to compare keys.</param>
    public static ValueEnumerable<ZLinq.Linq.DistinctBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this System.Collections.Generic.List<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IEqualityComparer<TKey> comparer)
    {
        // Keys extracted by keySelector are compared with the given comparer, which applies to
        // TKey values rather than to the elements.
        return ValueEnumerableExtensions.DistinctBy<ZLinq.Linq.FromList<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 139, 20, 100, 137, 210, 185 }, new byte[] { 248, 123, 17, 251, 177, 220, 196, 244, 219, 169, 82, 162, 2, 4, 62, 112 }))), keySelector, comparer);
    }

    /// <summary>
    /// Returns the element at a specified index in a sequence.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">An System.Collections.Generic.IEnumerable`1 to return an element from.</param>
    /// <param name="index">The zero-based index of the element to retrieve.</param>
    public static TSource ElementAt<TSource>(this System.Collections.Generic.List<TSource> source, int index)
    {
        // The index is zero-based, and how an index out of range is handled is left to ZLinq's
        // ElementAt. List<T> has no ElementAt instance method, so this extension binds directly.
        return ValueEnumerableExtensions.ElementAt<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 236, 117, 202, 77, 211, 53 }, new byte[] { 159, 26, 191, 63, 176, 80, 218, 154, 170, 144, 253, 232, 96, 196, 56, 51 }))), index);
    }

    /// <summary>
    /// Returns the element at a specified index in a sequence.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">An System.Collections.Generic.IEnumerable`1 to return an element from.</param>
    /// <param name="index">The zero-based index of the element to retrieve.</param>
    public static TSource ElementAt<TSource>(this System.Collections.Generic.List<TSource> source, System.Index index)
    {
        // The System.Index overload also accepts from-end indexes. On a 4-item list, ^1 selects
        // the item at position 3.
        return ValueEnumerableExtensions.ElementAt<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 19, 191, 95, 239, 69, 122 }, new byte[] { 96, 208, 42, 157, 38, 31, 42, 99, 66, 249, 170, 12, 94, 2, 186, 111 }))), index);
    }

    /// <summary>
    /// Returns the element at a specified index in a sequence or a default value if the index is out of range.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">An System.Collections.Generic.IEnumerable`1 to return an element from.</param>
    /// <param name="index">The zero-based index of the element to retrieve.</param>
    public static TSource ElementAtOrDefault<TSource>(this System.Collections.Generic.List<TSource> source, int index)
    {
        // This is the int-index variant that returns a default value for an out-of-range index
        // instead of failing.
        return ValueEnumerableExtensions.ElementAtOrDefault<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 127, 134, 76, 139, 18, 231 }, new byte[] { 12, 233, 57, 249, 113, 130, 62, 248, 121, 203, 215, 69, 83, 226, 61, 211 }))), index);
    }

    /// <summary>
    /// Returns the element at a specified index in a sequence or a default value if the index is out of range.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of source.
    /// </typeparam>
    /// <param name="source">An System.Collections.Generic.IEnumerable`1 to return an element from.</param>
    /// <param name="index">The zero-based index of the element to retrieve.</param>
    public static TSource ElementAtOrDefault<TSource>(this System.Collections.Generic.List<TSource> source, System.Index index)
    {
        // The System.Index form accepts from-end positions such as ^1, for the last element. An
        // out-of-range index returns default(TSource) instead of failing.
        return ValueEnumerableExtensions.ElementAtOrDefault<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 59, 247, 2, 162, 166, 204 }, new byte[] { 72, 152, 119, 208, 197, 169, 131, 221, 160, 197, 231, 157, 217, 129, 114, 18 }))), index);
    }

    /// <summary>
    /// Produces the set difference of two sequences by using the default equality comparer to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of the input sequences.
    /// </typeparam>
    /// <param name="first">A sequence whose elements that are not also in <paramref name="second" /> will be returned.</param>
    /// <param name="second">A sequence whose elements that also occur in the first sequence will cause those elements to be removed from the returned sequence.</param>
    public static ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this System.Collections.Generic.List<TSource> first, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // The set difference is taken against a struct ValueEnumerable second sequence, and only
        // the first list is null-checked.
        return ValueEnumerableExtensions.Except<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 75, 107, 193, 205, 73, 184 }, new byte[] { 56, 4, 180, 191, 42, 221, 1, 15, 198, 211, 110, 149, 3, 191, 132, 126 }))), second);
    }

    /// <summary>
    /// Produces the set difference of two sequences by using the specified <see cref="System.Collections.Generic.IEqualityComparer{T}" /> to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of the input sequences.
    /// </typeparam>
    /// <param name="first">A sequence whose elements that are not also in <paramref name="second" /> will be returned.</param>
    /// <param name="second">A sequence whose elements that also occur in the first sequence will cause those elements to be removed from the returned sequence.</param>
    /// <param name="comparer">An <see cref="System.Collections.Generic.IEqualityComparer{T}"/> to compare values.</param>
    public static ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>, TSource> Except<TEnumerator2, TSource>(this System.Collections.Generic.List<TSource> first, ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
    {
        // Membership in the second sequence is decided by the given comparer.
        return ValueEnumerableExtensions.Except<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 146, 100, 210, 141, 46, 45 }, new byte[] { 225, 11, 167, 255, 77, 72, 14, 75, 29, 87, 7, 234, 152, 188, 148, 34 }))), second, comparer);
    }

    /// <summary>
    /// Produces the set difference of two sequences by using the default equality comparer to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of the input sequences.
    /// </typeparam>
    /// <param name="first">A sequence whose elements that are not also in <paramref name="second" /> will be returned.</param>
    /// <param name="second">A sequence whose elements that also occur in the first sequence will cause those elements to be removed from the returned sequence.</param>
    public static ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromList<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this System.Collections.Generic.List<TSource> first, System.Collections.Generic.IEnumerable<TSource> second)
    {
        // The second sequence is a plain IEnumerable<TSource>, which ZLinq wraps as
        // FromEnumerable<TSource>. It is not null-checked here.
        return ValueEnumerableExtensions.Except<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 208, 104, 91, 124, 209, 241 }, new byte[] { 163, 7, 46, 14, 178, 148, 34, 204, 53, 133, 245, 119, 117, 197, 16, 22 }))), second);
    }

    /// <summary>
    /// Produces the set difference of two sequences by using the specified <see cref="System.Collections.Generic.IEqualityComparer{T}" /> to compare values.
    /// </summary>
    /// <typeparam name="TSource">
    /// The type of the elements of the input sequences.
    /// </typeparam>
    /// <param name="first">A sequence whose elements that are not also in <paramref name="second" /> will be returned.</param>
    /// <param name="second">A sequence whose elements that also occur in the first sequence will cause those elements to be removed from the returned sequence.</param>
    /// <param name="comparer">An <see cref="System.Collections.Generic.IEqualityComparer{T}"/> to compare values.</param>
    public static ValueEnumerable<ZLinq.Linq.Except<ZLinq.Linq.FromList<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Except<TSource>(this System.Collections.Generic.List<TSource> first, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer)
    {
        // This variant takes an IEnumerable<TSource> second sequence and compares elements with
        // the given comparer.
        return ValueEnumerableExtensions.Except<ZLinq.Linq.FromList<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 214, 191, 254, 82, 24, 116 }, new byte[] { 165, 208, 139, 32, 123, 17, 172, 111, 102, 60, 52, 137, 161, 215, 65, 70 }))), second, comparer);
    }

    /// <summary>
    /// Produces the set difference of two sequences according to a specified key selector function.
    /// Parameters provided as <see cref="System.Collections.Generic.IEnumerable{T}"/> will be enumerated lazily.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of the input sequences.</typeparam>
    /// <typeparam name="TKey">The type of the key returned by <paramref name="keySelector" /> function.</typeparam>
    /// <param name="first">A sequence whose elements that are not also in <paramref name="second" /> will be returned.</param>
    /// <param name="second">A sequence whose elements that also occur in the first sequence will cause those elements to be removed from the returned sequence.</param>
    /// <param name="keySelector">A function to extract the key for each element.</param>
    public static ValueEnumerable<ZLinq.Linq.ExceptBy<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>, TSource> ExceptBy<TEnumerator2, TSource, TKey>(this System.Collections.Generic.List<TSource> first, ValueEnumerable<TEnumerator2, TKey> second, System.Func<TSource, TKey> keySelector)
        where TEnumerator2 : struct, IValueEnumerator<TKey>, allows ref struct
    {
        // In ExceptBy, the second sequence holds keys of type TKey, not elements. An element of
        // the first list is excluded when keySelector returns a key that appears in that key
        // sequence.
        return ValueEnumerableExtensions.ExceptBy<ZLinq.Linq.FromList<TSource>, TEnumerator2, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(first ?? throw new ArgumentNullException(global::StringDecoder.Decode(new byte[] { 72, 136, 34, 158, 89, 39 }, new byte[] { 59, 231, 87, 236, 58, 66, 157, 116, 222, 96, 226, 149, 79, 141, 11, 255 }))), second, keySelector);
    }
}
