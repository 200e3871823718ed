#if NETSTANDARD2_0
#define NETSTANDARD
#endif

#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS0105
#pragma warning disable CS0436
#pragma warning disable CS1591
#nullable enable

using ZLinq;
using ZLinq.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;


namespace ZLinq.DropIn.DrasaVan
{
    internal static partial class ZLinqDropInExtensions
    {
        public static TSource Min<TSource>(this TSource[] source, System.Collections.Generic.IComparer<TSource>? comparer) => ZLinq.ValueEnumerableExtensions.Min(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), comparer);
        public static TSource MinBy<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector) => ZLinq.ValueEnumerableExtensions.MinBy(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector);
        public static TSource MinBy<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey>? comparer) => ZLinq.ValueEnumerableExtensions.MinBy(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> Order<TSource>(this TSource[] source) => ZLinq.ValueEnumerableExtensions.Order(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))));
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> Order<TSource>(this TSource[] source, System.Collections.Generic.IComparer<TSource>? comparer) => ZLinq.ValueEnumerableExtensions.Order(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this TSource[] source) => ZLinq.ValueEnumerableExtensions.OrderDescending(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))));
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TSource>, TSource> OrderDescending<TSource>(this TSource[] source, System.Collections.Generic.IComparer<TSource>? comparer) => ZLinq.ValueEnumerableExtensions.OrderDescending(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector) => ZLinq.ValueEnumerableExtensions.OrderBy(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderBy<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey>? comparer) => ZLinq.ValueEnumerableExtensions.OrderBy(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector) => ZLinq.ValueEnumerableExtensions.OrderByDescending(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.OrderBy<ZLinq.Linq.FromArray<TSource>, TSource, TKey>, TSource> OrderByDescending<TSource, TKey>(this TSource[] source, System.Func<TSource, TKey> keySelector, System.Collections.Generic.IComparer<TKey>? comparer) => ZLinq.ValueEnumerableExtensions.OrderByDescending(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), keySelector, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.Prepend<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Prepend<TSource>(this TSource[] source, TSource element) => ZLinq.ValueEnumerableExtensions.Prepend(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), element);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.Reverse<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Reverse<TSource>(this TSource[] source) => ZLinq.ValueEnumerableExtensions.Reverse(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))));
        public static ZLinq.ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.RightJoin(ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new System.ArgumentNullException(nameof(outer))), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TEnumerator2, TOuter, TInner, TKey, TResult>(this TOuter[] outer, ZLinq.ValueEnumerable<TEnumerator2, TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.RightJoin(ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new System.ArgumentNullException(nameof(outer))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector) => ZLinq.ValueEnumerableExtensions.RightJoin(ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new System.ArgumentNullException(nameof(outer))), inner, outerKeySelector, innerKeySelector, resultSelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.RightJoin<ZLinq.Linq.FromArray<TOuter>, ZLinq.Linq.FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> RightJoin<TOuter, TInner, TKey, TResult>(this TOuter[] outer, System.Collections.Generic.IEnumerable<TInner> inner, System.Func<TOuter, TKey> outerKeySelector, System.Func<TInner, TKey> innerKeySelector, System.Func<TOuter, TInner, TResult> resultSelector, System.Collections.Generic.IEqualityComparer<TKey>? comparer) => ZLinq.ValueEnumerableExtensions.RightJoin(ZLinq.ValueEnumerable.AsValueEnumerable(outer ?? throw new System.ArgumentNullException(nameof(outer))), inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.ArraySelect<TSource, TResult>, TResult> Select<TSource, TResult>(this TSource[] source, System.Func<TSource, TResult> selector) => ZLinq.ValueEnumerableExtensions.Select(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.Select2<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> Select<TSource, TResult>(this TSource[] source, System.Func<TSource, int, TResult> selector) => ZLinq.ValueEnumerableExtensions.Select(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this TSource[] source, System.Func<TSource, ZLinq.ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TResult>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TResult>, TResult> SelectMany<TEnumerator2, TSource, TResult>(this TSource[] source, System.Func<TSource, int, ZLinq.ValueEnumerable<TEnumerator2, TResult>> selector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TResult>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this TSource[] source, System.Func<TSource, ZLinq.ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TCollection>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromArray<TSource>, TEnumerator2, TSource, TCollection, TResult>, TResult> SelectMany<TEnumerator2, TSource, TCollection, TResult>(this TSource[] source, System.Func<TSource, int, ZLinq.ValueEnumerable<TEnumerator2, TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TCollection>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this TSource[] source, System.Func<TSource, System.Collections.Generic.IEnumerable<TResult>> selector) => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany2<ZLinq.Linq.FromArray<TSource>, TSource, TResult>, TResult> SelectMany<TSource, TResult>(this TSource[] source, System.Func<TSource, int, System.Collections.Generic.IEnumerable<TResult>> selector) => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), selector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany3<ZLinq.Linq.FromArray<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this TSource[] source, System.Func<TSource, System.Collections.Generic.IEnumerable<TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.SelectMany4<ZLinq.Linq.FromArray<TSource>, TSource, TCollection, TResult>, TResult> SelectMany<TSource, TCollection, TResult>(this TSource[] source, System.Func<TSource, int, System.Collections.Generic.IEnumerable<TCollection>> collectionSelector, System.Func<TSource, TCollection, TResult> resultSelector) => ZLinq.ValueEnumerableExtensions.SelectMany(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), collectionSelector, resultSelector);
        public static bool SequenceEqual<TSource>(this TSource[] source, System.Collections.Generic.IEnumerable<TSource> second) => ZLinq.ValueEnumerableExtensions.SequenceEqual(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second);
        public static bool SequenceEqual<TSource>(this TSource[] source, System.Collections.Generic.IEnumerable<TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) => ZLinq.ValueEnumerableExtensions.SequenceEqual(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second, comparer);
        public static bool SequenceEqual<TEnumerator2, TSource>(this TSource[] source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SequenceEqual(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second);
        public static bool SequenceEqual<TEnumerator2, TSource>(this TSource[] source, ZLinq.ValueEnumerable<TEnumerator2, TSource> second, System.Collections.Generic.IEqualityComparer<TSource>? comparer) where TEnumerator2 : struct, ZLinq.IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
, allows ref struct
#endif
        => ZLinq.ValueEnumerableExtensions.SequenceEqual(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))), second, comparer);
        public static ZLinq.ValueEnumerable<ZLinq.Linq.Shuffle<ZLinq.Linq.FromArray<TSource>, TSource>, TSource> Shuffle<TSource>(this TSource[] source) => ZLinq.ValueEnumerableExtensions.Shuffle(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))));
        public static TSource Single<TSource>(this TSource[] source) => ZLinq.ValueEnumerableExtensions.Single(ZLinq.ValueEnumerable.AsValueEnumerable(source ?? throw new System.ArgumentNullException(nameof(source))));
    }
}
