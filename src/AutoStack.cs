/*
 * A linked-list stack that can cap its size: Push inserts after a tracked top node, overflow drops
 * the head node, and Pop returns top's value while removing the tail node and moving top to the
 * new tail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Editor
{
    public class AutoStack<T> : IEnumerable<T>, ICollection
    {
        public int Count => items.Count;
        public object SyncRoot => ((ICollection)items).SyncRoot;
        public bool IsSynchronized => ((ICollection)items).IsSynchronized;

        readonly int max = -1;
        LinkedList<T> items = new LinkedList<T>();
        LinkedListNode<T> top;

        public AutoStack() { }
        /// <summary>
        /// Negative limits clamp to 0, while -1 from the default constructor means no limit.
        /// </summary>
        public AutoStack(int max) { this.max = Math.Max(max, 0); }

        public void Push(T item)
        {
            // A null or detached top, as after Clear, makes the item start at the list head.
            if (top == null || top.List == null)
                top = items.AddFirst(item);
            else
                top = items.AddAfter(top, item);

            if (max != -1 && items.Count > max)
                items.RemoveFirst();
        }
        public void Clear() { items.Clear(); }
        public T Peek() { return top.Value; }
        public T Pop()
        {
            T item = top.Value;
            items.RemoveLast();
            top = items.Last;
            return item;
        }

        public IEnumerator GetEnumerator() { return ((IEnumerable)items).GetEnumerator(); }
        public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        IEnumerator<T> IEnumerable<T>.GetEnumerator() { return ((IEnumerable<T>)items).GetEnumerator(); }
    }
}
