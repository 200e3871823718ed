using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZLinq.Linq;
#nullable enable
#pragma warning disable CS8767
namespace ZLinq.DropIn.Installer {
    internal static partial class ZLinqDropInExtensions
    {
        /// <summary>
        /// Correlates the elements of two sequences based on matching keys.
        /// </summary>
        /// <typeparam name="TEnumerator2">The type of inner source elements.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to join to.</param>
        /// <param name="inner">The sequence to join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<Join<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.Join<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Correlates the elements of two sequences based on matching keys.
        /// </summary>
        /// <typeparam name="TEnumerator2">The type of inner source elements.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to join to.</param>
        /// <param name="inner">The sequence to join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<Join<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.Join<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Correlates the elements of two sequences based on matching keys.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to join to.</param>
        /// <param name="inner">The sequence to join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<Join<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.Join<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Correlates the elements of two sequences based on matching keys.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to join to.</param>
        /// <param name="inner">The sequence to join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<Join<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.Join<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Creates a string from a sequence of strings by using a specified separator between each string.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TEnumerator">The type of inner enumerator of value source.</typeparam>
        /// <param name="source">The sequence to concatenate.</param>
        /// <param name="separator">The string to use as a separator.</param>
        /// <returns>A string that consists of the elements in value sequence delimited by the separator string.</returns>
        public static string JoinToString<TSource>(this Memory<TSource> source, string? separator) => ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), separator);
        /// <summary>
        /// Creates a string from a sequence of strings by using a specified separator between each string.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TEnumerator">The type of inner enumerator of value source.</typeparam>
        /// <param name="source">The sequence to concatenate.</param>
        /// <param name="separator">The string to use as a separator.</param>
        /// <returns>A string that consists of the elements in value sequence delimited by the separator string.</returns>
        public static string JoinToString<TSource>(this Memory<TSource> source, char separator) => ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), separator);
        /// <summary>
        /// Creates a string from a sequence of strings by using a specified separator between each string.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TEnumerator">The type of inner enumerator of value source.</typeparam>
        /// <param name="source">The sequence to concatenate.</param>
        /// <param name="separator">The string to use as a separator.</param>
        /// <returns>A string that consists of the elements in value sequence delimited by the separator string.</returns>
        public static string JoinToString<TSource>(this Memory<TSource> source, scoped ReadOnlySpan<char> separator) => ValueEnumerableExtensions.JoinToString<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), separator);
        /// <summary>
        /// Returns the last element of a sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the last element of.</param>
        /// <returns>The value at the last position in the source sequence.</returns>
        public static TSource Last<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Last<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the last element of a sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return an element from.</param>
        /// <param name="predicate">A function to test each element for a condition.</param>
        /// <returns>The value at the last position in the source sequence that passes the predicate.</returns>
        public static TSource Last<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.Last<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);
        /// <summary>
        /// Returns the last element of a sequence, or a default value if the sequence contains no elements.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the last element of.</param>
        /// <returns>default if the source sequence is empty; otherwise, the last element in the System.Collections.Generic.IEnumerable`1.</returns>
        public static TSource? LastOrDefault<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the last element of a sequence, or a specified default value if the sequence contains no elements.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the last element of.</param>
        /// <param name="defaultValue">The value to return if the sequence is empty.</param>
        /// <returns>defaultValue if the source sequence is empty; otherwise, the last element in the System.Collections.Generic.IEnumerable`1.</returns>
        public static TSource? LastOrDefault<TSource>(this Memory<TSource> source, TSource? defaultValue) => ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), defaultValue);
        /// <summary>
        /// Returns the last element of a sequence that satisfies a specified condition or a default value if no such element is found.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return an element from.</param>
        /// <param name="predicate">A function to test each element for a condition.</param>
        /// <returns>default if the sequence is empty or if no elements pass the test in the predicate function; otherwise, the last element that passes the test in the predicate function.</returns>
        public static TSource? LastOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);
        /// <summary>
        /// Returns the last element of a sequence that satisfies a specified condition or a default value if no such element is found.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return an element from.</param>
        /// <param name="predicate">A function to test each element for a condition.</param>
        /// <param name="defaultValue">The value to return if the sequence is empty or if no elements pass the test in the predicate function.</param>
        /// <returns>defaultValue if the sequence is empty or if no elements pass the test in the predicate function; otherwise, the last element that passes the test in the predicate function.</returns>
        public static TSource? LastOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate, TSource? defaultValue) => ValueEnumerableExtensions.LastOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate, defaultValue);
        /// <summary>
        /// Produces the left outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to left join to.</param>
        /// <param name="inner">The sequence to left join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<LeftJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Produces the left outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to left join to.</param>
        /// <param name="inner">The sequence to left join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<LeftJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Produces the left outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to left join to.</param>
        /// <param name="inner">The sequence to left join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<LeftJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Produces the left outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to left join to.</param>
        /// <param name="inner">The sequence to left join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<LeftJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Returns an Int64 that represents the total number of elements.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TEnumerator">The type of inner enumerator of value source.</typeparam>
        /// <param name="source">source to get length number from.</param>
        /// <returns>The number of elements.</returns>
        public static long LongCount<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns an Int64 that represents the total number of elements.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TEnumerator">The type of inner enumerator of value source.</typeparam>
        /// <param name="source">source to filter and get length number from.</param>
        /// <param name="predicate">The predicate used to test elements.</param>
        /// <returns>The number of matched elements.</returns>
        public static long LongCount<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.LongCount<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);
        /// <summary>
        /// Invokes a transform function on each element of a sequence and returns the maximum resulting value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the value returned by selector.</typeparam>
        /// <param name="source">A sequence of values to determine the maximum value of.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>The maximum value in the sequence.</returns>
        public static TResult? Max<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Max<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Returns the maximum value in a generic sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values to determine the maximum value of.</param>
        /// <returns>The maximum value in the sequence.</returns>
        public static TSource? Max<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Max<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the maximum value in a generic sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values to determine the maximum value of.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>The maximum value in the sequence.</returns>
        public static TSource? Max<TSource>(this Memory<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Max<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), comparer);
        /// <summary>
        /// Returns the element in value generic sequence that has the maximum key value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values to determine the maximum value of.</param>
        /// <param name="keySelector">A function to extract the key for each element.</param>
        /// <returns>The value with the maximum key value.</returns>
        public static TSource? MaxBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MaxBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);
        /// <summary>
        /// Returns the element in value generic sequence that has the maximum key value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values to determine the maximum value of.</param>
        /// <param name="keySelector">A function to extract the key for each element.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>The value with the maximum key value.</returns>
        public static TSource? MaxBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.MaxBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);
        /// <summary>
        /// Invokes a transform function on each element of a sequence and returns the minimum resulting value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the value returned by selector.</typeparam>
        /// <param name="source">A sequence of values to determine the minimum value of.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>The minimum value in the sequence.</returns>
        public static TResult? Min<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Min<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Returns the minimum value in a generic sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values to determine the minimum value of.</param>
        /// <returns>The minimum value in the sequence.</returns>
        public static TSource? Min<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Min<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the minimum value in a generic sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values to determine the minimum value of.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>The minimum value in the sequence.</returns>
        public static TSource? Min<TSource>(this Memory<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Min<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), comparer);
        /// <summary>
        /// Returns the element in value generic sequence that has the minimum key value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values to determine the minimum value of.</param>
        /// <param name="keySelector">A function to extract the key for each element.</param>
        /// <returns>The value with the minimum key value.</returns>
        public static TSource? MinBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.MinBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);
        /// <summary>
        /// Returns the element in value generic sequence that has the minimum key value.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values to determine the minimum value of.</param>
        /// <param name="keySelector">A function to extract the key for each element.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>The value with the minimum key value.</returns>
        public static TSource? MinBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.MinBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);
        /// <summary>
        /// Sorts the elements of a sequence in ascending order.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <returns>An enumerable whose elements are sorted in ascending order.</returns>
        /// <remarks>Apply <see cref="DefaultComparer{T}" /> comparer.</remarks>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TSource>, TSource> Order<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Order<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Sorts the elements of a sequence in ascending order by using a specified comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="comparer">An <see cref="IComparer{Int32}" /> to compare keys.</param>
        /// <returns>An enumerable whose elements are sorted according to a comparer.</returns>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TSource>, TSource> Order<TSource>(this Memory<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.Order<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), comparer);
        /// <summary>
        /// Sorts the elements of a sequence in descending order.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <returns>An enumerable whose elements are sorted in descending order according to a key.</returns>
        /// <remarks>Apply <see cref="DefaultComparer{T}" /> comparer.</remarks>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.OrderDescending<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Sorts the elements of a sequence in descending order by using a specified comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="comparer">An <see cref="IComparer{Int32}" /> to compare keys.</param>
        /// <returns>An enumerable whose elements are sorted in descending order according to a comparer.</returns>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this Memory<TSource> source, IComparer<TSource>? comparer) => ValueEnumerableExtensions.OrderDescending<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), comparer);
        /// <summary>
        /// Sorts the elements of a sequence in ascending order according to a key.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="keySelector">A function to extract a key from an element.</param>
        /// <returns>An enumerable whose elements are sorted according to a key.</returns>
        /// <remarks>Apply <see cref="DefaultComparer{T}" /> comparer.</remarks>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);
        /// <summary>
        /// Sorts the elements of a sequence in ascending order according to a key and by using a specified comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="keySelector">A function to extract a key from an element.</param>
        /// <param name="comparer">An <see cref="IComparer{Int32}" /> to compare keys.</param>
        /// <returns>An enumerable whose elements are sorted according to a key.</returns>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);
        /// <summary>
        /// Sorts the elements of a sequence in descending order according to a key.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="keySelector">A function to extract a key from an element.</param>
        /// <returns>An enumerable whose elements are sorted in descending order according to a key.</returns>
        /// <remarks>Apply <see cref="DefaultComparer{T}" /> comparer.</remarks>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector) => ValueEnumerableExtensions.OrderByDescending<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector);
        /// <summary>
        /// Sorts the elements of a sequence in descending order by using a specified comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TKey">The type of key to compare elements by.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="keySelector">A function to extract a key from an element.</param>
        /// <param name="comparer">An <see cref="IComparer{Int32}" /> to compare keys.</param>
        /// <returns>An enumerable whose elements are sorted in descending order according to a key.</returns>
        public static ValueEnumerable<OrderBy<FromMemory<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer) => ValueEnumerableExtensions.OrderByDescending<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>(ValueEnumerable.AsValueEnumerable<TSource>(source), keySelector, comparer);
        /// <summary>
        /// Adds a value to the beginning of the sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <param name="element">The value to prepend to source.</param>
        /// <returns>A new sequence that begins with element.</returns>
        public static ValueEnumerable<Prepend<FromMemory<TSource>, TSource>, TSource> Prepend<TSource>(this Memory<TSource> source, TSource element) => ValueEnumerableExtensions.Prepend<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), element);
        /// <summary>
        /// Inverts the order of the elements in a sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values to reverse.</param>
        /// <returns>A sequence whose elements correspond to those of the input sequence in reverse order.</returns>
        public static ValueEnumerable<Reverse<FromMemory<TSource>, TSource>, TSource> Reverse<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Reverse<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Produces the right outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of inner source elements.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to right join to.</param>
        /// <param name="inner">The sequence to right join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<RightJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Produces the right outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of inner source elements.</typeparam>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to right join to.</param>
        /// <param name="inner">The sequence to right join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<RightJoin<FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct => ValueEnumerableExtensions.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Produces the right outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to right join to.</param>
        /// <param name="inner">The sequence to right join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <returns>Apply <see cref="DefaultComparer{T}" /> comparer.</returns>
        public static ValueEnumerable<RightJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector) => ValueEnumerableExtensions.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector);
        /// <summary>
        /// Produces the right outer join of two sequences based on matching keys, using default comparer.
        /// </summary>
        /// <typeparam name="TOuter">The type of outer source elements.</typeparam>
        /// <typeparam name="TInner">The type of inner source elements.</typeparam>
        /// <typeparam name="TKey">The type of keys.</typeparam>
        /// <typeparam name="TResult">The type of result elements.</typeparam>
        /// <param name="source">The sequence to right join to.</param>
        /// <param name="inner">The sequence to right join with.</param>
        /// <param name="outerKeySelector">A function to extract the join key from each element of the first sequence.</param>
        /// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
        /// <param name="resultSelector">A function to create a result element from two matching elements.</param>
        /// <param name="comparer">An <see cref="IEqualityComparer{TKey}" /> to use to hash keys.</param>
        public static ValueEnumerable<RightJoin<FromMemory<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this Memory<TOuter> source, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer) => ValueEnumerableExtensions.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TOuter, TInner, TKey, TResult>(ValueEnumerable.AsValueEnumerable<TOuter>(source), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        /// <summary>
        /// Projects each element of a sequence into a new form.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the value returned by selector.</typeparam>
        /// <param name="source">A sequence of values to invoke a transform function on.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the transform function on each element of source.</returns>
        public static ValueEnumerable<Select<FromMemory<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector) => ValueEnumerableExtensions.Select<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence into a new form by incorporating the element's index.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the value returned by selector.</typeparam>
        /// <param name="source">A sequence of values to invoke a transform function on.</param>
        /// <param name="selector">A transform function to apply to each element; the second parameter represents the index of the element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the transform function on each element of source.</returns>
        public static ValueEnumerable<Select2<FromMemory<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this Memory<TSource> source, Func<TSource, int, TResult> selector) => ValueEnumerableExtensions.Select<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt; and flattens the resulting sequences into one sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of source enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the sequence returned by selector.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
        public static ValueEnumerable<SelectMany<FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this Memory<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt; and flattens the resulting sequences into one sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of source enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the sequence returned by selector.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
        public static ValueEnumerable<SelectMany2<FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this Memory<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt;, flattens the resulting sequences into one sequence, and invokes a result selector on each element therein.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of source enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TCollection">The type of the intermediate elements collected by collectionSelector.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the resulting sequence.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="collectionSelector">A transform function to apply to each element of the input sequence.</param>
        /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
        public static ValueEnumerable<SelectMany3<FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), collectionSelector, resultSelector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt;, flattens the resulting sequences into one sequence, and invokes a result selector on each element therein.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of source enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TCollection">The type of the intermediate elements collected by collectionSelector.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the resulting sequence.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="collectionSelector">A transform function to apply to each element of the input sequence.</param>
        /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
        public static ValueEnumerable<SelectMany4<FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), collectionSelector, resultSelector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt; and flattens the resulting sequences into one sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the sequence returned by selector.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
        public static ValueEnumerable<SelectMany<FromMemory<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this Memory<TSource> source, Func<TSource, IEnumerable<TResult>> selector) => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt; and flattens the resulting sequences into one sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the sequence returned by selector.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="selector">A transform function to apply to each element.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
        public static ValueEnumerable<SelectMany2<FromMemory<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this Memory<TSource> source, Func<TSource, int, IEnumerable<TResult>> selector) => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), selector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt;, flattens the resulting sequences into one sequence, and invokes a result selector on each element therein.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TCollection">The type of the intermediate elements collected by collectionSelector.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the resulting sequence.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="collectionSelector">A transform function to apply to each element of the input sequence.</param>
        /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
        public static ValueEnumerable<SelectMany3<FromMemory<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), collectionSelector, resultSelector);
        /// <summary>
        /// Projects each element of a sequence to an IEnumerable&lt;T&gt;, flattens the resulting sequences into one sequence, and invokes a result selector on each element therein.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <typeparam name="TCollection">The type of the intermediate elements collected by collectionSelector.</typeparam>
        /// <typeparam name="TResult">The type of the elements of the resulting sequence.</typeparam>
        /// <param name="source">A sequence of values to project.</param>
        /// <param name="collectionSelector">A transform function to apply to each element of the input sequence.</param>
        /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
        /// <returns>An enumerable whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
        public static ValueEnumerable<SelectMany4<FromMemory<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, int, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => ValueEnumerableExtensions.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>(ValueEnumerable.AsValueEnumerable<TSource>(source), collectionSelector, resultSelector);
        /// <summary>
        /// Determines whether two sequences are equal by comparing their elements by using a specified <see cref="IEqualityComparer{Int32}" />.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence to compare to second.</param>
        /// <param name="second">A sequence to compare to the first sequence.</param>
        /// <returns>true if the two source sequences are of equal length and their corresponding elements are equal according to comparer; otherwise, false.</returns>
        public static bool SequenceEqual<TSource>(this Memory<TSource> source, IEnumerable<TSource> second) => ValueEnumerableExtensions.SequenceEqual<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second);
        /// <summary>
        /// Determines whether two sequences are equal by comparing their elements by using a specified <see cref="IEqualityComparer{Int32}" />.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence to compare to second.</param>
        /// <param name="second">A sequence to compare to the first sequence.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>true if the two source sequences are of equal length and their corresponding elements are equal according to comparer; otherwise, false.</returns>
        public static bool SequenceEqual<TSource>(this Memory<TSource> source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerableExtensions.SequenceEqual<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, comparer);
        /// <summary>
        /// Determines whether two sequences are equal by comparing their elements by using a specified <see cref="IEqualityComparer{Int32}" />.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of second sequence elements.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence to compare to second.</param>
        /// <param name="second">A sequence to compare to the first sequence.</param>
        /// <returns>true if the two source sequences are of equal length and their corresponding elements are equal according to comparer; otherwise, false.</returns>
        public static bool SequenceEqual<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.SequenceEqual<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second);
        /// <summary>
        /// Determines whether two sequences are equal by comparing their elements by using a specified <see cref="IEqualityComparer{Int32}" />.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TEnumerator2">The type of second sequence elements.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence to compare to second.</param>
        /// <param name="second">A sequence to compare to the first sequence.</param>
        /// <param name="comparer">The comparer.</param>
        /// <returns>true if the two source sequences are of equal length and their corresponding elements are equal according to comparer; otherwise, false.</returns>
        public static bool SequenceEqual<TEnumerator2, TSource>(this Memory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerableExtensions.SequenceEqual<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), second, comparer);
        /// <summary>
        /// Shuffles elements in the sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence of values.</param>
        /// <returns>An enumerable whose elements are shuffled.</returns>
        public static ValueEnumerable<Shuffle<FromMemory<TSource>, TSource>, TSource> Shuffle<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Shuffle<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the only element of a sequence, and throws an exception if there is not exactly one element in the sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the single element of.</param>
        /// <returns>The single element of the input sequence.</returns>
        public static TSource Single<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.Single<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the only element of a sequence that satisfies a specified condition, and throws an exception if more than one such element exists.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return a single element from.</param>
        /// <param name="predicate">A function to test an element for a condition.</param>
        /// <returns>The single element of the input sequence that satisfies the condition in predicate.</returns>
        public static TSource Single<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.Single<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);
        /// <summary>
        /// Returns the only element of a sequence, or a default value if the sequence is empty; this method throws an exception if there is more than one element in the sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the single element of.</param>
        /// <returns>The single element of the input sequence, or default if the sequence contains no elements.</returns>
        public static TSource? SingleOrDefault<TSource>(this Memory<TSource> source) => ValueEnumerableExtensions.SingleOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source));
        /// <summary>
        /// Returns the only element of a sequence, or a specified default value if the sequence is empty; this method throws an exception if there is more than one element in the sequence.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return the single element of.</param>
        /// <param name="defaultValue">default value if source is empty.</param>
        /// <returns>The single element of the input sequence, or defaultValue if the sequence contains no elements.</returns>
        public static TSource? SingleOrDefault<TSource>(this Memory<TSource> source, TSource? defaultValue) => ValueEnumerableExtensions.SingleOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), defaultValue);
        /// <summary>
        /// Returns the only element of a sequence that satisfies a specified condition or a default value if no such element exists; this method throws an exception if more than one element satisfies the condition.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return a single element from.</param>
        /// <param name="predicate">A function to test an element for a condition.</param>
        /// <returns>The single element of the input sequence that satisfies the condition in predicate, or default if no such element is found.</returns>
        public static TSource? SingleOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate) => ValueEnumerableExtensions.SingleOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate);
        /// <summary>
        /// Returns the only element of a sequence that satisfies a specified condition or a default value if no such element exists; this method throws an exception if more than one element satisfies the condition.
        /// </summary>
        /// <typeparam name="TEnumerator">The type of inner enumerator.</typeparam>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">The sequence to return a single element from.</param>
        /// <param name="predicate">A function to test an element for a condition.</param>
        /// <param name="defaultValue">default value if source is empty.</param>
        /// <returns>The single element of the input sequence that satisfies the condition in predicate, or defaultValue if no such element is found.</returns>
        public static TSource? SingleOrDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate, TSource? defaultValue) => ValueEnumerableExtensions.SingleOrDefault<ZLinq.Linq.FromMemory<TSource>, TSource>(ValueEnumerable.AsValueEnumerable<TSource>(source), predicate, defaultValue);
    }
}
#pragma warning restore CS8767
#nullable restore
