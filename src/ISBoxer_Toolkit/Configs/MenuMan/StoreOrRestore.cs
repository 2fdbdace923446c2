/*
 * Three-way choice between neither, store and restore, with Neither as the zero default.
 */
namespace ISBoxer_Toolkit.Configs.MenuMan
{
	public enum StoreOrRestore
	{
		Neither = 0,
		Store,
		Restore
	}
}
