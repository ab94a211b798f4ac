/*
 * Two shift directions; Load and In equal Read, while Use and Out equal Write.
 */
namespace Atom {
	public enum ShiftMode {
		Read, Write, Load = Read, In = Read, Use = Write, Out = Write
	}
} // namespace Atom
