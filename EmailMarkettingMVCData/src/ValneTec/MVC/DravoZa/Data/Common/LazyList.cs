/*
 * Defers an IQueryable until the list is first used, then works on an in-memory copy. Every member
 * goes through Inner, which runs the query once with ToList and keeps the result, so later reads
 * and edits change that copy and never the query's source. The parameterless constructor starts
 * with an empty list, so no query ever runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValneTec.MVC.DravoZa.Data.Common
{
    public class LazyList<T> : IList<T>
    {
        private IQueryable<T> query;
        /// <summary>
        /// Null only while a query is pending; once set, the query is never read again.
        /// </summary>
        private IList<T> inner;

        public LazyList()
        {
            this.inner = new List<T>();
        }

        public LazyList(IQueryable<T> query)
        {
            this.query = query;
        }

        #region IList Members

        public int IndexOf(T item)
        {
            return Inner.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            Inner.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            Inner.RemoveAt(index);
        }

        public T this[int index]
        {
            get
            {
                return Inner[index];
            }
            set
            {
                Inner[index] = value;
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            // Adding before the query has run loads the query results first, so none are lost.
            inner = inner ?? query.ToList();
            Inner.Add(item);
        }

        public void Add(object ob)
        {
            throw new NotImplementedException("This is for serialization");
        }

        public void Clear()
        {
            // Clearing before the query has run drops the query, so a later read finds no rows.
            if (inner != null)
                Inner.Clear();
            else
                inner = new List<T>();
        }

        public bool Contains(T item)
        {
            return Inner.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Inner.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return Inner.Remove(item);
        }

        public int Count
        {
            get { return Inner.Count; }
        }

        public bool IsReadOnly
        {
            get { return Inner.IsReadOnly; }
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return Inner.GetEnumerator();
        }

        /// <summary>
        /// Because this is the public GetEnumerator, a foreach over a LazyList&lt;T&gt; variable
        /// binds here and yields items typed as object.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)Inner).GetEnumerator();
        }

        #endregion

        public IList<T> Inner
        {
            // The null check makes materializing happen once, so Count followed by an indexer read
            // issues one query, not two.
            get
            {
                if (inner == null)
                    inner = query.ToList();
                return inner;
            }
        }
    }
}
