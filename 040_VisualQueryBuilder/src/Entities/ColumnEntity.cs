/*
 * Holds one table column for the query model: its name comes from EntityModel, plus type,
 * nullability, selection and key flags. The links to its table and to key and reference columns
 * are left out of XML serialization. A column read back from XML therefore has all of them null
 * until they are set again. Display text and the entity key are computed from these values on each
 * read.
 */
using System.Xml.Serialization;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
    /// <summary>
    /// Represents a column of a database table in the model.
    /// </summary>
    [XmlRoot("ColumnEntity")]
    public class ColumnEntity : EntityModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the column is nullable.
        /// </summary>
        /// <value>If <c>true</c> column is nullable; otherwise, <c>false</c>.</value>
        public bool IsNullable { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether column is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether column is the primary key.
        /// </summary>
        /// <value><c>true</c> if this instance is the primary key; otherwise, <c>false</c>.</value>
        public bool IsPrimaryKey { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether column is the foreign key.
        /// </summary>
        /// <value><c>true</c> if this instance is a foreign key; otherwise, <c>false</c>.</value>
        public bool IsForeignKey { get; set; }
        /// <summary>
        /// Gets or sets the table reference.
        /// </summary>
        /// <value>The table this column belongs to.</value>
        [XmlIgnore]
        public TableEntity Table { get; set; }
        /// <summary>
        /// Gets or sets the reference primary key for this column entity.
        /// </summary>
        /// <value>The primary key.</value>
        [XmlIgnore]
        public ColumnEntity PKey { get; set; }

        /// <summary>
        /// Gets or sets the reference foreign key for this column entity.
        /// </summary>
        /// <value>The foreign key.</value>
        [XmlIgnore]
        public ColumnEntity FKey { get; set; }

        /// <summary>
        /// Gets or sets the reference column for this column entity.
        /// </summary>
        /// <value>The reference column.</value>
        [XmlIgnore]
        public ColumnEntity RefColumn { get; set; }



        /// <summary>
        /// Gets the kind of description that will show to user in UI for this entity.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            // Example: Name Id, DataType int and IsNullable false give "Id (int, not null)"; a
            // null DataType leaves the middle blank. Read-only, so XmlSerializer skips it.
            get { return string.Format("{0} ({1}, {2})", Name, DataType, ((IsNullable) ? "null" : "not null")); }
        }
        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public override EntityType EntityType
        {
            // Always Column, whatever the instance's state.
            get { return EntityType.Column; }
        }

        /// <summary>
        /// 当前对象值
        /// </summary>
        public override string EntityKey
        {

            get
            {
                // Prefixes the table's own key, so a table keyed Orders and a column named Id give
                // Orders.Id.
                if (Table != null)
                    return string.Format("{0}.{1}", Table.EntityKey, Name);

                // Without a table, e.g. right after XML deserialization, the key is empty rather
                // than just the name.
                return string.Empty;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnEntity"/> class.
        /// </summary>
        public ColumnEntity()
        {
            // Each new instance gets a fresh Guid; XmlSerializer also runs this constructor before
            // assigning properties, so a stored Id, if serialized, replaces it.
            Id = System.Guid.NewGuid();
        }
    }
}
