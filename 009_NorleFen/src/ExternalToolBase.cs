/*
 * Base for external tools: the name and description can be set only inside the assembly, and
 * IsInstalled, Install and Uninstall are abstract.
 */
namespace NorleFen {
	public abstract class ExternalToolBase : IExternalTool {
		public string Name { get; internal set; }
		public string Description { get; internal set; }

		public abstract bool IsInstalled { get; }
		public abstract bool Install();
		public abstract bool Uninstall();
	}
}
