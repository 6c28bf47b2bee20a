// Stand-in for NGUI's BetterList: a list whose count is the field size.
using System.Collections.Generic;

public class BetterList<T>
{
    readonly List<T> _items = new List<T>();

    public int size { get { return _items.Count; } }

    public T this[int i] { get { return _items[i]; } }

    public void Add(T item) { _items.Add(item); }

    public bool Remove(T item) { return _items.Remove(item); }
}
