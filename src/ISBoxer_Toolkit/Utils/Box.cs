/*
 * Wraps any object that XmlSerializer can handle as XML text plus its type name, and the Box
 * itself serializes to XML for the clipboard, a file or an embedded resource. BoxObject and the
 * Object setter fill ObjectType and SerializedObject. UnboxObject and the Object getter resolve
 * the type name back to a Type and deserialize. Serialize, Store, Load, Deserialize and
 * DeserializeResource move the whole Box. Failures are caught: some show the exception text in a
 * message box, and each method then returns null, false or default.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;

namespace ISBoxer_Toolkit.Utils
{
    [Serializable]
    public class Box : BoxableObject
    {
        /// <summary>
        /// Backing field that the setter keeps trimmed, so surrounding whitespace never reaches the
        /// XML reader.
        /// </summary>
        string _SerializedObject;

        /// <summary>
        /// BoxObject and the Object setter write the type's full name without assembly, while the
        /// Type setter writes the assembly-qualified name; Is accepts either form.
        /// </summary>
        public string ObjectType { get; set; }

        public string SerializedObject
        {
            get
            {
                return this._SerializedObject;
            }
            set
            {
                // A null value stays null rather than becoming an empty string.
                if (value != null)
                {
                    this._SerializedObject = value.Trim();
                }
                else this._SerializedObject = null;
            }
        }

        public Box()
        {
        }

        public static Box BoxObject(object o)
        {
            // A null o throws NullReferenceException here, before the try block can catch it.
            Type typ = o.GetType();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typ);
                StringBuilder sb = new StringBuilder();
                // The UTF-8 writer makes the XML declaration say utf-8, where a plain StringWriter
                // would report utf-16.
                using (TextWriter writer = new UTF8StringWriter(sb))
                {
                    serializer.Serialize(writer, o);
                }
                Box result = new Box()
                {
                    ObjectType = typ.ToString(),
                    SerializedObject = sb.ToString(),
                };
                return result;
            }
            catch (Exception X)
            {
                // Any failure, including a type XmlSerializer rejects, shows the full exception
                // text and returns null.
                MessageBox.Show(X.ToString());
                return null;
            }
        }

        [XmlIgnore]
        public Type Type
        {
            get
            {
                // Type.GetType with a name that is not assembly-qualified only looks in the
                // calling assembly and mscorlib, so when that fails every loaded assembly is
                // searched by the same name. The first match wins.
                Type t = Type.GetType(this.ObjectType);
                // A null or empty ObjectType skips the search and yields null.
                if (t == null && !string.IsNullOrEmpty(this.ObjectType))
                {
                    foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        t = asm.GetType(this.ObjectType);
                        if (t != null)
                        {
                            break;
                        }
                    }
                }
                return t;
            }
            set
            {
                if (value == null)
                {
                    this.ObjectType = string.Empty;
                }
                else
                {
                    this.ObjectType = value.AssemblyQualifiedName;
                }
            }
        }

        [XmlIgnore]
        public object Object
        {
            get
            {
                try
                {
                    // A null Type makes the XmlSerializer constructor throw ArgumentNullException,
                    // which is caught and returns null silently; only an InvalidOperationException
                    // is shown.
                    XmlSerializer serializer = new XmlSerializer(this.Type);
                    using (TextReader reader = new StringReader(this.SerializedObject))
                    {
                        return serializer.Deserialize(reader);
                    }
                }
                catch (Exception X)
                {
                    if (X is InvalidOperationException)
                    {
                        MessageBox.Show(X.ToString());
                    }
                    return null;
                }

            }
            set
            {
                // Setting null clears both strings to empty, not to null.
                if (value == null)
                {
                    this.ObjectType = string.Empty;
                    this.SerializedObject = string.Empty;
                }
                else
                {
                    Type typ = value.GetType();
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typ);
                        StringBuilder sb = new StringBuilder();
                        using (TextWriter writer = new UTF8StringWriter(sb))
                        {
                            serializer.Serialize(writer, value);
                        }
                        this.ObjectType = typ.ToString();
                        this.SerializedObject = sb.ToString();
                    }
                    catch (Exception X)
                    {
                        // On a serialization failure both strings are cleared, so a stale type
                        // never sits beside a new payload.
                        MessageBox.Show(X.ToString());
                        this.ObjectType = string.Empty;
                        this.SerializedObject = string.Empty;
                    }
                }
            }
        }

        public bool Is(Type t)
        {
            // Exact string match on full names such as "System.String" or on assembly-qualified
            // names; base types and interfaces never match, and a null t throws.
            return t.ToString() == this.ObjectType || t.AssemblyQualifiedName == this.ObjectType;
        }

        /// <summary>
        /// Works like the Object getter: malformed XML raises InvalidOperationException, which is
        /// shown, while a type name that cannot be resolved returns null without a message.
        /// </summary>
        public object UnboxObject()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(this.Type);
                using (TextReader reader = new StringReader(this.SerializedObject))
                {
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception X)
            {
                if (X is InvalidOperationException)
                {
                    MessageBox.Show(X.ToString());
                }
                return null;
            }
        }

        public T UnboxObject<T>()
        {
            try
            {
                // A payload of another type throws InvalidCastException, which is not shown, and
                // default(T) is returned, for example null for a class or 0 for int.
                return (T)this.UnboxObject();
            }
            catch (Exception X)
            {
                if (X is InvalidOperationException)
                {
                    MessageBox.Show(X.ToString());
                }
                return default(T);
            }
        }

        public string Serialize()
        {
            try
            {
                // Only ObjectType and SerializedObject are written, because Type and Object carry
                // XmlIgnore; the inner XML appears as escaped text inside the outer document.
                XmlSerializer serializer = new XmlSerializer(typeof(Box));
                StringBuilder sb = new StringBuilder();
                using (TextWriter writer = new UTF8StringWriter(sb))
                {
                    serializer.Serialize(writer, this);
                }
                return sb.ToString();
            }
            catch (Exception X)
            {
                if (X is InvalidOperationException)
                {
                    MessageBox.Show(X.ToString());
                }
                return null;
            }
        }

        public bool Store(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Box));
                // Passing false for append overwrites any existing file, and the file is written
                // as UTF-8.
                using (TextWriter writer = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    serializer.Serialize(writer, this);
                }
                return true;
            }
            catch (Exception X)
            {
                MessageBox.Show(X.ToString());
                return false;
            }
        }

        /// <summary>
        /// Any failure, such as a missing file or bad XML, returns null without a message.
        /// </summary>
        public static Box Load(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Box));
                using (TextReader reader = new StreamReader(filename, Encoding.UTF8))
                {
                    return (Box)serializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }

        public static Box Deserialize(string serializedBox)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Box));
                // Leading whitespace before an XML declaration makes the reader fail, hence the
                // Trim. A null argument throws inside the try block and also returns null.
                using (TextReader reader = new StringReader(serializedBox.Trim()))
                {
                    return (Box)serializer.Deserialize(reader);
                }
            }
            catch { return null; }
        }

        public static Box DeserializeResource(string search_string)
        {
            try
            {
                // A search that finds no resource returns null before any parsing.
                Stream s = Resources.Instance.FindStream(search_string);

                if (s == null)
                {
                    return null;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(Box));
                // Disposing the StreamReader also closes s. The text is read whole and trimmed for
                // the same reason as in Deserialize.
                using (TextReader reader = new StreamReader(s))
                {
                    using (TextReader textReader = new StringReader(reader.ReadToEnd().Trim()))
                    {
                        return (Box)serializer.Deserialize(textReader);
                    }
                }
            }
            catch { return null; }
        }
    }
}
