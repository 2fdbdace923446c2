/*
 * Models JSON values as a tree of named objects that each write their own text. JsonBaseObject
 * holds a trimmed member name and typed accessors that cast the instance to one concrete kind. Its
 * ToString renders through the abstract WriteTo. JsonArrayCollection only supplies square brackets
 * and its type tag to JsonCollection. JsonBooleanValue stores a nullable bool and writes it as
 * true, false or null, prefixed by a quoted name when one is set.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace ISBoxer_Toolkit.JSON
{
    public abstract class JsonBaseObject
    {
        public abstract JSONType JSONType { get; }
        public abstract object GetValue();

        /// <summary>
        /// Null only until first set, because the setter stores an empty string for null and the
        /// getter maps null to empty, so callers never see null.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name == null ? string.Empty : _name; }
            // Whitespace is trimmed, so "  a " is stored as "a"; an empty Name is what WriteTo
            // uses to leave out the key.
            set { _name = value == null ? string.Empty : value.Trim(); }
        }

        /// <summary>
        /// Each accessor is an as-cast, so it returns null when the instance is another kind;
        /// XmlIgnore keeps these views out of XML serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public JsonObjectCollection Object { get { return this as JsonObjectCollection; } }

        [System.Xml.Serialization.XmlIgnore]
        public JsonArrayCollection Array { get { return this as JsonArrayCollection; } }

        [System.Xml.Serialization.XmlIgnore]
        public JsonNumericValue Numeric { get { return this as JsonNumericValue; } }

        [System.Xml.Serialization.XmlIgnore]
        public JsonStringValue String { get { return this as JsonStringValue; } }

        [System.Xml.Serialization.XmlIgnore]
        public JsonBooleanValue Boolean { get { return this as JsonBooleanValue; } }

        public override string ToString()
        {
            // Renders through the subclass's WriteTo into an in-memory StringWriter, so ToString
            // matches the written JSON text.
            var writer = new StringWriter();
            WriteTo(writer);
            return writer.ToString();
        }

        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();

        public abstract void WriteTo(TextWriter writer);
    }

    public class JsonArrayCollection : JsonCollection
    {
        public JsonArrayCollection() { }
        public JsonArrayCollection(string name)
            : base(name)
        {
        }
        public JsonArrayCollection(IEnumerable<JsonBaseObject> collection)
            : base(collection)
        {
        }
        public JsonArrayCollection(string name, IEnumerable<JsonBaseObject> collection)
            : base(name, collection)
        {
        }

        protected override char BeginCollection { get { return '['; } }
        protected override char EndCollection { get { return ']'; } }

        public override JSONType JSONType { get { return JSONType.Array; } }
    }

    public class JsonBooleanValue : JsonBaseObject
    {
        private bool? _value = null;
        public bool? Value { get { return _value; } set { _value = value; } }

        public JsonBooleanValue() { }

        public JsonBooleanValue(string name) { Name = name; }

        /// <summary>
        /// Parses case-insensitively after trimming: " TRUE " gives true; "null", an empty or a
        /// null string leaves Value null; any other text throws NotSupportedException.
        /// </summary>
        public JsonBooleanValue(string name, string value)
        {
            Name = name;
            _value = null;
            if (value != null)
            {
                value = value.Trim().ToLower();
                if (value != string.Empty)
                    switch (value.Trim().ToLower())
                    {
                        case "null":
                            _value = null;
                            break;
                        case "true":
                            _value = true;
                            break;
                        case "false":
                            _value = false;
                            break;
                        default:
                            throw new NotSupportedException();
                    }
            }
        }

        public JsonBooleanValue(string name, bool? value)
        {
            Name = name;
            Value = value;
        }

        public JsonBooleanValue(bool? value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Any non-boolean object is unequal, two instances with null Value compare equal, and Name
        /// is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var boolObj = obj as JsonBooleanValue;
            if (boolObj == null) return false;

            var number = Value;
            var number2 = boolObj.Value;

            return number == number2;
        }

        public override int GetHashCode()
        {
            // GetHashCode on an empty nullable returns 0, so all null values hash alike, matching
            // Equals.
            return Value.GetHashCode();
        }

        public override void WriteTo(TextWriter writer)
        {
            // Named values are written as "name": value; an unnamed value, such as an array
            // element, is written bare.
            if (Name != string.Empty)
            {
                writer.Write('"');
                writer.Write(Name);
                writer.Write('"');
                writer.Write(':');
                JsonUtility.WriteSpace(writer);
            }
            // bool.ToString yields "True" or "False", which is lowered to the JSON literals.
            if (Value != null) writer.Write(Value.ToString().ToLower());
            else writer.Write("null");
        }

        public override object GetValue()
        {
            return Value;
        }

        public override JSONType JSONType
        {
            get { return JSONType.Boolean; }
        }
    }
}
