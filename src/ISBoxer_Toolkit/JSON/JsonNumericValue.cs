/*
 * Numeric JSON value held as a double. Equality and hashing look only at the number, not the name.
 */
using System.Globalization;
using System.IO;

namespace ISBoxer_Toolkit.JSON
{
    public class JsonNumericValue : JsonBaseObject
    {
        public double Value { get; set; }

        public JsonNumericValue(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public override JSONType JSONType { get { return JSONType.Numeric; } }

        public override object GetValue()
        {
            return Value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as JsonNumericValue;
            return other != null && Value == other.Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override void WriteTo(TextWriter writer)
        {
            JsonUtility.WriteName(writer, Name);
            // "R" with the invariant culture writes text that parses back to the same double and
            // always uses a dot. For example, 0.1 writes "0.1" even under a comma-decimal culture.
            writer.Write(Value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
