/*
 * An ApplicationException subtype that carries only a message and adds no data of its own.
 */
using System;

using System.Windows.Forms;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Configs
{
    class InnerSpaceExportException : ApplicationException
    {
        public InnerSpaceExportException(string message)
            : base(message)
        {

        }
    }


}
