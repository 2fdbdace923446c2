// Part of the SHDocVw stand-in (see IWebBrowser2.cs): the command the browser zoom sends, with
// its value from the Windows OLECMDID enumeration.
namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_OPTICAL_ZOOM = 63,
	}
}
