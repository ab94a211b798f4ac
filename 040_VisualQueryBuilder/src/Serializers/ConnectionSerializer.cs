/*
 * Concrete serializer that adds no members and inherits the base's empty Serialize.
 */
using VisualQueryBuilder.Model;


namespace VisualQueryBuilder.Serializers
{
    class ConnectionSerializer : SerializerBase
    {            
    }
}
