/*
 * Refers to a window layout by name and resolves it lazily. The name is kept until the layout is
 * first read, then looked up in Program.ToolkitProfile and cached. The layout property is
 * XmlIgnore'd, so only the name goes into XML.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
	public class WindowLayoutLooseRef : ISBoxerLooseRef, IDescribable
	{
		private string _WindowLayoutString;
		private WindowLayout _WindowLayout;
        public static WindowLayout GetWindowLayout(WindowLayoutLooseRef wllr){
            if (wllr == null) { return null; }
            return wllr.WindowLayout;
        }
		public WindowLayoutLooseRef(){}
		//copy con
		public WindowLayoutLooseRef(WindowLayoutLooseRef copyfrom){ Copy(copyfrom); }
		public void Copy(WindowLayoutLooseRef copyfrom)
		{
			if (copyfrom == null) { return; }
			// The layout is set first because, when the source has none, this setter clears the
			// name; the next line then puts the source's name back.
			WindowLayout = copyfrom.WindowLayout;
			_WindowLayoutString = copyfrom.WindowLayoutString;
		}

        public string WindowLayoutString { get { if (_WindowLayout != null) { return _WindowLayout.Name; } return _WindowLayoutString; } set { _WindowLayoutString = value; } }
		[XmlIgnore]
        public WindowLayout WindowLayout { 
				get { 
					// While the lookup yields null, every read tries the lookup again.
					if (_WindowLayout == null && _WindowLayoutString != null) { _WindowLayout = Program.ToolkitProfile.FindWindowLayout(_WindowLayoutString); }
					return _WindowLayout; 
				} 
				set { 
					_WindowLayout = value;
					if (value == null) { _WindowLayoutString = null; }
				} 
			}
		
		public void Resolve()
		{
			if (WindowLayout != null) { WindowLayout.GetType(); }//wakes up the loose ref
		}
        public string Description
        {
            get
            {
                if (WindowLayout == null)
                {
                    return null;
                }
                return WindowLayout.Description;
            }
        }
    }
}
