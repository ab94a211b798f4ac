/*
 * Root of the metadata tree, an EntityModel that reports its type as Database and holds the tables
 * and schemas.
 */
using System.Collections.Generic;
using VisualQueryBuilder.Enums;
using System.Xml.Serialization;

namespace VisualQueryBuilder.Entities
{
    public class DataBaseEntity : EntityModel
    {
        #region .Ctors
        #endregion

        #region Properties

        /// <summary>
        /// Tables and Schemas are excluded from XML serialization.
        /// </summary>
        [XmlIgnore]
        public List<TableEntity> Tables { get; set; }
        [XmlIgnore]
        public List<SchemaEntity> Schemas { get; set; }

        #endregion

        public override EntityType EntityType { get { return Enums.EntityType.Database; } }
    }
}
