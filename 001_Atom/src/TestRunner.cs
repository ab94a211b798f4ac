/*
 * Declares a bool-returning callback given a runner, a phase, a name and an id.
 */
namespace Atom {
	public delegate bool TestRunMonitor (TestRunner runner, TestRunner.Phase phase, string name, int id);
}
