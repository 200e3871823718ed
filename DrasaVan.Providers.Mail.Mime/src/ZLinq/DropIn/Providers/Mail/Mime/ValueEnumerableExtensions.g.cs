using System;
using System.Collections.Generic;

namespace ZLinq.DropIn.Providers.Mail.Mime;

internal static partial class ArrayEnumerableExtensions
{
    /// <summary>
    /// <para>Sorts the elements of a sequence in descending order according to a key.</para>
    /// </summary>
    /// <returns>An AsValueEnumerable&lt;OrderByDescending&lt;TSource, TKey&gt;&gt; whose element count is the same as that of the input collection and whose elements are sorted according to a key in descending order.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="keySelector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> MemoryOrderByDescending<TSource, TKey>(this Memory<TSource> source, Func<TSource, TKey> keySelector, IComparer<TKey>? comparer)
        => ValueEnumerable.AsValueEnumerable(source).OrderByDescending(keySelector, comparer);

    /// <summary>
    /// <para>Adds a value to the beginning of the sequence.</para>
    /// </summary>
    /// <param name="element">The value to prepend to source.</param>
    /// <returns>
    /// <para>A AsValueEnumerable&lt;Prepend&lt;TSource&gt;&gt; whose elements are the specified element followed by a copy of the specified sequence.</para>
    /// </returns>
    public static ValueEnumerable<ZLinq.Linq.Prepend<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryPrepend<TSource>(this Memory<TSource> source, TSource element)
        => ValueEnumerable.AsValueEnumerable(source).Prepend(element);

    /// <summary>
    /// <para>Inverts the order of the elements in a sequence.</para>
    /// </summary>
    /// <param name="source">A sequence of values to reverse.</param>
    /// <returns>A AsValueEnumerable&lt;Reverse&lt;TSource&gt;&gt; whose elements correspond to those of the input sequence in reverse order.</returns>
    public static ValueEnumerable<ZLinq.Linq.Reverse<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryReverse<TSource>(this Memory<TSource> source)
        => ValueEnumerable.AsValueEnumerable(source).Reverse();

    /// <summary>
    /// <para>Correlates the elements of two sequences based on key equality.</para>
    /// </summary>
    /// <param name="outer">The first sequence to join.</param>
    /// <param name="inner">The sequence to join to the first sequence.</param>
    /// <returns>An AsValueEnumerable&lt;RightJoin&lt;TOuter, TInner, TKey, TResult&gt;&gt; that contains elements of type TResult that are obtained by joining two sequences.</returns>
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> MemoryRightJoinEnumerator<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(outer).RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// <para>Correlates the elements of two sequences based on key equality. A specified System.Collections.Generic.IEqualityComparer&lt;T&gt; is used to compare keys.</para>
    /// </summary>
    /// <param name="outer">The first sequence to join.</param>
    /// <param name="inner">The sequence to join to the first sequence.</param>
    /// <param name="comparer">An System.Collections.Generic.IEqualityComparer&lt;T&gt; to hash and compare keys.</param>
    /// <returns>An AsValueEnumerable&lt;RightJoin&lt;TOuter, TInner, TKey, TResult&gt;&gt; that contains elements of type TResult that are obtained by joining two sequences.</returns>
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> MemoryRightJoinEnumeratorWithComparer<TEnumerator2, TOuter, TInner, TKey, TResult>(this Memory<TOuter> outer, ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(outer).RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// <para>Correlates the elements of two sequences based on key equality.</para>
    /// </summary>
    /// <param name="outer">The first sequence to join.</param>
    /// <param name="inner">The sequence to join to the first sequence.</param>
    /// <returns>An AsValueEnumerable&lt;RightJoin&lt;TOuter, TInner, TKey, TResult&gt;&gt; that contains elements of type TResult that are obtained by joining two sequences.</returns>
    /// <exception cref="ArgumentNullException"><para><paramref name="inner"/> is null.</para></exception>
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> MemoryRightJoinEnumerable<TOuter, TInner, TKey, TResult>(this Memory<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        => ValueEnumerable.AsValueEnumerable(outer).RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector);

    /// <summary>
    /// <para>Correlates the elements of two sequences based on key equality. A specified System.Collections.Generic.IEqualityComparer&lt;T&gt; is used to compare keys.</para>
    /// </summary>
    /// <param name="outer">The first sequence to join.</param>
    /// <param name="inner">The sequence to join to the first sequence.</param>
    /// <param name="comparer">An System.Collections.Generic.IEqualityComparer&lt;T&gt; to hash and compare keys.</param>
    /// <returns>An AsValueEnumerable&lt;RightJoin&lt;TOuter, TInner, TKey, TResult&gt;&gt; that contains elements of type TResult that are obtained by joining two sequences.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="inner"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> MemoryRightJoinEnumerableWithComparer<TOuter, TInner, TKey, TResult>(this Memory<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
        => ValueEnumerable.AsValueEnumerable(outer).RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);

