/*
 * Base for database entities, carrying an id, a name and an alias, plus a kind and a key.
 */
using System;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Entities
{
	/// <summary>
    /// abstract class for entities
	/// </summary>
    public abstract class EntityModel
    {
        public Guid Id { get; set; }

		public string Name { get; set; }

		public EntityAlias Alias { get; set; }

		/// <summary>
		/// Both base getters throw NotImplementedException, so every concrete entity must override
		/// them.
		/// </summary>
		public virtual EntityType EntityType { get { throw new NotImplementedException(); } }

		public virtual string EntityKey { get { throw new NotImplementedException(); } }

		protected EntityModel()
		{
			Alias = new EntityAlias();
		}
    }
}
