/*
 * Connection source kinds, with None at zero for no chosen source.
 */
namespace VisualQueryBuilder.Enums
{
    public enum ConnectionType
    {
        None,
        SqlServer,
        SqlServerDBList,
        Oracle,
        MySQL,
        DSN
    }
}
