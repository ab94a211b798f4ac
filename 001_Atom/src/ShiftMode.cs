namespace Atom {
	public enum ShiftMode {
		Read, Write
	}
} // namespace Atom
