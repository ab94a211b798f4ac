/*
 * Registers each given assembly with PStaticAttribute.AutoIncludeAssembly, loads saved state from
 * the file if it exists, and hooks the application's Exit event to write the state back to the
 * same file, ignoring any exception in either step.
 */
using System.Reflection;
using System.IO;
using System.Windows;

namespace Atom
{
	public static class Decorators
	{
		public static void AttachPStaticAttribute (Application application, string filename, params Assembly[] assemblies)
		{
			try
			{
				foreach (var assembly in assemblies)
					PStaticAttribute.AutoIncludeAssembly (assembly);

				if (File.Exists (filename))
				{
					using (var stream = new FileStream (filename, FileMode.OpenOrCreate, FileAccess.Read))
						PStaticAttribute.Load (null, stream);
				}
			}
			catch
			{
				// Ignore any exception
			}

			application.Exit += (a, b) =>
			{
				try
				{
					// FileMode.Create truncates an existing file, so each exit rewrites the saved
					// state in full.
					using (var stream = new FileStream (filename, FileMode.Create, FileAccess.Write))
						PStaticAttribute.Save (null, stream);
				}
				catch
				{
					// Ignore any exceptions
				}
			};
		}
	}
}
