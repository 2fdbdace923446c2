// Part of the SHDocVw stand-in (see IWebBrowser2.cs): the execution option the browser zoom
// uses, with its value from the Windows OLECMDEXECOPT enumeration.
namespace SHDocVw
{
	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DONTPROMPTUSER = 2,
	}
}
