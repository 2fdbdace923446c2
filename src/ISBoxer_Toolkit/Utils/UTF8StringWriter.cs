/*
 * Is a StringWriter that reports UTF-8 as its encoding, so XML written through it declares utf-8
 * instead of utf-16.
 */
using System.IO;
using System.Text;

namespace ISBoxer_Toolkit.Utils
{
    class UTF8StringWriter : StringWriter
    {
        public UTF8StringWriter(StringBuilder sb) : base(sb) { }
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
