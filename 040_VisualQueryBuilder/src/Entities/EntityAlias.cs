/*
 * Holds the short and long description attached to one database item, identified by EntityKey, and
 * is serialized to XML as a CartItem element. The Id is skipped by the serializer, so each new or
 * deserialized instance gets a fresh Guid from the constructor. Equality compares that Id, which
 * Clone keeps, so a clone equals its source.
 */
using System;
using System.Xml.Serialization;

namespace VisualQueryBuilder.Entities
{
    [XmlRoot("CartItem")]
    public class EntityAlias : ICloneable
    {
        [XmlIgnore]
        public Guid Id { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public string EntityKey { get; set; }

        [XmlIgnore]
        public bool HasValue
        {
            // True when either description holds text.
            get { return !string.IsNullOrEmpty(Description) || !string.IsNullOrEmpty(LongDescription); }
        }

        public void ClearData()
        {
            Description = string.Empty;
            LongDescription = string.Empty;
        }

        /// <summary>
        /// Copies only the two descriptions; Id and EntityKey stay unchanged.
        /// </summary>
        public void ApplyData(EntityAlias alias)
        {
            Description = alias.Description;
            LongDescription = alias.LongDescription;
        }

        public EntityAlias()
        {
            Id = Guid.NewGuid();
        }
        #region ICloneable Members

        public virtual object Clone()
        {
            // Shallow copy that keeps the same Id, so the copy compares equal to the original.
            return MemberwiseClone();
        }

        #endregion

        #region Equals Methods
        public bool Equals(EntityAlias other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (GetType() != other.GetType()) return false;
            // Two aliases with empty Ids are never equal unless they are the same object.
            if (Id == Guid.Empty && other.Id == Guid.Empty) return false;
            return other.Id.Equals(Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (GetType() != obj.GetType()) return false;
            return Equals((EntityAlias)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator ==(EntityAlias left, EntityAlias right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(EntityAlias left, EntityAlias right)
        {
            return !object.Equals(left, right);
        }

        #endregion
    }
}
