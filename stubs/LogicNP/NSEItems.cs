/*
 * Stand-in for the LogicNP shell namespace-extension library: 007's FileFilter only keeps lists
 * of found items and folders of these types, so they carry nothing.
 */
namespace LogicNP.EZNamespaceExtensions
{
    public class NSEItem
    {
    }

    public class NSEFolder
    {
    }
}
