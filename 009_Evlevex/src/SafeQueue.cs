/*
 * Wraps a Queue<T> so that every operation runs under one private lock, which lets several threads
 * enqueue and dequeue. An optional capacity turns it into a drop-oldest buffer: when the queue is
 * full, enqueueing discards the head first.
 */
using System.Collections.Generic;

namespace Evlevex
{
    public class SafeQueue<T>
    {
        Queue<T> q = new Queue<T>();
        object sync = new object();

        /// <summary>
        /// Capacity limit. Zero or negative, including the default of -1, means the queue is
        /// unbounded.
        /// </summary>
        int MaxQueue = -1;

        public SafeQueue() {}
        public SafeQueue(int maxItems){
            MaxQueue = maxItems;
        }

        public void Enqueue(T item)
        {
            lock (sync)
            {
                // With a limit of 3 and a, b, c queued, enqueueing d drops a and leaves b, c, d.
                if (MaxQueue > 0 && q.Count >= MaxQueue)
                {
                    q.Dequeue();
                }
                q.Enqueue(item);
            }
        }

        public void Enqueue(List<T> items)
        {
            // The lock covers the whole batch, so no other thread's items interleave with it. A
            // batch larger than the limit keeps only its last MaxQueue items.
            lock(sync)
                foreach ( T item in items){
                    if (MaxQueue > 0 && q.Count >= MaxQueue) {
                        q.Dequeue();
                    }
                    q.Enqueue(item);                                            
                }
        }

        public void Clear()
        {
            lock (sync)
            {
                q.Clear();
            }
        }

        public T Dequeue()
        {
            T t;
            lock (sync)
            {
                t = q.Dequeue();
            }

            return t;            
        }

        public int Count
        {
            get
            {
                int count;
                lock (sync)
                {
                    count = q.Count;
                }
                return count;
            }
        }

        public T Peek()
        {
            T t;
            lock (sync)
            {
                t = q.Peek();
            }

            return t;
        }
    }
}
