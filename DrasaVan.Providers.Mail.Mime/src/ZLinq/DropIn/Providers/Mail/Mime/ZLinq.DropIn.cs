using System;
using System.Collections.Generic;

namespace ZLinq.DropIn.Providers.Mail.Mime
{
    internal static partial class ArrayEnumerableExtensions
    {
        /// <summary>
        /// The null check runs before AsValueEnumerable, so a null array throws
        /// ArgumentNullException naming "source" at the call itself. A null func is passed through
        /// unchecked. With no seed, the first element acts as the start value, so for {1, 2, 3}
        /// with (a, x) =&gt; a + x the result is 6.
        /// </summary>
        public static TSource Aggregate<TSource>(this TSource[] source, Func<TSource, TSource, TSource> func)
            => ValueEnumerableExtensions.Aggregate<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), func);

        /// <summary>
        /// The seed is the starting value and each element is folded into it in array order. For
        /// {1, 2, 3} with seed 10 and (a, x) =&gt; a + x the result is 16. The fold runs here and
        /// now, not when something is enumerated later.
        /// </summary>
        public static TAccumulate Aggregate<TSource,TAccumulate>(this TSource[] source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func)
            => ValueEnumerableExtensions.Aggregate<global::ZLinq.Linq.FromArray<TSource>, TSource, TAccumulate>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), seed, func);

        /// <summary>
        /// The resultSelector runs once, on the final accumulator. With seed 10, the summing func
        /// and a =&gt; a * 2 over {1, 2, 3}, the fold gives 16 and the method returns 32.
        /// </summary>
        public static TResult Aggregate<TSource,TAccumulate,TResult>(this TSource[] source, TAccumulate seed, Func<TAccumulate, TSource, TAccumulate> func, Func<TAccumulate, TResult> resultSelector)
            => ValueEnumerableExtensions.Aggregate<global::ZLinq.Linq.FromArray<TSource>, TSource, TAccumulate, TResult>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), seed, func, resultSelector);

      /// <summary>
      /// The null check on the array happens at this call, but the grouping itself only happens
      /// when the returned ValueEnumerable is enumerated. Every key starts from the same seed. For
      /// {"a", "bb", "c"} with key s =&gt; s.Length, seed 0 and (n, _) =&gt; n + 1, the pairs are
      /// (1, 2) and (2, 1). Because a shared seed is used, a mutable reference seed would be the
      /// same object for every key.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource,TKey,TAccumulate>(this TSource[] source, Func<TSource,TKey> keySelector, TAccumulate seed, Func<TAccumulate,TSource,TAccumulate> func)
          => ValueEnumerableExtensions.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, seed, func);

      /// <summary>
      /// Same as the overload above, but keys are matched with keyComparer instead of the default
      /// equality. This decides which elements land in the same group.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource,TKey,TAccumulate>(this TSource[] source, Func<TSource,TKey> keySelector, TAccumulate seed, Func<TAccumulate,TSource,TAccumulate> func, IEqualityComparer<TKey> keyComparer)
          => ValueEnumerableExtensions.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, seed, func, keyComparer);

      /// <summary>
      /// The return type is AggregateBy2, not AggregateBy. Here the seed comes from seedSelector,
      /// which is called with the key, so each key can start from its own value. With key s =&gt;
      /// s[0] and seedSelector k =&gt; k.ToString() over {"ab", "ac"}, the fold starts from "a".
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.AggregateBy2<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource,TKey,TAccumulate>(this TSource[] source, Func<TSource,TKey> keySelector, Func<TKey,TAccumulate> seedSelector, Func<TAccumulate,TSource,TAccumulate> func)
          => ValueEnumerableExtensions.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, seedSelector, func);

      /// <summary>
      /// This combines a per-key seed from seedSelector with keyComparer for grouping. Like the
      /// other AggregateBy overloads, only the array's null check runs eagerly.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.AggregateBy2<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>, KeyValuePair<TKey, TAccumulate>> AggregateBy<TSource,TKey,TAccumulate>(this TSource[] source, Func<TSource,TKey> keySelector, Func<TKey,TAccumulate> seedSelector, Func<TAccumulate,TSource,TAccumulate> func, IEqualityComparer<TKey> keyComparer)
          => ValueEnumerableExtensions.AggregateBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey, TAccumulate>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, seedSelector, func, keyComparer);

        /// <summary>
        /// A null array throws before the predicate is ever called. The predicate goes to the
        /// library unchecked.
        /// </summary>
        public static bool All<TSource>(this TSource[] source, Func<TSource, bool> predicate)
            => ValueEnumerableExtensions.All<TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);

        /// <summary>
        /// Determines whether an array contains any elements.
        /// </summary>
        /// <typeparam name="TSource">Type of element</typeparam>
        /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> to check for emptiness.</param>
        /// <returns>true if the source sequence contains any elements; otherwise, false.</returns>  
        public static bool Any<TSource>(this TSource[] source)
            => ValueEnumerableExtensions.Any<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

    /// <summary>
    /// Determines whether any element of an array exists or satisfies a condition.
    /// </summary>
    /// <typeparam name="TSource">Type of element</typeparam>
    /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
    /// <param name="predicate">A function to test each element for a condition.</param>
    /// <returns>true if the source sequence is not empty and at least one of its elements passes the test in the specified predicate; otherwise, false.</returns>  
    public static bool Any<TSource>(this TSource[] source, Func<TSource, bool> predicate)
        => ValueEnumerableExtensions.Any<TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);

      /// <summary>
      /// Appends a value to the end of the sequence.
      /// </summary>
      /// <typeparam name="TSource">Type of element</typeparam>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/></param>
      /// <returns>Returns new ValueEnumerable</returns>
      public static ValueEnumerable<global::ZLinq.Linq.Append<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Append<TSource>(this TSource[] source, TSource element)
          => ValueEnumerableExtensions.Append<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), element);

      /// <summary>
      /// A float array is averaged as a float, not widened to double like the generic INumber
      /// overload. For {1f, 2f} the result is 1.5f.
      /// </summary>
      public static float Average(this float[] source)
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<float>>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// This takes an array of nullable floats and returns float?. The name Average2 is what
      /// callers must use; it does not overload Average.
      /// </summary>
      public static float? Average2(this float?[] source)
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<float?>>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

        /// <summary>
        /// This projects each element to a float through selector and averages the projected
        /// values.
        /// </summary>
        public static float Average4<TSource>(this TSource[] source, Func<TSource, float> selector)
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

        /// <summary>
        /// This shares the name Average2 with the float?[] overload; they are told apart by the
        /// selector parameter. The selector yields float? and the result is float?.
        /// </summary>
        public static float? Average2<TSource>(this TSource[] source, Func<TSource, float?> selector)
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

      /// <summary>
      /// A decimal array keeps the average in decimal arithmetic. For {1m, 2m} the result is
      /// exactly 1.5m.
      /// </summary>
      public static decimal Average(this decimal[] source)
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<decimal>>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// This averages an array of nullable decimals and returns decimal?. It is reached by the
      /// name Average3.
      /// </summary>
      public static decimal? Average3(this decimal?[] source)
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<decimal?>>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

        /// <summary>
        /// This projects each element to a decimal and averages the projected values in decimal. It
        /// is called as Average5.
        /// </summary>
        public static decimal Average5<TSource>(this TSource[] source, Func<TSource, decimal> selector)
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

        /// <summary>
        /// This is named Average, so it overloads the array forms above. The compiler chooses it
        /// when the selector returns decimal?.
        /// </summary>
        public static decimal? Average<TSource>(this TSource[] source, Func<TSource, decimal?> selector)
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

      /// <summary>
      /// This covers any numeric value type through INumber and always returns double. For an int
      /// array {1, 2} the result is 1.5, not the integer 1.
      /// </summary>
      public static double Average<TSource>(this TSource[] source)
          where TSource : struct, global::System.Numerics.INumber<TSource>
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// This is the nullable form of the INumber overload above. The array type passed on is
      /// FromArray&lt;TSource?&gt;, while the element type argument stays TSource, and the result
      /// is double?.
      /// </summary>
      public static double? Average<TSource>(this TSource?[] source)
          where TSource : struct, global::System.Numerics.INumber<TSource>
          => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource?>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

        /// <summary>
        /// The selector maps each element to any INumber value type, and the average comes back as
        /// double. It is called as Average6.
        /// </summary>
        public static double Average6<TSource,TResult>(this TSource[] source, Func<TSource, TResult> selector)
            where TResult : struct, global::System.Numerics.INumber<TResult>
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource, TResult>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

        /// <summary>
        /// The selector here returns TResult? and the result is double?. This method is called as
        /// Average3, a name it shares with the decimal?[] overload; the two are told apart by their
        /// parameters.
        /// </summary>
        public static double? Average3<TSource,TResult>(this TSource[] source, Func<TSource, TResult?> selector)
            where TResult : struct, global::System.Numerics.INumber<TResult>
            => ValueEnumerableExtensions.Average<global::ZLinq.Linq.FromArray<TSource>, TSource, TResult>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), selector);

      /// <summary>
      /// Splits the elements of a sequence into chunks of size at most <c>size</c>.
      /// </summary>
      /// <typeparam name="TSource">Type of element</typeparam>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/></param>
      /// <param name="size">The maximum size of each chunk.</param>
      /// <returns>Returns new ValueEnumerable</returns>
      public static ValueEnumerable<global::ZLinq.Linq.Chunk<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource[]> Chunk<TSource>(this TSource[] source, int size)
          => ValueEnumerableExtensions.Chunk<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), size);

      /// <summary>
      /// Concatenates two sequences.
      /// </summary>
      /// <typeparam name="TEnumerator2">Enumerator of the second collection</typeparam>
      /// <typeparam name="TSource">Type of element</typeparam>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
      /// <param name="second">The sequence to concatenate at the end of the first sequence.</param>
      /// <returns>Returns new ValueEnumerable</returns>
      public static ValueEnumerable<global::ZLinq.Linq.Concat<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Concat<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second)
          where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct
          => ValueEnumerableExtensions.Concat<global::ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);

      /// <summary>
      /// A plain IEnumerable second sequence is wrapped as FromEnumerable, as the return type
      /// shows. Only source is null-checked here; second is passed on as it is. The elements of
      /// source come first, then those of second.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.Concat<global::ZLinq.Linq.FromArray<TSource>, global::ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Concat<TSource>(this TSource[] source, IEnumerable<TSource> second)
          => ValueEnumerableExtensions.Concat<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), second);

      /// <summary>
      /// Determines whether a sequence contains a specified element by using the default equality comparer.
      /// </summary>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
      /// <param name="value">The value to locate in the sequence.</param>
      /// <returns>true if the source sequence contains an element that has the specified value; otherwise, false.</returns>
      public static bool Contains<TSource>(this TSource[] source, TSource value)
          => ValueEnumerableExtensions.Contains<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), value);

      /// <summary>
      /// Determines whether a sequence contains a specified element by using a specified <see cref="System.Collections.Generic.IEqualityComparer{T}"/>.
      /// </summary>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
      /// <param name="value">The value to locate in the sequence.</param>
      /// <param name="comparer">An equality comparer to compare values.</param>
      /// <returns>true if the source sequence contains an element that has the specified value; otherwise, false.</returns>
      public static bool Contains<TSource>(this TSource[] source, TSource value, IEqualityComparer<TSource> comparer)
          => ValueEnumerableExtensions.Contains<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), value, comparer);

      /// <summary>
      /// Returns the number of elements in the specified array.
      /// </summary>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
      /// <returns>Array.Length</returns>  
      public static int Count<TSource>(this TSource[] source)
          => ValueEnumerableExtensions.Count<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// Returns a number that represents how many elements in the specified collection satisfy a condition.
      /// </summary>
      /// <param name="source">An <see cref="System.Collections.Generic.IEnumerable{T}"/> whose elements to apply the predicate to.</param>
      /// <param name="predicate">A function to test each element for a condition.</param>
      /// <returns>A number that represents how many elements in the sequence satisfy the condition in the predicate function.</returns>
      public static int Count<TSource>(this TSource[] source, Func<TSource, bool> predicate)
          => ValueEnumerableExtensions.Count<TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), predicate);

      /// <summary>
      /// This gives one key/count pair per distinct key and runs when the result is enumerated. For
      /// {1, 2, 3, 4} with x =&gt; x % 2 the pairs are (1, 2) and (0, 2). The null check on the
      /// array still happens at the call.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.CountBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector)
          => ValueEnumerableExtensions.CountBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);

      /// <summary>
      /// This counts like the overload above, but elements whose keys keyComparer treats as equal
      /// share one count.
      /// </summary>
      public static ValueEnumerable<global::ZLinq.Linq.CountBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, KeyValuePair<TKey, int>> CountBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> keyComparer)
          => ValueEnumerableExtensions.CountBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector, keyComparer);

      /// <summary>
      /// Returns the elements of the specified sequence or the specified value in a singleton collection if the sequence is empty.
      /// </summary>
      /// <param name="source">The sequence to return a default value for if it is empty.</param>
      /// <returns>An IEnumerable that contains DefaultValue if source is empty; otherwise, source.</returns>
      public static ValueEnumerable<global::ZLinq.Linq.DefaultIfEmpty<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this TSource[] source)
          => ValueEnumerableExtensions.DefaultIfEmpty<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// Returns the elements of the specified sequence or the specified value in a singleton collection if the sequence is empty.
      /// </summary>
      /// <param name="source">The sequence to return a default value for if it is empty.</param>
      /// <param name="defaultValue">The value to return if the sequence is empty.</param>
      /// <returns>An IEnumerable that contains DefaultValue if source is empty; otherwise, source.</returns>
      public static ValueEnumerable<global::ZLinq.Linq.DefaultIfEmpty<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> DefaultIfEmpty<TSource>(this TSource[] source, TSource defaultValue)
          => ValueEnumerableExtensions.DefaultIfEmpty<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), defaultValue);

      /// <summary>
      /// Returns distinct elements from a sequence by using the default equality comparer to compare values.
      /// </summary>
      /// <param name="source">The sequence to remove duplicate elements from.</param>
      /// <returns>An IEnumerable that contains distinct elements from the source sequence.</returns>
      public static ValueEnumerable<global::ZLinq.Linq.Distinct<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Distinct<TSource>(this TSource[] source)
          => ValueEnumerableExtensions.Distinct<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable());

      /// <summary>
      /// Returns distinct elements from a sequence by using a specified <see cref="System.Collections.Generic.IEqualityComparer{T}"/> to compare values.
      /// </summary>
      /// <param name="source">The sequence to remove duplicate elements from.</param>
      /// <param name="comparer">An <see cref="System.Collections.Generic.IEqualityComparer{T}"/> to compare values.</param>
      /// <returns>An IEnumerable that contains distinct elements from the source sequence.</returns>
      public static ValueEnumerable<global::ZLinq.Linq.Distinct<global::ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Distinct<TSource>(this TSource[] source, IEqualityComparer<TSource> comparer)
          => ValueEnumerableExtensions.Distinct<global::ZLinq.Linq.FromArray<TSource>, TSource>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), comparer);

      /// <summary>
      /// Returns distinct elements from a sequence according to a specified key selector function.
      /// </summary>
      /// <param name="source">The sequence to remove duplicate elements from.</param>
      /// <param name="keySelector">A function to extract the key for each element.</param>
      /// <returns>An IEnumerable that contains distinct elements from the source sequence.</returns>
      public static ValueEnumerable<global::ZLinq.Linq.DistinctBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> DistinctBy<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector)
          => ValueEnumerableExtensions.DistinctBy<global::ZLinq.Linq.FromArray<TSource>, TSource, TKey>((source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable(), keySelector);
    }
}
