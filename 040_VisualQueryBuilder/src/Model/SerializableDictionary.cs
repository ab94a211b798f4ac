/*
 * The dictionary ConnectionModel keeps its extra connection-string parameters in.
 */
using System.Collections.Generic;

namespace VisualQueryBuilder.Model
{
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
