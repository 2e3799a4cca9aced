/*
 * A stack backed by a List whose index 0 is the top, which also allows removing any element by
 * value. Push, Pop and Top work at the front, while ICollection Add appends at the end, so added
 * items sit at the bottom. Enumeration runs from top to bottom.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Solleren.TSS.Collections
{
	internal class RemovableStack<T> : IEnumerable, ICollection<T>, IEnumerable<T>
	{
		private List<T> buffer;

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.buffer.GetEnumerator();
		}

		bool ICollection<T>.Remove(T item)
		{
			return this.buffer.Remove(item);
		}

		public RemovableStack()
		{
			this.buffer = new List<T>();
		}

		public RemovableStack(int capacity)
		{
			this.buffer = new List<T>(capacity);
		}

		public void Push(T elem)
		{
			this.buffer.Insert(0, elem);
		}

		/// <summary>
		/// On an empty stack, Pop and Top throw ArgumentOutOfRangeException from the list indexer.
		/// </summary>
		public T Pop()
		{
			T result = this.buffer[0];
			this.buffer.RemoveAt(0);
			return result;
		}

		/// <summary>
		/// Removes the first equal element counting from the top, and does nothing if it is absent.
		/// </summary>
		public void Remove(T elem)
		{
			this.buffer.Remove(elem);
		}

		public T Top
		{
			get
			{
				return this.buffer[0];
			}
		}

		public int Count
		{
			get
			{
				return this.buffer.Count;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.buffer.GetEnumerator();
		}

		public void CopyTo(T[] array, int index)
		{
			this.buffer.CopyTo(array, index);
		}

		public void Add(T item)
		{
			this.buffer.Add(item);
		}

		public void Clear()
		{
			this.buffer.Clear();
		}

		public bool Contains(T item)
		{
			return this.buffer.Contains(item);
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
	}
}
