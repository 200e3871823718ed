/*
 * Lets arrays call LINQ-style operators, from Select to Zip, that run on ZLinq value enumerables
 * instead of going through System.Linq's IEnumerable<T> extensions. Every method has the same
 * shape: it rejects a null array with an ArgumentNullException named "source", wraps the array
 * with ValueEnumerable.AsValueEnumerable, and passes the remaining arguments unchanged to the
 * ZLinq operator of the same name. Operators that return a ValueEnumerable spell out the whole
 * chain in their struct type, with FromArray nested inside the operator's own type, so later calls
 * keep composing on ZLinq types. No state is shared between calls, and no argument other than the
 * array is checked here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ZLinq;

namespace ZLinq.DropIn.Installer
{
    /// <summary>
    /// Extension methods that enable LINQ methods on arrays.
    /// </summary>
    internal static partial class ZLinqDropInExtensions
    {
        /// <summary>
        /// Index-aware projection: the selector gets each element and its int position, which is
        /// why the result type names Select2 rather than plain Select. The null check runs inside
        /// this call, before any wrapper is built, so a null array fails here rather than when
        /// enumeration starts.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Select2<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this TSource[] source, Func<TSource, int, TResult> selector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Select(selector);
        /// <summary>
        /// The SelectMany overloads differ in two ways. One is whether the selector also takes the
        /// element index (SelectMany2, SelectMany4). The other is whether inner sequences are ZLinq
        /// ValueEnumerables with their own enumerator type TEnumerator2 or plain
        /// IEnumerable&lt;T&gt;. This overload takes the element only and a ValueEnumerable inner
        /// sequence.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this TSource[] source, Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(selector);
        /// <summary>
        /// Same as the previous overload, except that the selector also gets the element's int
        /// index, hence SelectMany2 in the result type.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this TSource[] source, Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(selector);
        /// <summary>
        /// Two-stage form: collectionSelector yields an inner ValueEnumerable of TCollection for
        /// each element, and resultSelector combines the outer element with each inner item into a
        /// TResult. Here TEnumerator2 enumerates TCollection, not TResult.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this TSource[] source, Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(collectionSelector, resultSelector);
        /// <summary>
        /// Indexed variant of the two-stage form. Only collectionSelector receives the index;
        /// resultSelector still takes just the element and the inner item.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this TSource[] source, Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(collectionSelector, resultSelector);
        /// <summary>
        /// When inner sequences are IEnumerable&lt;TResult&gt;, the result type has no TEnumerator2
        /// parameter, because an interface-typed sequence carries no static enumerator type.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this TSource[] source, Func<TSource, IEnumerable<TResult>> selector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(selector);
        public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this TSource[] source, Func<TSource, int, IEnumerable<TResult>> selector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(selector);
        /// <summary>
        /// IEnumerable counterpart of the two-stage ValueEnumerable overload, with the same split
        /// of roles between collectionSelector and resultSelector.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromArray<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this TSource[] source, Func<TSource, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(collectionSelector, resultSelector);
        public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromArray<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this TSource[] source, Func<TSource, int, IEnumerable<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SelectMany(collectionSelector, resultSelector);
        /// <summary>
        /// Returns a bool, so the comparison finishes or throws within this call. The second
        /// sequence is passed through as given, with no null check of its own here.
        /// </summary>
        public static bool SequenceEqual<TSource>(this TSource[] source, IEnumerable<TSource> second) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SequenceEqual(second);
        /// <summary>
        /// The comparer is forwarded along with the second sequence and is used to compare
        /// elements.
        /// </summary>
        public static bool SequenceEqual<TSource>(this TSource[] source, IEnumerable<TSource> second, IEqualityComparer<TSource> comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SequenceEqual(second, comparer);
        /// <summary>
        /// The allows ref struct anti-constraint lets TEnumerator2 be a ref struct enumerator,
        /// which an IEnumerable&lt;T&gt; parameter could not accept, because ref structs cannot be
        /// converted to interfaces.
        /// </summary>
        public static bool SequenceEqual<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SequenceEqual(second);
        public static bool SequenceEqual<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SequenceEqual(second, comparer);
        /// <summary>
        /// No random source is passed in, so whatever randomness the shuffle uses is chosen inside
        /// ZLinq's Shuffle.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Shuffle<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Shuffle<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Shuffle();
        /// <summary>
        /// Terminal operator: the element is produced during this call, not on later enumeration.
        /// Single, SingleOrDefault and the predicate overloads below all forward their arguments
        /// unchecked.
        /// </summary>
        public static TSource Single<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Single();
        public static TSource Single<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Single(predicate);
        public static TSource SingleOrDefault<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SingleOrDefault();
        /// <summary>
        /// The defaultValue overloads let the caller choose the fallback value that is passed on to
        /// ZLinq, instead of relying on default(TSource).
        /// </summary>
        public static TSource SingleOrDefault<TSource>(this TSource[] source, TSource defaultValue) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SingleOrDefault(defaultValue);
        public static TSource SingleOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SingleOrDefault(predicate);
        public static TSource SingleOrDefault<TSource>(this TSource[] source, Func<TSource, bool> predicate, TSource defaultValue) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SingleOrDefault(predicate, defaultValue);
        /// <summary>
        /// The count is not checked here: negative or oversized values reach ZLinq's Skip exactly
        /// as given.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Skip<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Skip<TSource>(this TSource[] source, int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Skip(count);
        /// <summary>
        /// Forwards the count to SkipLast without checking it, so the trailing-count rules live in
        /// ZLinq.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SkipLast<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> SkipLast<TSource>(this TSource[] source, int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SkipLast(count);
        public static ValueEnumerable<ZLinq.Linq.SkipWhile<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> SkipWhile<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SkipWhile(predicate);
        /// <summary>
        /// Index-aware SkipWhile: the predicate also receives each element's int position, which
        /// gives the SkipWhile2 result type.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.SkipWhile2<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> SkipWhile<TSource>(this TSource[] source, Func<TSource, int, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SkipWhile(predicate);
        /// <summary>
        /// TResult must be a struct that implements INumber&lt;TResult&gt;, so one generic method
        /// serves int, double, decimal and other generic-math types through the selector.
        /// </summary>
        public static TResult Sum<TSource, TResult>(this TSource[] source, Func<TSource, TResult> selector) where TResult : struct, INumber<TResult> => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Sum(selector);
        /// <summary>
        /// The selector returns TResult?, and the sum is typed TResult?. Overload resolution picks
        /// this overload from the selector's declared return type.
        /// </summary>
        public static TResult? Sum<TSource, TResult>(this TSource[] source, Func<TSource, TResult?> selector) where TResult : struct, INumber<TResult> => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Sum(selector);
        /// <summary>
        /// The receiver is an array of nullable numbers. An int?[] cannot bind to the next
        /// overload, because Nullable&lt;int&gt; does not implement INumber, so it always lands
        /// here and returns TSource?.
        /// </summary>
        public static TSource? Sum<TSource>(this TSource?[] source) where TSource : struct, INumber<TSource> => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Sum();
        public static TSource Sum<TSource>(this TSource[] source) where TSource : struct, INumber<TSource> => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Sum();
        /// <summary>
        /// Identical to Sum except that it forwards to ZLinq's SumUnchecked, so any difference in
        /// how overflow is handled lies in that method.
        /// </summary>
        public static TSource SumUnchecked<TSource>(this TSource[] source) where TSource : struct, INumber<TSource> => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).SumUnchecked();
        /// <summary>
        /// Take with an int count forwards to ZLinq's Take. Take with a Range on the next line
        /// produces a TakeRange type instead.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Take<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Take<TSource>(this TSource[] source, int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Take(count);
        /// <summary>
        /// The range uses System.Range indexing. With a five-element array, 1..3 names positions 1
        /// and 2, and ^2.. names positions 3 and 4, because ^2 counts two back from the end.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.TakeRange<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Take<TSource>(this TSource[] source, Range range) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Take(range);
        /// <summary>
        /// As with SkipLast, the count is forwarded unchecked to ZLinq's TakeLast.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.TakeLast<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> TakeLast<TSource>(this TSource[] source, int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).TakeLast(count);
        public static ValueEnumerable<ZLinq.Linq.TakeWhile<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> TakeWhile<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).TakeWhile(predicate);
        /// <summary>
        /// Index-aware TakeWhile, which returns TakeWhile2 over FromArray.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.TakeWhile2<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> TakeWhile<TSource>(this TSource[] source, Func<TSource, int, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).TakeWhile(predicate);
        public static TSource[] ToArray<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToArray();
        /// <summary>
        /// Returns ZLinq's PooledArray&lt;TSource&gt; rather than a plain TSource[].
        /// </summary>
        public static PooledArray<TSource> ToArrayPool<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToArrayPool();
        /// <summary>
        /// With a KeyValuePair array as receiver, no selectors are needed: each pair supplies its
        /// own Key and Value. TKey : notnull matches the key constraint of Dictionary itself.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this KeyValuePair<TKey, TValue>[] source) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary();
        /// <summary>
        /// The comparer is declared nullable, so a null comparer passes the signature and is
        /// forwarded as given.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this KeyValuePair<TKey, TValue>[] source, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(comparer);
        /// <summary>
        /// Tuple-array receiver: in each (TKey, TValue) tuple, the first item is the key and the
        /// second is the value.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this (TKey, TValue)[] source) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary();
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this (TKey, TValue)[] source, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(comparer);
        /// <summary>
        /// The key comes from keySelector and the value is the element itself, giving
        /// Dictionary&lt;TKey, TSource&gt;.
        /// </summary>
        public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(keySelector);
        public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(keySelector, comparer);
        /// <summary>
        /// The elementSelector supplies the stored value, so the dictionary's value type becomes
        /// TElement instead of TSource.
        /// </summary>
        public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(keySelector, elementSelector);
        public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToDictionary(keySelector, elementSelector, comparer);
        /// <summary>
        /// ToHashSet and ToList below forward directly to ZLinq's versions. The comparer overload
        /// accepts null by signature.
        /// </summary>
        public static HashSet<TSource> ToHashSet<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToHashSet();
        public static HashSet<TSource> ToHashSet<TSource>(this TSource[] source, IEqualityComparer<TSource>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToHashSet(comparer);
        public static List<TSource> ToList<TSource>(this TSource[] source) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToList();
        /// <summary>
        /// Returns an ILookup, which groups elements under each key instead of mapping one value
        /// per key as ToDictionary does.
        /// </summary>
        public static ILookup<TKey, TSource> ToLookup<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToLookup(keySelector);
        public static ILookup<TKey, TSource> ToLookup<TSource, TKey>(this TSource[] source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToLookup(keySelector, comparer);
        /// <summary>
        /// The elementSelector chooses what is stored under each key; the comparer overload that
        /// follows compares keys of type TKey.
        /// </summary>
        public static ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToLookup(keySelector, elementSelector);
        public static ILookup<TKey, TElement> ToLookup<TSource, TKey, TElement>(this TSource[] source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, IEqualityComparer<TKey>? comparer) where TKey : notnull => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).ToLookup(keySelector, elementSelector, comparer);
        /// <summary>
        /// The out count is filled by the ZLinq call. Because the null check comes first, a null
        /// array throws instead of returning false.
        /// </summary>
        public static bool TryGetNonEnumeratedCount<TSource>(this TSource[] source, out int count) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).TryGetNonEnumeratedCount(out count);
        /// <summary>
        /// The Union overloads cross two choices: a ValueEnumerable or an IEnumerable second
        /// sequence, and with or without a comparer. This overload takes a ValueEnumerable second
        /// and no comparer.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Union(second);
        public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource>, TSource> Union<TEnumerator2, TSource>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Union(second, comparer);
        /// <summary>
        /// An IEnumerable second sequence appears in the result type as
        /// FromEnumerable&lt;TSource&gt;, so it is wrapped inside ZLinq rather than here.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this TSource[] source, IEnumerable<TSource> second) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Union(second);
        public static ValueEnumerable<ZLinq.Linq.Union<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource>, TSource> Union<TSource>(this TSource[] source, IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Union(second, comparer);
        /// <summary>
        /// UnionBy decides element identity by the key that keySelector returns. The comparer
        /// overloads compare TKey values, not TSource values.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).UnionBy(second, keySelector);
        public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> UnionBy<TEnumerator2, TSource, TKey>(this TSource[] source, ValueEnumerable<TEnumerator2, TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).UnionBy(second, keySelector, comparer);
        /// <summary>
        /// IEnumerable form of UnionBy. Like Union, it records the second sequence as
        /// FromEnumerable&lt;TSource&gt; in the result type.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this TSource[] source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).UnionBy(second, keySelector);
        public static ValueEnumerable<ZLinq.Linq.UnionBy<ZLinq.Linq.FromArray<TSource>, ZLinq.Linq.FromEnumerable<TSource>, TSource, TKey>, TSource> UnionBy<TSource, TKey>(this TSource[] source, IEnumerable<TSource> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).UnionBy(second, keySelector, comparer);
        /// <summary>
        /// The element-only Where returns ArrayWhere&lt;TSource&gt; rather than a Where type over
        /// FromArray, so its result type has a different shape from the indexed Where2 below. Code
        /// that stores the result in a declared variable must name ArrayWhere.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.ArrayWhere<TSource>, TSource> Where<TSource>(this TSource[] source, Func<TSource, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Where(predicate);
        /// <summary>
        /// The predicate receives the element and its int index, which gives Where2 over FromArray.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Where2<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Where<TSource>(this TSource[] source, Func<TSource, int, bool> predicate) => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Where(predicate);
        /// <summary>
        /// Pairs the array with a ValueEnumerable and yields (TFirst, TSecond) tuples. Only a
        /// ValueEnumerable second sequence is accepted here.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromArray<TFirst>, TEnumerator2, TFirst, TSecond>, (TFirst, TSecond)> Zip<TEnumerator2, TFirst, TSecond>(this TFirst[] source, ValueEnumerable<TEnumerator2, TSecond> second) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Zip(second);
        /// <summary>
        /// Three-way Zip: TEnumerator2 and TEnumerator3 each carry their own struct and allows ref
        /// struct constraints, and each element becomes a (TFirst, TSecond, TThird) tuple.
        /// </summary>
        public static ValueEnumerable<ZLinq.Linq.Zip<ZLinq.Linq.FromArray<TFirst>, TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>, (TFirst, TSecond, TThird)> Zip<TEnumerator2, TEnumerator3, TFirst, TSecond, TThird>(this TFirst[] source, ValueEnumerable<TEnumerator2, TSecond> second, ValueEnumerable<TEnumerator3, TThird> third) where TEnumerator2 : struct, IValueEnumerator<TSecond>, allows ref struct where TEnumerator3 : struct, IValueEnumerator<TThird>, allows ref struct => ValueEnumerable.AsValueEnumerable(source ?? throw new ArgumentNullException(nameof(source))).Zip(second, third);
    }
}
