/*
 * Abstract base whose virtual Serialize does nothing unless a subclass overrides it.
 */
using System.Xml.Serialization;

namespace VisualQueryBuilder.Serializers
{
    abstract class SerializerBase
    {
        public virtual void Serialize(object o)
        {
        }
    }
}
