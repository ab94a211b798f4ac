/*
 * Contract for loading metadata into a DataBaseEntity and saving it from one.
 */
using VisualQueryBuilder.Entities;

namespace VisualQueryBuilder.Interfaces
{
    public interface IMetaDataManager
    {
        void LoadMetaData(DataBaseEntity database);
        void SaveMetaData(DataBaseEntity database);
    }
}
