/*
 * Wraps a List<T> and passes each call straight to it. The one difference is ToArray, a property
 * that copies the items on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A list whose ToArray is a property: a copy to loop over while the list itself changes.
/// </summary>
public class ExtendList<T> : IEnumerable<T>
{
	readonly List<T> _list = new List<T>();

	public T[] ToArray
	{
		get
		{
			// This is a new array on every read. Loop over it to add or remove items during the
			// loop, because enumerating the list itself throws once the list changes.
			return _list.ToArray();
		}
	}

	public T this[int index]
	{
		get
		{
			return _list[index];
		}
		set
		{
			_list[index] = value;
		}
	}

	public int Count
	{
		get
		{
			return _list.Count;
		}
	}

	public void Add(T item)
	{
		_list.Add(item);
	}

	public bool Remove(T item)
	{
		return _list.Remove(item);
	}

	public int RemoveAll(Predicate<T> match)
	{
		return _list.RemoveAll(match);
	}

	public void Clear()
	{
		_list.Clear();
	}

	public bool Contains(T item)
	{
		return _list.Contains(item);
	}

	public T Find(Predicate<T> match)
	{
		return _list.Find(match);
	}

	public List<T> FindAll(Predicate<T> match)
	{
		return _list.FindAll(match);
	}

	public void Sort(Comparison<T> comparison)
	{
		_list.Sort(comparison);
	}

	public IEnumerator<T> GetEnumerator()
	{
		return _list.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return _list.GetEnumerator();
	}
}
