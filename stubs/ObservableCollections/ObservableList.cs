// Stand-in for Cysharp's ObservableCollections (not served here): ObservableList<T> and the views the
// DrasaVan client calls (CreateView, AttachFilter, ToNotifyCollectionChanged), with the same names.
using System.Collections;

namespace ObservableCollections;

/// <summary>A list whose views follow its changes.</summary>
public sealed class ObservableList<T> : IReadOnlyList<T>
{
    private readonly List<T> _items;
    private readonly object _gate = new();

    public ObservableList() => _items = [];

    public event Action? CollectionChanged;

    public int Count
    {
        get { lock (_gate) return _items.Count; }
    }

    public T this[int index]
    {
        get { lock (_gate) return _items[index]; }
    }

    public void Add(T item)
    {
        lock (_gate) _items.Add(item);
        Changed();
    }

    public void AddRange(IEnumerable<T> items)
    {
        lock (_gate) _items.AddRange(items);
        Changed();
    }

    public void InsertRange(int index, IEnumerable<T> items)
    {
        lock (_gate) _items.InsertRange(index, items);
        Changed();
    }

    public int IndexOf(T item)
    {
        lock (_gate) return _items.IndexOf(item);
    }

    public bool Remove(T item)
    {
        bool removed;
        lock (_gate) removed = _items.Remove(item);
        if (removed) Changed();
        return removed;
    }

    public void RemoveAt(int index)
    {
        lock (_gate) _items.RemoveAt(index);
        Changed();
    }

    public void RemoveRange(int index, int count)
    {
        lock (_gate) _items.RemoveRange(index, count);
        Changed();
    }

    public void Clear()
    {
        lock (_gate) _items.Clear();
        Changed();
    }

    /// <summary>Enumerates a snapshot, so the list may change while it is read.</summary>
    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)Snapshot()).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public ISynchronizedView<T, TView> CreateView<TView>(Func<T, TView> transform) => new SynchronizedView<T, TView>(this, transform);

    /// <summary>A view of the list as it is, for binding.</summary>
    public NotifyCollectionChangedSynchronizedViewList<T> ToNotifyCollectionChanged() => new SynchronizedView<T, T>(this, static x => x).ToNotifyCollectionChanged(disposeView: true);

    internal T[] Snapshot()
    {
        lock (_gate) return [.. _items];
    }

    private void Changed() => CollectionChanged?.Invoke();
}
