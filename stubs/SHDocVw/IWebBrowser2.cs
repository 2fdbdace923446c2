// Stand-in for the SHDocVw interop assembly (Internet Explorer's WebBrowser COM interfaces), which
// is not available here. Only what MainPropertyTreePanel.cs uses for the browser zoom:
// IWebBrowser2.ExecWB. The interface is declared as a dispatch interface with the real IID and
// DISPID, so on Windows the cast of WebBrowser.ActiveXInstance succeeds and the call goes through
// IDispatch to the browser itself.
using System.Runtime.InteropServices;

namespace SHDocVw
{
	[ComImport]
	[Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWebBrowser2
	{
		[DispId(0x1f6)]
		void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut);
	}
}
