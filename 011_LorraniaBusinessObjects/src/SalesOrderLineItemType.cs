/*
 * Maps one row of dbo.SalesOrderLineItemType, a code and description that sales order lines refer
 * to, for LINQ to SQL. Its SalesOrderLines collection is the one-to-many side of that link. Adding
 * or removing a line runs callbacks that set or clear that line's SalesOrderLineItemType, so the
 * line's own reference and key follow. Writes raise PropertyChanging and PropertyChanged for
 * change tracking.
 */
namespace Lorrania.BusinessObjects
{
  using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesOrderLineItemType")]
	public class SalesOrderLineItemType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SalesOrderLineItemTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Holds the lines whose SalesOrderLineItemTypeFK equals this record's key; when the record
		/// is attached to a context, it is loaded from the database on first use.
		/// </summary>
		private EntitySet<SalesOrderLine> _SalesOrderLines;

		public override int Id
        {
            get
            {
                return this.SalesOrderLineItemTypePK;
            }
            set
            {
                this.SalesOrderLineItemTypePK = value;
            }
        }

		public SalesOrderLineItemType()
		{
			// Created once per instance with the attach and detach callbacks, so every add or
			// remove on the collection updates the line's side of the link.
			this._SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(this.attach_SalesOrderLines), new Action<SalesOrderLine>(this.detach_SalesOrderLines));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineItemTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SalesOrderLineItemTypePK
		{
			get
			{
				return this._SalesOrderLineItemTypePK;
			}
			set
			{
				if ((this._SalesOrderLineItemTypePK != value))
				{
					this.SendPropertyChanging();
					this._SalesOrderLineItemTypePK = value;
					this.SendPropertyChanged("SalesOrderLineItemTypePK");
				}
			}
		}
		
		/// <summary>
		/// Up to 50 characters and nullable; nothing here keeps codes unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLineItemType_SalesOrderLine", Storage="_SalesOrderLines", ThisKey="SalesOrderLineItemTypePK", OtherKey="SalesOrderLineItemTypeFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this._SalesOrderLines;
			}
			set
			{
				// Assign replaces the collection's contents with those of value rather than
				// swapping the object, so the callbacks run for each line moved in or out.
				this._SalesOrderLines.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a line is added: raising PropertyChanging marks this record as touched, and
		/// setting the line's reference makes the line point here.
		/// </summary>
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrderLineItemType = this;
		}
		
		/// <summary>
		/// Runs when a line is removed and clears its reference, which leaves the line with no item
		/// type.
		/// </summary>
		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.SalesOrderLineItemType = null;
		}
	}
}