    /// <summary>
    /// <para>Projects each element of a sequence into a new form.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>An AsValueEnumerable&lt;Select&lt;TSource, TResult&gt;&gt; whose elements are the result of invoking the transform function on each element of source.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.Select<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> MemorySelect<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector)
        => ValueEnumerable.AsValueEnumerable(source).Select(selector);

    /// <summary>
    /// <para>Projects each element of a sequence into a new form by incorporating the element's index.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each source element; the second parameter of the function represents the index of the source element.</param>
    /// <returns>AsValueEnumerable&lt;Select&lt;TSource, TResult&gt;&gt; whose elements are the result of invoking the transform function on each element of source.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.Select2<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> MemorySelectWithIndex<TSource, TResult>(this Memory<TSource> source, Func<TSource, int, TResult> selector)
        => ValueEnumerable.AsValueEnumerable(source).Select(selector);

    /// <summary>
    /// <para>For each element of a sequence, selects a sequence and flattens the resulting sequences into one sequence.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany&lt;TSource, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> MemorySelectManyEnumerator<TEnumerator2, TSource, TResult>(this Memory<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector)
        where TEnumerator2 : struct, IValueEnumerator<TResult>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(selector);

    /// <summary>
    /// <para>For each element of a sequence, selects a sequence and flattens the resulting sequences into one sequence.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany2&lt;TSource, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> MemorySelectManyWithIndex<TEnumerator2, TSource, TResult>(this Memory<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector)
        where TEnumerator2 : struct, IValueEnumerator<TResult>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(selector);

    /// <summary>
    /// <para>For each element of a sequence, selects a sequence and flattens the resulting sequences into one sequence. It provides a result selector function to incorporate the element's index.</para>
    /// </summary>
    /// <param name="collectionSelector">A transform function to apply to each element.</param>
    /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany3&lt;TSource, TCollection, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="collectionSelector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> MemorySelectManyWithCollection<TEnumerator2, TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TCollection>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(collectionSelector, resultSelector);

    /// <summary>
    /// <para>For each element of a sequence, selects a sequence and flattens the resulting sequences into one sequence. It provides a result selector function to incorporate the element's index.</para>
    /// </summary>
    /// <param name="collectionSelector">A transform function to apply to each element.</param>
    /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany4&lt;TSource, TCollection, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="collectionSelector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> MemorySelectManyWithCollectionAndIndex<TEnumerator2, TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        where TEnumerator2 : struct, IValueEnumerator<TCollection>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(collectionSelector, resultSelector);

    /// <summary>
    /// <para>For each element of a sequence, selects enumerable&lt;TResult&gt; and flattens the resulting sequences into one sequence.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany&lt;TSource, enumerable&lt;TResult&gt;&gt;&gt; whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> MemorySelectManyEnumerable<TSource, TResult>(this Memory<TSource> source, Func<TSource, IEnumerable<TResult>> selector)
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(selector);

    /// <summary>
    /// <para>For each element of a sequence, selects enumerable&lt;TResult&gt; and flattens the resulting sequences into one sequence.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany2&lt;TSource, enumerable&lt;TResult&gt;&gt;&gt; whose elements are the result of invoking the one-to-many transform function on each element of the input sequence.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="selector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> MemorySelectManyEnumerableWithIndex<TSource, TResult>(this Memory<TSource> source, Func<TSource, int, IEnumerable<TResult>> selector)
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(selector);

