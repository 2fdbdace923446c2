using System.IO;

namespace ISBoxer_Toolkit.JSON
{
    public class JsonStringValue : JsonBaseObject
    {
        public string Value { get; set; }

        public JsonStringValue(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public override JSONType JSONType { get { return JSONType.String; } }

        public override object GetValue()
        {
            return Value;
        }

        public override bool Equals(object obj)
        {
            var other = obj as JsonStringValue;
            return other != null && Value == other.Value;
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override void WriteTo(TextWriter writer)
        {
            JsonUtility.WriteName(writer, Name);
            if (Value == null)
            {
                writer.Write("null");
                return;
            }
            writer.Write('"');
            writer.Write(JsonUtility.EscapeString(Value));
            writer.Write('"');
        }
    }
}
