/*
 * JSON object written in braces, with typed lookups that fall back to the given default when a
 * member is missing or of another kind.
 */
namespace ISBoxer_Toolkit.JSON
{
    public class JsonObjectCollection : JsonCollection
    {
        public JsonObjectCollection(string name)
            : base(name)
        {
        }

        protected override char BeginCollection { get { return '{'; } }
        protected override char EndCollection { get { return '}'; } }

        public override JSONType JSONType { get { return JSONType.Object; } }

        /// <summary>
        /// The member of that name, or null when there is none.
        /// </summary>
        public JsonBaseObject this[string name]
        {
            // Linear search with an ordinal, case-sensitive name match. When names repeat, the
            // first member wins.
            get { return Items.Find(o => o.Name == name); }
        }

        public JsonObjectCollection GetObject(string name)
        {
            var o = this[name];
            return o == null ? null : o.Object;
        }

        public JsonArrayCollection GetArray(string name)
        {
            var o = this[name];
            return o == null ? null : o.Array;
        }

        public string GetValue(string name, string defaultValue)
        {
            var o = this[name];
            if (o == null || o.GetValue() == null)
                return defaultValue;
            // A string member gives its Value, and any other kind gives its ToString text.
            return o.String != null ? o.String.Value : o.ToString();
        }

        public bool GetValue(string name, bool defaultValue)
        {
            var o = this[name];
            // A boolean member whose value is null also falls back to the default.
            if (o != null && o.Boolean != null && o.Boolean.Value.HasValue)
                return o.Boolean.Value.Value;
            return defaultValue;
        }

        public double GetValue(string name, double defaultValue)
        {
            var o = this[name];
            if (o != null && o.Numeric != null)
                return o.Numeric.Value;
            return defaultValue;
        }

        public int GetValue(string name, int defaultValue)
        {
            var o = this[name];
            // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            if (o != null && o.Numeric != null)
                return (int)o.Numeric.Value;
            return defaultValue;
        }

        public uint GetValue(string name, uint defaultValue)
        {
            var o = this[name];
            // Truncates like the int overload: 7.8 gives 7.
            if (o != null && o.Numeric != null)
                return (uint)o.Numeric.Value;
            return defaultValue;
        }
    }
}
