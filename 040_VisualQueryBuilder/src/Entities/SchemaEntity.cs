/*
 * Schema-level entity listing its tables; the table list is left out of XML serialization, and
 * EntityType reports Schema.
 */
using System.Collections.Generic;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
	public class SchemaEntity : EntityModel
	{
		[System.Xml.Serialization.XmlIgnore]
		public List<TableEntity> Tables { get; set; }

		public override EntityType EntityType { get { return EntityType.Schema; } }
	}
}
