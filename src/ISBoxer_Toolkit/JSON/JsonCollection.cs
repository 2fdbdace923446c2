/*
 * Base for JSON objects and arrays. It keeps its child nodes in insertion order, and a subclass
 * supplies only its bracket characters and JSONType. WriteTo emits the collection's own name
 * through JsonUtility.WriteName, then the opening bracket, then the children separated by a comma
 * and JsonUtility.WriteSpace, then the closing bracket. Each child writes its own name.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ISBoxer_Toolkit.JSON
{
    public abstract class JsonCollection : JsonBaseObject, IEnumerable<JsonBaseObject>
    {
        protected List<JsonBaseObject> Items = new List<JsonBaseObject>();

        protected JsonCollection() { }

        protected JsonCollection(string name)
        {
            Name = name;
        }

        protected JsonCollection(IEnumerable<JsonBaseObject> collection)
        {
            Items.AddRange(collection);
        }

        protected JsonCollection(string name, IEnumerable<JsonBaseObject> collection)
            : this(collection)
        {
            Name = name;
        }

        protected abstract char BeginCollection { get; }
        protected abstract char EndCollection { get; }

        public int Count { get { return Items.Count; } }

        public JsonBaseObject this[int index] { get { return Items[index]; } }

        public void Add(JsonBaseObject item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// Returns the list itself, so changes made through it change this collection.
        /// </summary>
        public override object GetValue()
        {
            return Items;
        }

        /// <summary>
        /// Equal only when both have the same kind and count, and the children match pairwise in
        /// name and value, in order. So {"a":1,"b":2} differs from {"b":2,"a":1}.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as JsonCollection;
            if (other == null || other.JSONType != JSONType || other.Items.Count != Items.Count)
                return false;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Name != other.Items[i].Name || !Items[i].Equals(other.Items[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Equal collections always have equal counts, so hashing on the count stays consistent
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Items.Count;
        }

        public override void WriteTo(TextWriter writer)
        {
            JsonUtility.WriteName(writer, Name);
            writer.Write(BeginCollection);
            // The separator goes before every child except the first, so there is no trailing
            // comma, and an empty collection writes just the two brackets.
            for (int i = 0; i < Items.Count; i++)
            {
                if (i > 0)
                {
                    writer.Write(',');
                    JsonUtility.WriteSpace(writer);
                }
                Items[i].WriteTo(writer);
            }
            writer.Write(EndCollection);
        }

        public IEnumerator<JsonBaseObject> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
