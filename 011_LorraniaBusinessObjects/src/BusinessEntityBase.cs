/*
 * Reflection-driven base for LINQ to SQL entity classes: identity and equality come from the
 * abstract Id, and three copy methods move state from another instance of exactly the same runtime
 * type into this one. CopyFrom and CopyWithOutPKFrom share one pipeline that sorts writable
 * properties into three groups. EntitySet lists are replaced by new empty lists, non-generic
 * properties are copied one by one, and generic value-type properties such as Nullable<int> keys
 * are copied last unless an association already handled them. CopyIncludeChildrenFrom deep-copies
 * ObservableCollection fields element by element and then calls CopyFrom. Every copy method does
 * nothing when the runtime types differ, and in the two property copiers a failure to set one
 * property is caught and ignored so the rest still get copied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Reflection;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// Subclasses supply Id, which IsNew, Equals and hashCode all read; the copy methods find every
    /// other member by reflection on the runtime type, so a subclass needs no per-property copy
    /// code.
    /// </summary>
    [Serializable]
    public abstract class BusinessEntityBase
    {
        /// <summary>
        /// An entity with this id counts as new, because IsNew tests Id &lt;= 0. The field is
        /// static and writable, so all entity types share one value.
        /// </summary>
        public static int UNKNOWN_ID = -1;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public abstract int Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public virtual bool IsNew { get {return Id <= 0;} }

        /// <summary>
        /// Plain flags with no change notification; nothing in this class sets them, so their
        /// meaning is whatever callers assign.
        /// </summary>
        private bool _isChecked;
        private bool _isChanged;
        private bool _isDeleted;
        public virtual string Text { get; set; }
        public virtual string CodeField { get; set; }
        /// <summary>
        /// The sort key defaults to Text; since it is virtual, a subclass can order by something
        /// else without changing Text.
        /// </summary>
        public virtual string OrderByText { get { return Text; } }

        public virtual bool IsChecked { get { return _isChecked; } set { _isChecked = value; } }

        public virtual bool IsChanged { get { return _isChanged; } set { _isChanged = value; } }
        
        public bool IsDeleted { get { return _isDeleted; } set { _isDeleted = value; } }

        /// <summary>
        /// Adds the hash from GetHashCode to the hash of Id; an int hashes to itself, so
        /// an Id of 7 adds 7.
        /// </summary>
        public int hashCode()
        {
            return GetHashCode() + Id.GetHashCode();
        }
        /// <summary>
        /// Only an entity of exactly the same runtime type can be equal, so a subclass instance
        /// never equals a base instance with the same Id. An Id of 0 or below, such as UNKNOWN_ID,
        /// falls back to reference identity, so two new objects stay distinct. Any other Id is
        /// compared by value: two QuoteBuyer objects with Id 5 are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var result = false;
            var businessEntitoryBase = obj as BusinessEntityBase;

            if (businessEntitoryBase != null && businessEntitoryBase.GetType() == GetType())
            {
                if (Id <= 0)
                {
                    result = base.Equals(obj);    
                }
                else
                {
                    result = this.Id == businessEntitoryBase.Id;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the object-identity hash from object for a new entity, otherwise a value derived
        /// from Id, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Id <= 0 ? base.GetHashCode() : Id.GetHashCode();
        }
        /// <summary>
        /// Deep-copies child collections before the flat property copy. Every field whose type is a
        /// closed ObservableCollection&lt;T&gt; gets a new list of the same runtime type, filled
        /// with fresh copies of each element made by recursing into this method. Each element must
        /// be a BusinessEntityBase whose type has a public parameterless constructor, because
        /// Activator.CreateInstance builds it.
        /// </summary>
        public virtual void CopyIncludeChildrenFrom(BusinessEntityBase e)
        {
            var type = e.GetType();
            if (GetType() == type)
            {
                var fieldInfos = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                // IsGenericType is tested first because GetGenericTypeDefinition throws on a
                // non-generic type, and && stops before reaching it.
                var fieldInfoss = fieldInfos.Where(fieldInfo1 => fieldInfo1.FieldType.IsGenericType && fieldInfo1.FieldType.IsClass && fieldInfo1.FieldType.GetGenericTypeDefinition() == typeof(ObservableCollection<>))
                .Select(fieldInfo => fieldInfo).ToList();

                for (int i = 0, length = fieldInfoss.Count; i < length; i++)
                 {
                     var fieldInfo = fieldInfoss[i];
                     // If the source field is null, list stays null and the target field is
                     // cleared rather than left pointing at its old collection.
                     IList list = null;
                     var list1 = fieldInfo.GetValue(e) as IList;
                     if (list1 != null)
                     {
                         list = Activator.CreateInstance(list1.GetType()) as IList;
                         for (int length1 = list1.Count, j = 0; j < length1; j++)
                         {
                             var objectBase = list1[j] as BusinessEntityBase;
                             var baseEntity = Activator.CreateInstance(objectBase.GetType()) as BusinessEntityBase;
                             baseEntity.CopyIncludeChildrenFrom(objectBase);
                             list.Add(baseEntity);
                         }
                     }
                     fieldInfo.SetValue(this, list);
                 }
                // A property typed ObservableCollection<T> falls in none of CopyFrom's three
                // groups, so the collections copied above are not overwritten.
                this.CopyFrom(e);
             }
        }

        /// <summary>
        /// A shallow copy of writable properties that skips only the property literally named Id.
        /// Key columns are still copied: QuoteBuyer's Id forwards to QuoteBuyerPK, which arrives
        /// through its own column property. Child EntitySets are reset to empty lists of the same
        /// type instead of being shared.
        /// </summary>
        public virtual void CopyFrom(BusinessEntityBase e)
        {
            var type = e.GetType();
            if (GetType() == type)
            {
                // Public and non-public, instance and static properties are gathered, but only
                // those with a setter, so read-only members such as IsNew and OrderByText are
                // never copied.
                var propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Where(propertyInfo1 => propertyInfo1.CanWrite)
                .Select(propertyInfo => propertyInfo).ToList();

                if (propertyInfos != null)
                {
                    #region Properties

                    // Generic properties fall into two groups: EntitySet<T>, and generic value
                    // types such as the int? foreign keys. Any other generic type is in neither
                    // group and is left alone.
                    var entitySetProperties = propertyInfos
                        .Where(propertyInfo1 => propertyInfo1.PropertyType.IsGenericType && propertyInfo1.PropertyType.IsClass && propertyInfo1.PropertyType.GetGenericTypeDefinition().UnderlyingSystemType == typeof(EntitySet<>))
                        .ToList();

                    var oldProperties = propertyInfos
                        .Where(propertyInfo1 => !propertyInfo1.PropertyType.IsGenericType)
                        .ToList();

                    var observableListProperties = propertyInfos
                        .Where(propertyInfo1 => propertyInfo1.PropertyType.IsGenericType && propertyInfo1.PropertyType.IsValueType)
                        .ToList();


                    var entitySetPropertyCount = entitySetProperties.Count;
                    for (int i = 0; i < entitySetPropertyCount; i++)
                    {
                        var propertyInfo = entitySetProperties[i];
                        // A null source EntitySet makes getValue.GetType() throw. The catch skips
                        // that property and keeps the target's current set.
                        try
                        {
                            var getValue = propertyInfo.GetValue(e, null) as IList;
                            var collection = Activator.CreateInstance(getValue.GetType()) as IList;
                            propertyInfo.SetValue(this, collection, null);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    var oldPropertiesClone = oldProperties.Where(propertyInfo1 => propertyInfo1.Name != "Id").ToList();

                    #region Except Classes


                    // Walks backwards because handled properties are removed from
                    // oldPropertiesClone inside the loop, and removing index i does not shift the
                    // indices still to visit. Only properties with at least one custom attribute
                    // are handled and removed here; the rest wait for the next loop.
                    for (int i = oldPropertiesClone.Count; (--i) >= 0; )
                    {
                        var propertyInfo = oldPropertiesClone[i];
                        var value = propertyInfo.GetValue(e, null);
                        bool valueIsSetted = false;

                        #region Except Virtual Property

                        var customAttributes = propertyInfo.GetCustomAttributes(true);
                        if (customAttributes.Length > 0)
                        {
                            #region Association

                            // Only the first attribute is examined, so an AssociationAttribute
                            // placed after another attribute is not recognized and the property is
                            // set as a plain value.
                            var attribute1 = customAttributes[0] as AssociationAttribute;
                            if (attribute1 != null)
                            {
                                var associationAttribute = attribute1;

                                #region AssociationAttributeble

                                // Looks up the key named by ThisKey among the nullable properties.
                                // For QuoteBuyer.Party, ThisKey is BuyerFK. If the source's Party
                                // is null but its BuyerFK is 12, BuyerFK 12 is set here and Party
                                // is not assigned. If the source's Party is loaded, the Party
                                // setter runs below and fills _BuyerFK from PartyPK.
                                var propertyInfo1 = observableListProperties.Where(propertyInfo2 => propertyInfo2.Name == associationAttribute.ThisKey).FirstOrDefault();
                                if (propertyInfo1 != null)
                                {
                                    var attributeValue = propertyInfo1.GetValue(e, null);
                                    if (value == null && attributeValue != null)
                                    {
                                        try
                                        {
                                            propertyInfo1.SetValue(this, attributeValue, null);
                                        }
                                        catch (Exception)
                                        {}
                                        
                                        valueIsSetted = true;
                                    }
                                    // The key leaves the nullable group whether or not it was set,
                                    // so the final loop never assigns it afterwards. This matters
                                    // because the BuyerFK and QuoteFK setters throw once their
                                    // entity reference has been assigned and the value differs.
                                    observableListProperties.Remove(propertyInfo1);
                                }

                                #endregion
                            }

                            #endregion

                            #region Remaining Properties

                            // Other attributed properties are set directly, such as LastAccess,
                            // the key column, or a loaded Party or Quote. Assigning Party or Quote
                            // through its setter also adds this copy to that entity's QuoteBuyers.
                            if (valueIsSetted != true)
                            {
                                try
                                {
                                    propertyInfo.SetValue(this, value, null);
                                }
                                catch (Exception)
                                {}
                            }

                            #endregion

                            oldPropertiesClone.Remove(propertyInfo);
                        }

                        #endregion

                    }

                    #endregion

                    #region Remaining Classes

                    // Copies unattributed properties such as Text, CodeField and the flags.
                    // Properties typed as a BusinessEntityBase subclass are skipped, so other
                    // entities are copied only through association mapping.
                    for (int i = oldPropertiesClone.Count; (--i) >= 0; )
                    {
                        var propertyInfo = oldPropertiesClone[i];
                        var value = propertyInfo.GetValue(e, null);
                        try
                        {
                            // IsSubclassOf is false for BusinessEntityBase itself, so a property
                            // declared exactly as that type is still copied.
                            if (propertyInfo.PropertyType.IsSubclassOf(typeof(BusinessEntityBase)))
                            {
                                continue;
                            }
                            propertyInfo.SetValue(this, value, null);
                        }
                        catch (Exception)
                        {
                        }
                    }


                    // Copies the nullable properties left after association handling, such as a
                    // nullable column that no ThisKey names.
                    var propertyInfosCount = observableListProperties.Count;
                    for (int i = 0; i < propertyInfosCount; i++)
                    {
                        var propertyInfo = observableListProperties[i];
                        var value = propertyInfo.GetValue(e, null);
                        try
                        {
                            propertyInfo.SetValue(this, value, null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    #endregion




                    #endregion
                }
            }
        }

        /// <summary>
        /// The same pipeline as CopyFrom, except that a property whose first attribute is a
        /// ColumnAttribute with IsPrimaryKey keeps this object's value. Copying a QuoteBuyer with
        /// key 40 into a new QuoteBuyer skips QuoteBuyerPK, so the copy keeps 0 and IsNew stays
        /// true, while LastAccess and the foreign keys are copied.
        /// </summary>
        public virtual void CopyWithOutPKFrom(BusinessEntityBase e)
        {
            var type = e.GetType();
            if (GetType() == type)
            {
                var propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Where
                    (propertyInfo1 => propertyInfo1.CanWrite).Select(
                        propertyInfo => propertyInfo).ToList();

                if (propertyInfos != null)
                {
                    #region Properties

                    var entitySetProperties = propertyInfos
                        .Where(propertyInfo1 => propertyInfo1.PropertyType.IsGenericType && propertyInfo1.PropertyType.IsClass && propertyInfo1.PropertyType.GetGenericTypeDefinition().UnderlyingSystemType == typeof(EntitySet<>))
                        .ToList();

                    var oldProperties = propertyInfos
                        .Where(propertyInfo1 => !propertyInfo1.PropertyType.IsGenericType)
                        .ToList();

                    var observableListProperties = propertyInfos
                        .Where(propertyInfo1 => propertyInfo1.PropertyType.IsGenericType && propertyInfo1.PropertyType.IsValueType)
                        .ToList();


                    var entitySetPropertyCount = entitySetProperties.Count;
                    for (int i = 0; i < entitySetPropertyCount; i++)
                    {
                        var propertyInfo = entitySetProperties[i];
                        try
                        {
                            var getValue = propertyInfo.GetValue(e, null) as IList;
                            var collection = Activator.CreateInstance(getValue.GetType()) as IList;
                            propertyInfo.SetValue(this, collection, null);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    var oldPropertiesClone = oldProperties.Where(propertyInfo1 => propertyInfo1.Name != "Id").ToList(); // ID (PK) Atama dısında tutulyor.

                    #region Except Classes


                    // The same backward walk as in CopyFrom, for the same reason: handled entries
                    // are removed while iterating.
                    for (int i = oldPropertiesClone.Count; (--i) >= 0; )
                    {
                        var propertyInfo = oldPropertiesClone[i];
                        var value = propertyInfo.GetValue(e, null);
                        bool valueIsSetted = false;

                        #region Except Virtual Property

                        var customAttributes = propertyInfo.GetCustomAttributes(true);
                        if (customAttributes.Length > 0)
                        {
                            #region Except PrimaryKey

                            // Because this is an if/else on the first attribute, a property led by
                            // a ColumnAttribute is never treated as an association, and a non-key
                            // column falls through to the plain set below.
                            var attribute = customAttributes[0] as ColumnAttribute;
                            if (attribute != null)
                            {
                                var columnAttribute = attribute;
                                if (columnAttribute.IsPrimaryKey)
                                {
                                    valueIsSetted = true;
                                }
                            }
                            else
                            {
                                var attribute1 = customAttributes[0] as AssociationAttribute;
                                if (attribute1 != null)
                                {
                                    var associationAttribute = attribute1;

                                    #region AssociationAttributeble

                                    var propertyInfo1 = observableListProperties.Where(propertyInfo2 => propertyInfo2.Name == associationAttribute.ThisKey).FirstOrDefault();
                                    if (propertyInfo1 != null)
                                    {
                                        var attributeValue = propertyInfo1.GetValue(e, null);
                                        if (value == null && attributeValue != null)
                                        {
                                            try
                                            {
                                                propertyInfo1.SetValue(this, attributeValue, null);
                                            }
                                            catch (Exception)
                                            { }

                                            valueIsSetted = true;
                                        }
                                        observableListProperties.Remove(propertyInfo1);
                                    }

                                    #endregion
                                }
                            }

                            #endregion

                            #region Remaining PrimaryKey, AssociationAttributeble Properties

                            // Skips primary keys and keys already taken from the foreign-key
                            // property. A loaded Quote or Party assigned here also copies its key
                            // into QuoteFK or BuyerFK through the setter.
                            if (valueIsSetted != true)
                            {
                                try
                                {
                                    propertyInfo.SetValue(this, value, null);
                                }
                                catch (Exception)
                                { }
                            }

                            #endregion

                            oldPropertiesClone.Remove(propertyInfo);
                        }

                        #endregion

                    }

                    #endregion

                    #region Remaining Classes

                    // As in CopyFrom, unattributed values are copied and properties typed as a
                    // BusinessEntityBase subclass are skipped.
                    for (int i = oldPropertiesClone.Count; (--i) >= 0; )
                    {
                        var propertyInfo = oldPropertiesClone[i];
                        var value = propertyInfo.GetValue(e, null);
                        try
                        {
                            if (propertyInfo.PropertyType.IsSubclassOf(typeof(BusinessEntityBase)))
                            {
                                continue;
                            }
                            propertyInfo.SetValue(this, value, null);
                        }
                        catch (Exception)
                        {
                        }
                    }


                    // Nullable properties not used as association keys are copied last, as in
                    // CopyFrom.
                    var propertyInfosCount = observableListProperties.Count;
                    for (int i = 0; i < propertyInfosCount; i++)
                    {
                        var propertyInfo = observableListProperties[i];
                        var value = propertyInfo.GetValue(e, null);
                        try
                        {
                            propertyInfo.SetValue(this, value, null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    #endregion




                    #endregion
                }
            }
        }

        /// <summary>
        /// An empty hook that subclasses may override; nothing in this class calls it.
        /// </summary>
        public virtual void SetDefaultValues()
        { }
    }
}
