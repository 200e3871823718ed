/*
 * Lets LINQ-style query calls be written directly on a System.ReadOnlyMemory<T>, which does not
 * itself implement IEnumerable<T>. Each operator gets an extension overload that wraps the memory
 * with AsValueEnumerable() and forwards every argument unchanged to the matching ValueEnumerable
 * operator. Operators that build a query return a ValueEnumerable whose enumerator type nests
 * FromMemory<T> inside the operator's struct, so the chain stays generic over value types.
 * Operators that produce one value (a string, an element, a count or a bool) return that value
 * directly. The methods share no state and need no call order. No argument is checked here, so
 * null delegates, comparers or sequences reach the forwarded operator unchanged.
 */
namespace ZLinq.DropIn.Installer;

internal static partial class ZLinqDropInExtensions
{
    /// <summary>
    /// Inner-join overload for an inner sequence that is already a ValueEnumerable. Its enumerator
    /// type TEnumerator2 is carried as a type argument into Join&lt;FromMemory&lt;TOuter&gt;,
    /// TEnumerator2, ...&gt; rather than being seen through an interface. The struct constraint
    /// plus "allows ref struct" lets TEnumerator2 also be a ref struct enumerator. No comparer is
    /// passed, so key equality is whatever the forwarded Join uses by default.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector); }
    /// <summary>
    /// Same as the overload above, but the caller's IEqualityComparer&lt;TKey&gt; is passed
    /// through; a null comparer is not replaced here.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// Chosen when inner is a plain IEnumerable&lt;TInner&gt;, such as a List&lt;TInner&gt; or an
    /// array. The result type shows the inner side becoming FromEnumerable&lt;TInner&gt; while the
    /// outer side stays FromMemory&lt;TOuter&gt;. Passing a ValueEnumerable instead selects one of
    /// the two overloads above, keeping its own enumerator type.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) { return source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.Join<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) { return source.AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// The three JoinToString overloads differ only in the separator's form: string, single char or
    /// ReadOnlySpan&lt;char&gt;. Each returns a finished string, so the memory is consumed at the
    /// call rather than deferred into a query.
    /// </summary>
    public static string JoinToString<TSource>(this System.ReadOnlyMemory<TSource> source, string separator) { return source.AsValueEnumerable().JoinToString(separator); }
    public static string JoinToString<TSource>(this System.ReadOnlyMemory<TSource> source, char separator) { return source.AsValueEnumerable().JoinToString(separator); }
    /// <summary>
    /// A span separator lets a caller pass a slice of a larger char buffer without first making a
    /// string from it; the span goes straight through.
    /// </summary>
    public static string JoinToString<TSource>(this System.ReadOnlyMemory<TSource> source, System.ReadOnlySpan<char> separator) { return source.AsValueEnumerable().JoinToString(separator); }
    /// <summary>
    /// Last and its predicate overload return an element, not a query, so they run at the call.
    /// What happens on an empty memory, or when no element satisfies the predicate, is left
    /// entirely to the forwarded operator; this wrapper adds no check.
    /// </summary>
    public static TSource Last<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Last(); }
    public static TSource Last<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate) { return source.AsValueEnumerable().Last(predicate); }
    /// <summary>
    /// The four LastOrDefault overloads cover each combination of an optional predicate and an
    /// optional caller-supplied defaultValue. The overloads without defaultValue leave the fallback
    /// value to the forwarded operator.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().LastOrDefault(); }
    /// <summary>
    /// Binding example: LastOrDefault(memory, -1) on a ReadOnlyMemory&lt;int&gt; picks this
    /// overload because -1 is an int matching TSource, while passing x =&gt; x &gt; 0 picks the
    /// predicate overload below.
    /// </summary>
    public static TSource LastOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, TSource defaultValue) { return source.AsValueEnumerable().LastOrDefault(defaultValue); }
    public static TSource LastOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate) { return source.AsValueEnumerable().LastOrDefault(predicate); }
    public static TSource LastOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate, TSource defaultValue) { return source.AsValueEnumerable().LastOrDefault(predicate, defaultValue); }
    /// <summary>
    /// LeftJoin mirrors the Join overloads above. A ValueEnumerable inner keeps its enumerator type
    /// TEnumerator2 in LeftJoin&lt;FromMemory&lt;TOuter&gt;, TEnumerator2, ...&gt;, and the next
    /// overload adds a comparer that is passed through as given.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// Same left join with a plain IEnumerable&lt;TInner&gt; inner, which appears in the result
    /// type as FromEnumerable&lt;TInner&gt;; the following overload adds the comparer.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) { return source.AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.LeftJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) { return source.AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// LongCount returns long rather than int and is computed at the call; the predicate overload
    /// forwards the predicate untouched.
    /// </summary>
    public static long LongCount<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().LongCount(); }
    public static long LongCount<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate) { return source.AsValueEnumerable().LongCount(predicate); }
    /// <summary>
    /// Max with a selector projects each element first, so its return type is the projected TResult
    /// rather than TSource. For example, a selector s =&gt; s.Length over a memory of strings makes
    /// the call return an int.
    /// </summary>
    public static TResult Max<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TResult> selector) { return source.AsValueEnumerable().Max(selector); }
    /// <summary>
    /// Without arguments, Max compares the TSource elements themselves; the comparer overload
    /// replaces that default ordering with the caller's IComparer&lt;TSource&gt;. Empty input and
    /// elements that cannot be compared are left to the forwarded operator.
    /// </summary>
    public static TSource Max<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Max(); }
    public static TSource Max<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IComparer<TSource> comparer) { return source.AsValueEnumerable().Max(comparer); }
    /// <summary>
    /// MaxBy returns the whole TSource element whose key ranks highest, not the key. TKey appears
    /// only in the selector and in the optional IComparer&lt;TKey&gt;.
    /// </summary>
    public static TSource MaxBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector) { return source.AsValueEnumerable().MaxBy(keySelector); }
    public static TSource MaxBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer) { return source.AsValueEnumerable().MaxBy(keySelector, comparer); }
    public static TResult Min<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TResult> selector) { return source.AsValueEnumerable().Min(selector); }
    /// <summary>
    /// Min, Min with a comparer and MinBy are the minimum counterparts of the Max and MaxBy
    /// overloads above and forward their arguments the same way.
    /// </summary>
    public static TSource Min<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Min(); }
    public static TSource Min<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IComparer<TSource> comparer) { return source.AsValueEnumerable().Min(comparer); }
    public static TSource MinBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector) { return source.AsValueEnumerable().MinBy(keySelector); }
    public static TSource MinBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer) { return source.AsValueEnumerable().MinBy(keySelector, comparer); }
    /// <summary>
    /// Order and OrderDescending reuse the OrderBy struct with TKey set to TSource itself, as the
    /// result type OrderBy&lt;FromMemory&lt;TSource&gt;, TSource, TSource&gt; shows, so each
    /// element serves as its own sort key. The comparer overloads pass an IComparer&lt;TSource&gt;
    /// through.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TSource>, TSource> Order<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Order(); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TSource>, TSource> Order<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IComparer<TSource> comparer) { return source.AsValueEnumerable().Order(comparer); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().OrderDescending(); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IComparer<TSource> comparer) { return source.AsValueEnumerable().OrderDescending(comparer); }
    /// <summary>
    /// OrderBy and OrderByDescending share one result type, OrderBy&lt;FromMemory&lt;TSource&gt;,
    /// TSource, TKey&gt;. The sort direction is therefore not visible in the type; it is fixed by
    /// which forwarded operator built the value.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector) { return source.AsValueEnumerable().OrderBy(keySelector); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer) { return source.AsValueEnumerable().OrderBy(keySelector, comparer); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector) { return source.AsValueEnumerable().OrderByDescending(keySelector); }
    public static ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromMemory<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey> comparer) { return source.AsValueEnumerable().OrderByDescending(keySelector, comparer); }
    /// <summary>
    /// Prepend and Reverse each wrap the memory in their own struct enumerator; Prepend's element
    /// is passed through unchanged.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Prepend<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> Prepend<TSource>(this System.ReadOnlyMemory<TSource> source, TSource element) { return source.AsValueEnumerable().Prepend(element); }
    public static ValueEnumerable<ZLinq.Linq.Reverse<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> Reverse<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Reverse(); }
    /// <summary>
    /// RightJoin follows the same four-overload pattern as Join and LeftJoin. Two overloads take a
    /// ValueEnumerable inner that keeps TEnumerator2 in the result type, and two take an
    /// IEnumerable&lt;TInner&gt; inner that becomes FromEnumerable&lt;TInner&gt;; each pair comes
    /// with and without an IEqualityComparer&lt;TKey&gt;. The outer side is
    /// FromMemory&lt;TOuter&gt; in all four.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) where TEnumerator2 : struct, IValueEnumerator<TInner>, allows ref struct { return source.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) { return source.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromMemory<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this System.ReadOnlyMemory<TOuter> source, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey> comparer) { return source.AsValueEnumerable().RightJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer); }
    /// <summary>
    /// The two Select overloads are told apart by the selector's parameter count, and each builds a
    /// different struct. For example, Select(x =&gt; x * 2) binds here and yields
    /// Select&lt;FromMemory&lt;TSource&gt;, TSource, TResult&gt;. Select((x, i) =&gt; x + i) binds
    /// to the next overload and yields Select2, whose selector also receives an extra int argument.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.Select<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, TResult> selector) { return source.AsValueEnumerable().Select(selector); }
    public static ValueEnumerable<ZLinq.Linq.Select2<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, int, TResult> selector) { return source.AsValueEnumerable().Select(selector); }
    /// <summary>
    /// The eight SelectMany overloads form a grid with three choices. The selector returns either a
    /// ValueEnumerable (these four, with TEnumerator2 in the result type) or an IEnumerable (the
    /// last four). It either takes an extra int argument or not. The output is either the inner
    /// items directly or the result of resultSelector applied to a source element and a collection
    /// item. The struct names SelectMany, SelectMany2, SelectMany3 and SelectMany4 follow the same
    /// order in both halves.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct { return source.AsValueEnumerable().SelectMany(selector); }
    public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, int, ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, IValueEnumerator<TResult>, allows ref struct { return source.AsValueEnumerable().SelectMany(selector); }
    /// <summary>
    /// Here the collection item type TCollection differs from the output TResult, so TEnumerator2
    /// must enumerate TCollection, as its constraint IValueEnumerator&lt;TCollection&gt; requires.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct { return source.AsValueEnumerable().SelectMany(collectionSelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromMemory<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, int, ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, IValueEnumerator<TCollection>, allows ref struct { return source.AsValueEnumerable().SelectMany(collectionSelector, resultSelector); }
    /// <summary>
    /// The result type has no TEnumerator2 parameter because every inner collection is typed as
    /// IEnumerable&lt;TResult&gt;, so there is no struct enumerator type to carry.
    /// </summary>
    public static ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, System.Collections.Generic.IEnumerable<TResult>> selector) { return source.AsValueEnumerable().SelectMany(selector); }
    public static ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromMemory<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, int, System.Collections.Generic.IEnumerable<TResult>> selector) { return source.AsValueEnumerable().SelectMany(selector); }
    public static ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, System.Collections.Generic.IEnumerable<TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) { return source.AsValueEnumerable().SelectMany(collectionSelector, resultSelector); }
    public static ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromMemory<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, int, System.Collections.Generic.IEnumerable<TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) { return source.AsValueEnumerable().SelectMany(collectionSelector, resultSelector); }
    /// <summary>
    /// SequenceEqual returns a bool at the call. The second sequence may be an
    /// IEnumerable&lt;TSource&gt; (these two) or a ValueEnumerable with its own TEnumerator2 (the
    /// next two), and either form accepts an optional IEqualityComparer&lt;TSource&gt;. Both sides
    /// must share the element type TSource, since no overload projects one side.
    /// </summary>
    public static bool SequenceEqual<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second) { return source.AsValueEnumerable().SequenceEqual(second); }
    public static bool SequenceEqual<TSource>(this System.ReadOnlyMemory<TSource> source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer) { return source.AsValueEnumerable().SequenceEqual(second, comparer); }
    public static bool SequenceEqual<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return source.AsValueEnumerable().SequenceEqual(second); }
    public static bool SequenceEqual<TEnumerator2, TSource>(this System.ReadOnlyMemory<TSource> source, ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource> comparer) where TEnumerator2 : struct, IValueEnumerator<TSource>, allows ref struct { return source.AsValueEnumerable().SequenceEqual(second, comparer); }
    public static ValueEnumerable<ZLinq.Linq.Shuffle<ZLinq.Linq.FromMemory<TSource>, TSource>, TSource> Shuffle<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Shuffle(); }
    /// <summary>
    /// Single and its predicate overload return one element at the call. The cases of zero
    /// elements, several elements or several matches are not checked here and are decided by the
    /// forwarded operator.
    /// </summary>
    public static TSource Single<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().Single(); }
    public static TSource Single<TSource>(this System.ReadOnlyMemory<TSource> source, System.Func<TSource, bool> predicate) { return source.AsValueEnumerable().Single(predicate); }
    /// <summary>
    /// This overload takes no predicate or default value and forwards directly, like every other
    /// method in the class.
    /// </summary>
    public static TSource SingleOrDefault<TSource>(this System.ReadOnlyMemory<TSource> source) { return source.AsValueEnumerable().SingleOrDefault(); }
}