    /// <summary>
    /// <para>For each element of a sequence, selects enumerable&lt;TCollection&gt; and flattens the resulting sequences into one sequence. It provides a result selector function to incorporate the element's index.</para>
    /// </summary>
    /// <param name="collectionSelector">A transform function to apply to each element.</param>
    /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany3&lt;TSource, enumerable&lt;TCollection&gt;, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="collectionSelector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>, TResult> MemorySelectManyEnumerableWithCollection<TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(collectionSelector, resultSelector);

    /// <summary>
    /// <para>For each element of a sequence, selects enumerable&lt;TCollection&gt; and flattens the resulting sequences into one sequence. It provides a result selector function to incorporate the element's index.</para>
    /// </summary>
    /// <param name="collectionSelector">A transform function to apply to each element.</param>
    /// <param name="resultSelector">A transform function to apply to each element of the intermediate sequence.</param>
    /// <returns>A AsValueEnumerable&lt;SelectMany4&lt;TSource, enumerable&lt;TCollection&gt;, TResult&gt;&gt; whose elements are the result of invoking the one-to-many transform function collectionSelector on each element of source and then mapping each of those sequence elements and their corresponding source element to a result element.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="collectionSelector"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>, TResult> MemorySelectManyEnumerableWithCollectionAndIndex<TSource, TCollection, TResult>(this Memory<TSource> source, Func<TSource, int, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        => ValueEnumerable.AsValueEnumerable(source).SelectMany(collectionSelector, resultSelector);

    /// <summary>
    /// <para>Determines whether two sequences are equal according to the default equality comparer for the type.</para>
    /// </summary>
    /// <param name="second">The sequence to compare to the first sequence.</param>
    /// <exception cref="ArgumentNullException"><paramref name="second"/> is null.</exception>
    public static bool MemorySequenceEqual<TSource>(this Memory<TSource> first, IEnumerable<TSource> second)
        => ValueEnumerable.AsValueEnumerable(first).SequenceEqual(second);

