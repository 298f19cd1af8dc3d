using System;
using System.Collections.Generic;

namespace Dravadex.Fx
{
	/// <summary>
	/// Size wise limited queue, i.e. when the queue is full size limit, then enqueue operation dequeues first item.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	sealed class LimitedQueue<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.ICollection
    {
        private Queue<T> queue;

        public int Limit
        {
            get { return limit; }
            set { limit = value; }
        }
        int limit = -1;

		/// <summary>
		/// Initializes a new instance of the LimitedQueue class.
		/// </summary>
		/// <param name="limit">Size of the limited queue.</param>
		public LimitedQueue(int limit)
		{
			queue = new Queue<T>(limit);
            Limit = limit;
		}

        public void Enqueue(T item)
        {
            if (queue.Count >= Limit)
            {
                queue.Dequeue();
            }
            queue.Enqueue(item);
        }

        public T Dequeue()
        {
            return queue.Dequeue();
        }

        public T Peek()
        {
            return queue.Peek();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return (IEnumerator<T>)queue.GetEnumerator();
        }

        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)queue.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            ((System.Collections.ICollection)queue).CopyTo(array, index);
        }

        public int Count
        {
            get { return queue.Count; }
        }

        public bool IsSynchronized
        {
            get { return ((System.Collections.ICollection)queue).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((System.Collections.ICollection)queue).SyncRoot; }
        }
    }
}
