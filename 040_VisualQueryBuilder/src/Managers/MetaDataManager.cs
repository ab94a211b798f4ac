/*
 * Keeps the descriptions of a database's tables and columns (their EntityAlias) in one XML file per
 * database name, in the user's application data folder. Saving writes every alias that holds text,
 * stamped with the EntityKey of its table or column; loading copies the stored texts onto the
 * tables and columns whose keys match and leaves the others as they are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Interfaces;

namespace VisualQueryBuilder.Managers
{
    public class MetaDataManager : IMetaDataManager
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(List<EntityAlias>));

        public void LoadMetaData(DataBaseEntity database)
        {
            var fileName = GetFileName(database);
            if (!File.Exists(fileName))
            {
                return;
            }

            var aliases = new Dictionary<string, EntityAlias>();
            using (var stream = File.OpenRead(fileName))
            {
                foreach (var alias in (List<EntityAlias>)Serializer.Deserialize(stream))
                {
                    aliases[alias.EntityKey] = alias;
                }
            }

            foreach (var entity in GetEntities(database))
            {
                EntityAlias alias;
                if (aliases.TryGetValue(entity.EntityKey, out alias))
                {
                    entity.Alias.ApplyData(alias);
                }
            }
        }

        public void SaveMetaData(DataBaseEntity database)
        {
            var aliases = new List<EntityAlias>();
            foreach (var entity in GetEntities(database))
            {
                if (entity.Alias.HasValue)
                {
                    entity.Alias.EntityKey = entity.EntityKey;
                    aliases.Add(entity.Alias);
                }
            }

            var fileName = GetFileName(database);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (var stream = File.Create(fileName))
            {
                Serializer.Serialize(stream, aliases);
            }
        }

        private static string GetFileName(DataBaseEntity database)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "VisualQueryBuilder", database.Name + ".metadata.xml");
        }

        private static IEnumerable<EntityModel> GetEntities(DataBaseEntity database)
        {
            foreach (var table in database.Tables)
            {
                yield return table;
                foreach (var column in table.Columns ?? new List<ColumnEntity>())
                {
                    yield return column;
                }
            }
        }
    }
}