    /// <summary>
    /// <para>Determines whether two sequences are equal according to the specified <paramref name="comparer"/> or default equality comparer for the type.</para>
    /// </summary>
    /// <param name="second">The sequence to compare to the first sequence.</param>
    /// <param name="comparer">An System.Collections.Generic.IEqualityComparer&lt;T&gt; to use to compare elements.</param>
    /// <exception cref="ArgumentNullException"><paramref name="second"/> is null.</exception>
    public static bool MemorySequenceEqualWithComparer<TSource>(this Memory<TSource> first, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
        => ValueEnumerable.AsValueEnumerable(first).SequenceEqual(second, comparer);

    /// <summary>
    /// <para>Determines whether two sequences are equal according to the default equality comparer for the type.</para>
    /// </summary>
    /// <param name="second">The sequence to compare to the first sequence.</param>
    public static bool MemorySequenceEqualEnumerator<TEnumerator2, TSource>(this Memory<TSource> first, ValueEnumerable<TEnumerator2, TSource> second)
        where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(first).SequenceEqual(second);

    /// <summary>
    /// <para>Determines whether two sequences are equal according to the specified <paramref name="comparer"/> or default equality comparer for the type.</para>
    /// </summary>
    /// <param name="second">The sequence to compare to the first sequence.</param>
    /// <param name="comparer">An System.Collections.Generic.IEqualityComparer&lt;T&gt; to use to compare elements.</param>
    public static bool MemorySequenceEqualEnumeratorWithComparer<TEnumerator2, TSource>(this Memory<TSource> first, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
        where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
    , allows ref struct
#endif
        => ValueEnumerable.AsValueEnumerable(first).SequenceEqual(second, comparer);

    /// <summary>
    /// <para>Randomly permute the values in a collection.</para>
    /// </summary>
    /// <param name="collection">The collection to permute.</param>
    /// <returns>The enumerator with the values randomly sorted.</returns>
    public static ValueEnumerable<ZLinq.Linq.Shuffle<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryShuffle<TSource>(this Memory<TSource> collection)
        => ValueEnumerable.AsValueEnumerable(collection).Shuffle();

    /// <summary>
    /// <para>Returns the only element of a sequence, and throws an exception if there is not exactly one element in the sequence.</para>
    /// </summary>
    /// <returns>TSource.</returns>
    /// <exception cref="InvalidOperationException">The input sequence contains more than one element. -or- The input sequence is empty.</exception>
    public static TSource MemorySingle<TSource>(this Memory<TSource> source)
        => ValueEnumerable.AsValueEnumerable(source).Single();

    /// <summary>
    /// <para>Returns the only element of a sequence that satisfies a specified condition, and throws an exception if more than one such element exists.</para>
    /// </summary>
    /// <param name="predicate">A function to test an element for a condition.</param>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    /// <exception cref="InvalidOperationException">No element satisfies the condition in <paramref name="predicate"/>. -or-More than one element satisfies the condition in <paramref name="predicate"/>. -or- The source sequence is empty.</exception>
    public static TSource MemorySingleWithPredicate<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).Single(predicate);

    /// <summary>
    /// <para>Returns the only element of a sequence, or a default value if the sequence is empty; this method throws an exception if there is more than one element in the sequence.</para>
    /// </summary>
    /// <returns>TSource.</returns>
    /// <exception cref="InvalidOperationException">The input sequence contains more than one element.</exception>
    public static TSource? MemorySingleOrDefault<TSource>(this Memory<TSource> source)
        => ValueEnumerable.AsValueEnumerable(source).SingleOrDefault();

    /// <summary>
    /// <para>Returns the only element of a sequence, or the specified default value if the sequence is empty; this method throws an exception if there is more than one element in the sequence.</para>
    /// </summary>
    /// <param name="defaultValue">The default value to return if the sequence is empty.</param>
    /// <returns>The only element of the input sequence, or defaultValue if the sequence is empty.</returns>
    /// <exception cref="InvalidOperationException">The input sequence contains more than one element.</exception>
    public static TSource MemorySingleOrDefaultWithDefault<TSource>(this Memory<TSource> source, TSource defaultValue)
        => ValueEnumerable.AsValueEnumerable(source).SingleOrDefault(defaultValue);

    /// <summary>
    /// <para>Returns the only element of a sequence that satisfies a specified condition or a default value if no such element exists; this method throws an exception if more than one element satisfies the condition.</para>
    /// </summary>
    /// <param name="predicate">A function to test an element for a condition.</param>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    /// <exception cref="InvalidOperationException">More than one element satisfies the condition in <paramref name="predicate"/>.</exception>
    public static TSource? MemorySingleOrDefaultWithPredicate<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).SingleOrDefault(predicate);

