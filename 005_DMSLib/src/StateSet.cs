/*
 * Indexers that pass ID and name lookups to State.ByID and State.ByName.
 */
namespace DMSLib
{
	public class StateSet
	{
		public State this[short id]
		{
			get { return State.ByID(id); }
		}

		public State this[string name]
		{
			get { return State.ByName(name); }
		}
	}
}
