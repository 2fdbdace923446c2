using System.Collections.Generic;

namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// An owner (Character, Character Set) of Variable Keystroke instances.
	/// </summary>
	public interface IVariableKeystrokeInstances
	{
		List<VariableKeystrokeInstance> VariableKeystrokeInstances { get; set; }
	}
}
