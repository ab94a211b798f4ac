/*
 * A table or view of the database model with its columns. FullName is the name queries use, the
 * schema and the name joined by a dot (just the name when there is no schema), and it is also the
 * key its description is stored under. Columns stays null until a data manager reads the first
 * column.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
    public class TableEntity : EntityModel
    {
        public List<ColumnEntity> Columns { get; set; }

        [XmlIgnore]
        public DataBaseEntity DataBase { get; set; }

        public string TableCatalog { get; set; }

        public string TableSchema { get; set; }

        /// <summary>
        /// BASE TABLE or VIEW.
        /// </summary>
        public string TableType { get; set; }

        public string FullName
        {
            get { return string.IsNullOrEmpty(TableSchema) ? Name : TableSchema + "." + Name; }
        }

        public override EntityType EntityType
        {
            get { return EntityType.Table; }
        }

        public override string EntityKey
        {
            get { return FullName; }
        }
    }
}