    /// <summary>
    /// <para>Returns the only element of a sequence that satisfies a specified condition or a default value if no such element exists; this method throws an exception if more than one element satisfies the condition.</para>
    /// </summary>
    /// <param name="predicate">A function to test an element for a condition.</param>
    /// <param name="defaultValue">The default value to return if the sequence is empty.</param>
    /// <returns>The only element of the input sequence that satisfies the condition, or defaultValue if no such element is found.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    /// <exception cref="InvalidOperationException">More than one element satisfies the condition in <paramref name="predicate"/>.</exception>
    public static TSource MemorySingleOrDefaultWithPredicateAndDefault<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate, TSource defaultValue)
        => ValueEnumerable.AsValueEnumerable(source).SingleOrDefault(predicate, defaultValue);

    /// <summary>
    /// <para>Bypasses a specified number of elements in a sequence and then returns the remaining elements.</para>
    /// </summary>
    /// <param name="source">The sequence to return elements from.</param>
    /// <param name="count">The number of elements to skip before returning the remaining elements.</param>
    /// <returns>A AsValueEnumerable&lt;Skip&lt;TSource&gt;&gt; that contains elements that occur after the specified index in the input sequence.</returns>
    public static ValueEnumerable<ZLinq.Linq.Skip<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemorySkip<TSource>(this Memory<TSource> source, int count)
        => ValueEnumerable.AsValueEnumerable(source).Skip(count);

    /// <summary>
    /// <para>Returns a new enumerable collection that contains the elements from source with the last count elements of the source collection omitted.</para>
    /// </summary>
    /// <param name="source">The source enumerable to return elements from.</param>
    /// <param name="count">The number of elements to omit from the end of the collection.</param>
    /// <returns>A AsValueEnumerable&lt;SkipLast&lt;TSource&gt;&gt; that contains the elements from source minus the last count elements of the source collection.</returns>
    public static ValueEnumerable<ZLinq.Linq.SkipLast<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemorySkipLast<TSource>(this Memory<TSource> source, int count)
        => ValueEnumerable.AsValueEnumerable(source).SkipLast(count);

    /// <summary>
    /// <para>Bypasses elements in a sequence as long as a specified condition is true and then returns the remaining elements.</para>
    /// </summary>
    /// <param name="predicate">A function to test each element for a condition.</param>
    /// <returns>A AsValueEnumerable&lt;SkipWhile&lt;TSource&gt;&gt; that contains the elements from the input sequence starting at the first element in the linear series that does not pass the test specified by <paramref name="predicate"/>.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SkipWhile<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemorySkipWhile<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).SkipWhile(predicate);

    /// <summary>
    /// <para>Bypasses elements in a sequence as long as a specified condition is true and then returns the remaining elements. The element's index is used in the logic of the predicate function.</para>
    /// </summary>
    /// <param name="predicate">A function to test each element for a condition; the second parameter of the function represents the index of the element.</param>
    /// <returns>A AsValueEnumerable&lt;SkipWhile&lt;TSource&gt;&gt; that contains the elements from the input sequence starting at the first element in the linear series that does not pass the test specified by <paramref name="predicate"/>.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.SkipWhile2<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemorySkipWhileWithIndex<TSource>(this Memory<TSource> source, Func<TSource, int, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).SkipWhile(predicate);

