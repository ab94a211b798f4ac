/*
 * Maps one row of dbo.CertificationType to an object that LINQ to SQL can track: an identity key,
 * a code, a description and a rowversion used for concurrency. Invoice lines, sales order lines,
 * parties and work orders each point at this row through three separate foreign keys (hardware,
 * material and outside processing). Each related type therefore gets three collections, and the
 * suffix (none, 1, 2) matches those three keys. The constructor wires each collection to a pair of
 * callbacks that keep the child's back reference in step when items are added or removed. Setters
 * raise PropertyChanging before writing and PropertyChanged after, and only when the value really
 * changes.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CertificationType")]
	public class CertificationType : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Identity key backing both Id and CertificationTypePK; it stays 0 on a new object until
		/// an insert reads the generated value back.
		/// </summary>
		private int _CertificationTypePK;
		
		private string _Code;
		
		private string _Description;
		
		/// <summary>
		/// Row version bytes set by the database and compared on update to detect that the stored
		/// row changed since it was read.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;

		/// <summary>
		/// Rows whose HardwareCertificationFK points here; the fields ending in 1 and 2 hold rows
		/// matched on MaterialCertificationFK and OutsideProcessingCertificationFK.
		/// </summary>
		private EntitySet<InvoiceLine> _InvoiceLines;

		private EntitySet<InvoiceLine> _InvoiceLines1;

		private EntitySet<InvoiceLine> _InvoiceLines2;

		private EntitySet<Party> _Parties;

		private EntitySet<Party> _Parties1;

		private EntitySet<Party> _Parties2;

		private EntitySet<SalesOrderLine> _SalesOrderLines;

		private EntitySet<SalesOrderLine> _SalesOrderLines1;

		private EntitySet<SalesOrderLine> _SalesOrderLines2;

		private EntitySet<WorkOrder> _WorkOrders;

		private EntitySet<WorkOrder> _WorkOrders1;

		private EntitySet<WorkOrder> _WorkOrders2;


		/// <summary>
		/// Each set gets its add and remove callbacks here, before any caller can touch it, so even
		/// items added to a brand new object have their back reference set.
		/// </summary>
		public CertificationType()
		{
			this._InvoiceLines = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines), new Action<InvoiceLine>(detach_InvoiceLines));
			this._InvoiceLines1 = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines1), new Action<InvoiceLine>(detach_InvoiceLines1));
			this._InvoiceLines2 = new EntitySet<InvoiceLine>(new Action<InvoiceLine>(attach_InvoiceLines2), new Action<InvoiceLine>(detach_InvoiceLines2));
			this._Parties = new EntitySet<Party>(new Action<Party>(attach_Parties), new Action<Party>(detach_Parties));
			this._Parties1 = new EntitySet<Party>(new Action<Party>(attach_Parties1), new Action<Party>(detach_Parties1));
			this._Parties2 = new EntitySet<Party>(new Action<Party>(attach_Parties2), new Action<Party>(detach_Parties2));
			this._SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines), new Action<SalesOrderLine>(detach_SalesOrderLines));
			this._SalesOrderLines1 = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines1), new Action<SalesOrderLine>(detach_SalesOrderLines1));
			this._SalesOrderLines2 = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(attach_SalesOrderLines2), new Action<SalesOrderLine>(detach_SalesOrderLines2));
			this._WorkOrders = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders), new Action<WorkOrder>(detach_WorkOrders));
			this._WorkOrders1 = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders1), new Action<WorkOrder>(detach_WorkOrders1));
			this._WorkOrders2 = new EntitySet<WorkOrder>(new Action<WorkOrder>(attach_WorkOrders2), new Action<WorkOrder>(detach_WorkOrders2));
		}

		/// <summary>
		/// Alias of the primary key for code written against the base class; it writes the backing
		/// field directly, so unlike CertificationTypePK it raises no change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return this._CertificationTypePK;
			}
			set
			{
				this._CertificationTypePK = value;
			}
		}
		
		/// <summary>
		/// The database assigns this identity; AutoSync.OnInsert copies the generated number back
		/// after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CertificationTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int CertificationTypePK
		{
			get
			{
				return this._CertificationTypePK;
			}
			set
			{
				// Equal values skip both events, so reassigning the same number marks nothing as
				// changed.
				if ((this._CertificationTypePK != value))
				{
					this.SendPropertyChanging();
					this._CertificationTypePK = value;
					this.SendPropertyChanged("CertificationTypePK");
				}
			}
		}
		
		/// <summary>
		/// Nullable column of up to 20 characters; string != compares contents, so setting an equal
		/// string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// IsVersion makes this the concurrency check: with UpdateCheck.Never on every other
		/// column, an update matches the row only if the stored rowversion still equals this value,
		/// and AutoSync.Always refreshes it after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary LastAccess
		{
			get
			{
				return this._LastAccess;
			}
			set
			{
				// Binary compares by content, so a different instance holding the same bytes does
				// not count as a change.
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// The setter replaces the set's contents through Assign rather than swapping the
		/// collection object, so the detach callback runs for each removed line and the attach
		/// callback for each added one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine", Storage="_InvoiceLines", ThisKey="CertificationTypePK", OtherKey="HardwareCertificationFK")]
		public EntitySet<InvoiceLine> InvoiceLines
		{
			get
			{
				return this._InvoiceLines;
			}
			set
			{
				this._InvoiceLines.Assign(value);
			}
		}

		/// <summary>
		/// Invoice lines matched on MaterialCertificationFK; the back reference kept in step on
		/// each line is CertificationType1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine1", Storage="_InvoiceLines1", ThisKey="CertificationTypePK", OtherKey="MaterialCertificationFK")]
		public EntitySet<InvoiceLine> InvoiceLines1
		{
			get
			{
				return this._InvoiceLines1;
			}
			set
			{
				this._InvoiceLines1.Assign(value);
			}
		}

		/// <summary>
		/// Invoice lines matched on OutsideProcessingCertificationFK, paired with
		/// CertificationType2 on the line.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_InvoiceLine2", Storage="_InvoiceLines2", ThisKey="CertificationTypePK", OtherKey="OutsideProcessingCertificationFK")]
		public EntitySet<InvoiceLine> InvoiceLines2
		{
			get
			{
				return this._InvoiceLines2;
			}
			set
			{
				this._InvoiceLines2.Assign(value);
			}
		}
		
		/// <summary>
		/// Parties follow the same three-key pattern as invoice lines: this set uses the hardware
		/// key, Parties1 the material key and Parties2 the outside processing key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party", Storage="_Parties", ThisKey="CertificationTypePK", OtherKey="HardwareCertificationFK")]
		public EntitySet<Party> Parties
		{
			get
			{
				return this._Parties;
			}
			set
			{
				this._Parties.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party1", Storage="_Parties1", ThisKey="CertificationTypePK", OtherKey="MaterialCertificationFK")]
		public EntitySet<Party> Parties1
		{
			get
			{
				return this._Parties1;
			}
			set
			{
				this._Parties1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_Party2", Storage="_Parties2", ThisKey="CertificationTypePK", OtherKey="OutsideProcessingCertificationFK")]
		public EntitySet<Party> Parties2
		{
			get
			{
				return this._Parties2;
			}
			set
			{
				this._Parties2.Assign(value);
			}
		}
		
		/// <summary>
		/// Sales order lines, split by the hardware, material and outside processing keys in the
		/// same suffix order.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_SalesOrderLine", Storage="_SalesOrderLines", ThisKey="CertificationTypePK", OtherKey="HardwareCertificationFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this._SalesOrderLines;
			}
			set
			{
				this._SalesOrderLines.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_SalesOrderLine1", Storage="_SalesOrderLines1", ThisKey="CertificationTypePK", OtherKey="MaterialCertificationFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines1
		{
			get
			{
				return this._SalesOrderLines1;
			}
			set
			{
				this._SalesOrderLines1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_SalesOrderLine2", Storage="_SalesOrderLines2", ThisKey="CertificationTypePK", OtherKey="OutsideProcessingCertificationFK")]
		public EntitySet<SalesOrderLine> SalesOrderLines2
		{
			get
			{
				return this._SalesOrderLines2;
			}
			set
			{
				this._SalesOrderLines2.Assign(value);
			}
		}
		
		/// <summary>
		/// Work orders, split the same way; renaming an association must keep the suffix, the
		/// OtherKey and the callback's back reference in line.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder", Storage="_WorkOrders", ThisKey="CertificationTypePK", OtherKey="HardwareCertificationFK")]
		public EntitySet<WorkOrder> WorkOrders
		{
			get
			{
				return this._WorkOrders;
			}
			set
			{
				this._WorkOrders.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder1", Storage="_WorkOrders1", ThisKey="CertificationTypePK", OtherKey="MaterialCertificationFK")]
		public EntitySet<WorkOrder> WorkOrders1
		{
			get
			{
				return this._WorkOrders1;
			}
			set
			{
				this._WorkOrders1.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CertificationType_WorkOrder2", Storage="_WorkOrders2", ThisKey="CertificationTypePK", OtherKey="OutsideProcessingCertificationFK")]
		public EntitySet<WorkOrder> WorkOrders2
		{
			get
			{
				return this._WorkOrders2;
			}
			set
			{
				this._WorkOrders2.Assign(value);
			}
		}

		/// <summary>
		/// Runs when an invoice line enters InvoiceLines; raising PropertyChanging first lets a
		/// tracking DataContext record this object before the line's CertificationType is pointed
		/// here.
		/// </summary>
		private void attach_InvoiceLines(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = this;
		}
		
		/// <summary>
		/// Runs on removal from InvoiceLines and clears only the hardware reference; links the same
		/// line holds through the other two keys stay as they are.
		/// </summary>
		private void detach_InvoiceLines(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = null;
		}

		/// <summary>
		/// Material-key counterpart of the pair above, so it sets CertificationType1.
		/// </summary>
		private void attach_InvoiceLines1(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = this;
		}
		
		private void detach_InvoiceLines1(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = null;
		}

		/// <summary>
		/// Outside processing counterpart, driving CertificationType2.
		/// </summary>
		private void attach_InvoiceLines2(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = this;
		}
		
		private void detach_InvoiceLines2(InvoiceLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = null;
		}

		/// <summary>
		/// Party callbacks mirror the invoice line ones: Parties, Parties1 and Parties2 drive
		/// CertificationType, CertificationType1 and CertificationType2.
		/// </summary>
		private void attach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = this;
		}
		
		private void detach_Parties(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = null;
		}

		private void attach_Parties1(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = this;
		}
		
		private void detach_Parties1(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = null;
		}

		private void attach_Parties2(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = this;
		}
		
		private void detach_Parties2(Party entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = null;
		}

		/// <summary>
		/// Sales order line callbacks follow the same suffix pairing.
		/// </summary>
		private void attach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = this;
		}
		
		private void detach_SalesOrderLines(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = null;
		}

		private void attach_SalesOrderLines1(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = this;
		}
		
		private void detach_SalesOrderLines1(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = null;
		}

		private void attach_SalesOrderLines2(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = this;
		}
		
		private void detach_SalesOrderLines2(SalesOrderLine entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = null;
		}

		/// <summary>
		/// Work order callbacks follow the same suffix pairing as the three groups above.
		/// </summary>
		private void attach_WorkOrders(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = this;
		}
		
		private void detach_WorkOrders(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType = null;
		}

		private void attach_WorkOrders1(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = this;
		}
		
		private void detach_WorkOrders1(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType1 = null;
		}

		private void attach_WorkOrders2(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = this;
		}
		
		private void detach_WorkOrders2(WorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.CertificationType2 = null;
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before any field write or collection change; because the shared arguments carry
		/// an empty name, listeners learn that this object is changing but not which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after the field holds the new value, so handlers that read the property see
		/// the updated value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One instance with an empty property name, reused for every PropertyChanging raise
		/// instead of allocating each time.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
