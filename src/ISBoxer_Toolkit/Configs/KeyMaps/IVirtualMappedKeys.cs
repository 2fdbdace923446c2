using System.Collections.Generic;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// An owner (Character, Character Set) of Virtual Mapped Keys.
	/// </summary>
	public interface IVirtualMappedKeys
	{
		List<VirtualMappedKey> VirtualMappedKeys { get; set; }
	}
}
