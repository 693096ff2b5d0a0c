using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Collections;
using Errors;

namespace App.Engine.Model
{
    /// <summary>
    /// A city's list of saved parts. It is saved as a count, then each part in turn.
    /// </summary>
    public abstract class ModelCollection<T> : IBinaryWritable, IEnumerable<T> where T : IBinaryWritable
    {
        private readonly CityModel controller;

        private readonly List<T> items = new List<T>();

        protected ModelCollection(CityModel controller)
        {
            this.controller = controller;
        }

        public CityModel GetController()
        {
            return this.controller;
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public T this[int index]
        {
            get { return this.items[index]; }
        }

        public IList<T> GetItems()
        {
            return this.items.AsReadOnly();
        }

        public void Add(T item)
        {
            this.items.Add(item);
        }

        public bool Remove(T item)
        {
            return this.items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // A copy, so a part can be added or removed while the list is walked.
            return new List<T>(this.items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public virtual void Save(BinaryWriter writer)
        {
            CollectionIO.WriteList(writer, this.items, (w, item) => item.WriteTo(w));
        }

        public abstract void Load(BinaryReader reader, ThirdTier tier);

        /// <summary>
        /// Replaces the parts with those read from the stream.
        /// </summary>
        protected void Load(BinaryReader reader, Func<BinaryReader, T> read)
        {
            this.items.Clear();
            this.items.AddRange(CollectionIO.ReadList(reader, read));
        }

        public void WriteTo(BinaryWriter writer)
        {
            this.Save(writer);
        }
    }
}
