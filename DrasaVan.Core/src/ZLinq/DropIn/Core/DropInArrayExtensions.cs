using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using ZLinq.Linq;
namespace ZLinq.DropIn.Core;
static partial class DropInArrayExtensions
{
	extension<TSource>(TSource[]? source)
	{
		/// <inheritdoc cref="System.Linq.Enumerable.Intersect{TSource}(IEnumerable{TSource}, IEnumerable{TSource})"/>
		public ValueEnumerable<Intersect<FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second)
		where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Intersect{TSource}(IEnumerable{TSource}, IEnumerable{TSource}, IEqualityComparer{TSource}?)"/>
		public ValueEnumerable<Intersect<FromArray<TSource>, TEnumerator2, TSource>, TSource> Intersect<TEnumerator2>(ValueEnumerable<TEnumerator2, TSource> second, IEqualityComparer<TSource>? comparer)
		where TEnumerator2 : struct, IValueEnumerator<TSource>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Intersect{TSource}(IEnumerable{TSource}, IEnumerable{TSource})"/>
		public ValueEnumerable<Intersect<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect(IEnumerable<TSource> second)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Intersect{TSource}(IEnumerable{TSource}, IEnumerable{TSource}, IEqualityComparer{TSource}?)"/>
		public ValueEnumerable<Intersect<FromArray<TSource>, FromEnumerable<TSource>, TSource>, TSource> Intersect(IEnumerable<TSource> second, IEqualityComparer<TSource>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Intersect(second, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.IntersectBy{TSource, TKey}(IEnumerable{TSource}, IEnumerable{TKey}, Func{TSource, TKey})"/>
		public ValueEnumerable<IntersectBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TKey>(ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector)
		where TEnumerator2 : struct, IValueEnumerator<TKey>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.IntersectBy{TSource, TKey}(IEnumerable{TSource}, IEnumerable{TKey}, Func{TSource, TKey}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<IntersectBy<FromArray<TSource>, TEnumerator2, TSource, TKey>, TSource> IntersectBy<TEnumerator2, TKey>(ValueEnumerable<TEnumerator2, TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
		where TEnumerator2 : struct, IValueEnumerator<TKey>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.IntersectBy{TSource, TKey}(IEnumerable{TSource}, IEnumerable{TKey}, Func{TSource, TKey})"/>
		public ValueEnumerable<IntersectBy<FromArray<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TKey>(IEnumerable<TKey> second, Func<TSource, TKey> keySelector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.IntersectBy{TSource, TKey}(IEnumerable{TSource}, IEnumerable{TKey}, Func{TSource, TKey}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<IntersectBy<FromArray<TSource>, FromEnumerable<TKey>, TSource, TKey>, TSource> IntersectBy<TKey>(IEnumerable<TKey> second, Func<TSource, TKey> keySelector, IEqualityComparer<TKey>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().IntersectBy(second, keySelector, comparer);
		}
		public string JoinToString(string? value)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().JoinToString(value);
		}
		public string JoinToString(char value)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().JoinToString(value);
		}
		public string JoinToString(ReadOnlySpan<char> value)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().JoinToString(value);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Last{TSource}(IEnumerable{TSource})"/>
		[Pure]
		public TSource Last()
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Last();
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Last{TSource}(IEnumerable{TSource}, Func{TSource, bool})"/>
		[Pure]
		public TSource Last(Func<TSource, bool> predicate)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Last(predicate);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LastOrDefault{TSource}(IEnumerable{TSource})"/>
		[Pure]
		public TSource LastOrDefault()
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LastOrDefault();
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LastOrDefault{TSource}(IEnumerable{TSource}, TSource)"/>
		[Pure]
		public TSource LastOrDefault(TSource defaultValue)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LastOrDefault(defaultValue);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LastOrDefault{TSource}(IEnumerable{TSource}, Func{TSource, bool})"/>
		[Pure]
		public TSource LastOrDefault(Func<TSource, bool> predicate)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LastOrDefault(predicate);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LastOrDefault{TSource}(IEnumerable{TSource}, Func{TSource, bool}, TSource)"/>
		[Pure]
		public TSource LastOrDefault(Func<TSource, bool> predicate, TSource defaultValue)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LastOrDefault(predicate, defaultValue);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LongCount{TSource}(IEnumerable{TSource})"/>
		public long LongCount()
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LongCount();
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LongCount{TSource}(IEnumerable{TSource}, Func{TSource, bool})"/>
		public long LongCount(Func<TSource, bool> predicate)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LongCount(predicate);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Max{TSource, TResult}(IEnumerable{TSource}, Func{TSource, TResult})"/>
		public TResult Max<TResult>(Func<TSource, TResult> selector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Max(selector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Max{TSource}(IEnumerable{TSource})"/>
		public TSource Max()
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Max();
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Max{TSource}(IEnumerable{TSource}, IComparer{TSource}?)"/>
		public TSource Max(IComparer<TSource>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Max(comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.MaxBy{TSource, TKey}(IEnumerable{TSource}, Func{TSource, TKey})"/>
		public TSource MaxBy<TKey>(Func<TSource, TKey> keySelector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().MaxBy(keySelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.MaxBy{TSource, TKey}(IEnumerable{TSource}, Func{TSource, TKey}, IComparer{TKey}?)"/>
		public TSource MaxBy<TKey>(Func<TSource, TKey> keySelector, IComparer<TKey>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().MaxBy(keySelector, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Min{TSource, TResult}(IEnumerable{TSource}, Func{TSource, TResult})"/>
		public TResult Min<TResult>(Func<TSource, TResult> selector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Min(selector);
		}
	}
	extension<TOuter>(TOuter[]? source)
	{
		/// <inheritdoc cref="System.Linq.Enumerable.Join{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult})"/>
		public ValueEnumerable<Join<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
		where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Join{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<Join<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> Join<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
		where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Join{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult})"/>
		public ValueEnumerable<Join<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.Join{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<Join<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> Join<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().Join(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LeftJoin{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult})"/>
		public ValueEnumerable<LeftJoin<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
		where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LeftJoin{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<LeftJoin<FromArray<TOuter>, TEnumerator2, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TEnumerator2, TInner, TKey, TResult>(ValueEnumerable<TEnumerator2, TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
		where TEnumerator2 : struct, IValueEnumerator<TInner>
#if NET9_0_OR_GREATER
		, allows ref struct
#endif
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LeftJoin{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult})"/>
		public ValueEnumerable<LeftJoin<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector);
		}
		/// <inheritdoc cref="System.Linq.Enumerable.LeftJoin{TOuter, TInner, TKey, TResult}(IEnumerable{TOuter}, IEnumerable{TInner}, Func{TOuter, TKey}, Func{TInner, TKey}, Func{TOuter, TInner, TResult}, IEqualityComparer{TKey}?)"/>
		public ValueEnumerable<LeftJoin<FromArray<TOuter>, FromEnumerable<TInner>, TOuter, TInner, TKey, TResult>, TResult> LeftJoin<TInner, TKey, TResult>(IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector, IEqualityComparer<TKey>? comparer)
		{
			return (source ?? throw new ArgumentNullException(nameof(source))).AsValueEnumerable().LeftJoin(inner, outerKeySelector, innerKeySelector, resultSelector, comparer);
		}
	}
}
