using System.Collections;
using System.Collections.Generic;

namespace Stimulsoft.Helper.RT.Data
{
    /// <summary>
    /// Ordered list of the items of a table; derived collections react to each add and remove through
    /// AddItem and RemoveItem.
    /// </summary>
    public abstract class InternalDataCollectionBase<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();

        public int Count
        {
            get
            {
                return this._items.Count;
            }
        }

        public T this[int index]
        {
            get
            {
                return this._items[index];
            }
        }

        public void Add(T item)
        {
            AddItem(item);
            this._items.Add(item);
        }

        /// <summary>
        /// An item not in the collection is left alone.
        /// </summary>
        public void Remove(T item)
        {
            if (this._items.Remove(item)) RemoveItem(item);
        }

        protected virtual void AddItem(T item)
        {
        }

        protected virtual void RemoveItem(T item)
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this._items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
