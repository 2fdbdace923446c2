using System.IO;
using System.Text;

namespace ISBoxer_Toolkit.JSON
{
    public static class JsonUtility
    {
        public static void WriteSpace(TextWriter writer)
        {
            writer.Write(' ');
        }

        public static string EscapeString(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        public static void WriteName(TextWriter writer, string name)
        {
            if (name == string.Empty)
                return;
            writer.Write('"');
            writer.Write(EscapeString(name));
            writer.Write('"');
            writer.Write(':');
            WriteSpace(writer);
        }
    }
}