#pragma warning disable CS1591

    /// <summary>
    /// <para>Computes the sum of a sequence of values.</para>
    /// </summary>
    /// <returns>The sum of the values in the sequence.</returns>
    /// <exception cref="OverflowException">The sum is larger than TSource.MaxValue.</exception>
    public static TResult MemorySumWithSelector<TSource, TResult>(this Memory<TSource> source, Func<TSource, TResult> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => ValueEnumerable.AsValueEnumerable(source).Sum(selector);

    /// <summary>
    /// <para>Computes the sum of the sequence of TResult values that are obtained by invoking a transform function on each element of the input sequence.</para>
    /// </summary>
    /// <param name="selector">A transform function to apply to each element.</param>
    /// <returns>The sum of the projected values.</returns>
    public static System.Nullable<TResult> MemorySumNullableWithSelector<TSource, TResult>(this Memory<TSource> source, Func<TSource, System.Nullable<TResult>> selector)
        where TResult : struct, System.Numerics.INumber<TResult>
        => ValueEnumerable.AsValueEnumerable(source).Sum(selector);

    public static System.Nullable<TSource> MemorySumNullable<TSource>(this Memory<System.Nullable<TSource>> source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => ValueEnumerable.AsValueEnumerable(source).Sum();

    public static TSource MemorySum<TSource>(this Memory<TSource> source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => ValueEnumerable.AsValueEnumerable(source).Sum();

    public static TSource MemorySumUnchecked<TSource>(this Memory<TSource> source)
        where TSource : struct, System.Numerics.INumber<TSource>
        => ValueEnumerable.AsValueEnumerable(source).SumUnchecked();

    /// <summary>
    /// <para>Returns a specified number of contiguous elements from the start of a sequence.</para>
    /// </summary>
    /// <param name="source">The sequence to return elements from.</param>
    /// <param name="count">The number of elements to return.</param>
    /// <returns>A AsValueEnumerable&lt;Take&lt;TSource&gt;&gt; that contains the specified number of elements from the start of the input sequence.</returns>
    public static ValueEnumerable<ZLinq.Linq.Take<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryTake<TSource>(this Memory<TSource> source, int count)
        => ValueEnumerable.AsValueEnumerable(source).Take(count);

    /// <summary>
    /// <para>Returns a specified number of contiguous elements from the start or end of a sequence.</para>
    /// </summary>
    /// <param name="source">The sequence to return elements from.</param>
    /// <param name="range">The 0-based inclusive start index of the range and count.</param>
    /// <returns>A AsValueEnumerable&lt;Take&lt;TSource&gt;&gt; that contains the specified number of elements from the start for the input sequence.</returns>
    public static ValueEnumerable<ZLinq.Linq.TakeRange<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryTakeRange<TSource>(this Memory<TSource> source, Range range)
        => ValueEnumerable.AsValueEnumerable(source).Take(range);

    /// <summary>
    /// <para>Returns a new enumerable collection that contains the last count elements from source.</para>
    /// </summary>
    /// <param name="source">The source sequence.</param>
    /// <param name="count">The number of elements to take from the end of the collection.</param>
    /// <returns>A AsValueEnumerable&lt;TakeLast&lt;TSource&gt;&gt; that contains the specified number of elements from the end of the input sequence.</returns>
    public static ValueEnumerable<ZLinq.Linq.TakeLast<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryTakeLast<TSource>(this Memory<TSource> source, int count)
        => ValueEnumerable.AsValueEnumerable(source).TakeLast(count);

    /// <summary>
    /// <para>Returns elements from a sequence as long as a specified condition is true.</para>
    /// </summary>
    /// <param name="source">A sequence to return elements from.</param>
    /// <param name="predicate">A function to test each element for a condition.</param>
    /// <returns>A AsValueEnumerable&lt;TakeWhile&lt;TSource&gt;&gt; that contains the elements from the input sequence that occur before the element at which the test no longer passes.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.TakeWhile<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryTakeWhile<TSource>(this Memory<TSource> source, Func<TSource, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).TakeWhile(predicate);

    /// <summary>
    /// <para>Returns elements from a sequence as long as a specified condition is true. The element's index is used in the logic of the predicate function.</para>
    /// </summary>
    /// <param name="source">A sequence to return elements from.</param>
    /// <param name="predicate">A function to test each element for a condition; the second parameter of the function represents the index of the element.</param>
    /// <returns>A AsValueEnumerable&lt;TakeWhile&lt;TSource&gt;&gt; that contains the elements from the input sequence that occur before the element at which the test no longer passes.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="predicate"/> is null.</exception>
    public static ValueEnumerable<ZLinq.Linq.TakeWhile2<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> MemoryTakeWhileWithIndex<TSource>(this Memory<TSource> source, Func<TSource, int, bool> predicate)
        => ValueEnumerable.AsValueEnumerable(source).TakeWhile(predicate);

    /// <summary>
    /// <para>Creates an array from a AsValueEnumerable&lt;T&gt;.</para>
    /// </summary>
    /// <returns>An array that contains the elements from the input sequence.</returns>
    public static TSource[] MemoryToArray<TSource>(this Memory<TSource> source)
        => ValueEnumerable.AsValueEnumerable(source).ToArray();

    /// <summary>
    /// <para>Creates an <see cref="PooledArray{TSource}"/> from an AsValueEnumerable&lt;T&gt;.</para>
    /// </summary>
    /// <returns>A array that contains the elements from the input sequence.</returns>
    /// <remarks>
    /// Note: The caller is responsible for the lifecycle of the returned array.
    /// Once the array is no longer needed, it can be disposed to release the allocated memory.
    /// Failure to do so may prevent the memory from being returned to the memory pool.
    /// </remarks>
    public static PooledArray<TSource> MemoryToPooledArray<TSource>(this Memory<TSource> source)
        => ValueEnumerable.AsValueEnumerable(source).ToArrayPool();

    public static Dictionary<TKey, TValue> MemoryToDictionary<TKey, TValue>(this Memory<KeyValuePair<TKey, TValue>> source)
        where TKey : notnull
        => ValueEnumerable.AsValueEnumerable(source).ToDictionary();
#pragma warning restore CS1591
}
