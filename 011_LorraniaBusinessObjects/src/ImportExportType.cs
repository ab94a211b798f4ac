/*
 * Maps one row of the ImportExportType table, a kind of import or export with a name, code and
 * description, to an object that owns the ImportExportScript rows referring to it. Setters use the
 * same check, hook, notify, store, notify, hook order, so a LINQ to SQL change tracker can record
 * edits. Id exposes the identity key through the shared base class.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ImportExportType")]
	public partial class ImportExportType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ImportExportTypePK;

		private string _Name;

		private string _Code;

		private string _Description;

		private EntitySet<ImportExportScript> _ImportExportScripts;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnImportExportTypePKChanging(int value);
		partial void OnImportExportTypePKChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		#endregion
		

		public ImportExportType()
		{
			this._ImportExportScripts = new EntitySet<ImportExportScript>(new Action<ImportExportScript>(this.attach_ImportExportScripts), new Action<ImportExportScript>(this.detach_ImportExportScripts));
			OnCreated();
		}

		/// <summary>
		/// No column here sets UpdateCheck, so the default, Always, applies. With no version
		/// column, updates and deletes compare every mapped column's original value, and an edit
		/// made elsewhere since loading causes a conflict on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImportExportTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ImportExportTypePK
		{
			get
			{
				return this._ImportExportTypePK;
			}
			set
			{
				if ((this._ImportExportTypePK != value))
				{
					this.OnImportExportTypePKChanging(value);
					this.SendPropertyChanging();
					this._ImportExportTypePK = value;
					this.SendPropertyChanged("ImportExportTypePK");
					this.OnImportExportTypePKChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(100) limits Name to 100 characters, and nothing in the setter checks the
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares by value and case: changing "CSV" to "csv" counts as a
				// change, while assigning an equal string raises nothing. null and an empty string
				// count as different.
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}

		/// <summary>
		/// NVarChar(20) limits Code to 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)")]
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportExportType_ImportExportScript", Storage="_ImportExportScripts", ThisKey="ImportExportTypePK", OtherKey="ImportExportTypeFK")]
		public EntitySet<ImportExportScript> ImportExportScripts
		{
			get
			{
				return this._ImportExportScripts;
			}
			set
			{
				// Replaces the set's contents while keeping the same EntitySet, so each added
				// script still passes through attach_ImportExportScripts.
				this._ImportExportScripts.Assign(value);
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
		/// Raises PropertyChanging on this type before pointing the added script at it, so the
		/// tracker records this side of the association first.
		/// </summary>
		private void attach_ImportExportScripts(ImportExportScript entity)
		{
			this.SendPropertyChanging();
			entity.ImportExportType = this;
		}

		private void detach_ImportExportScripts(ImportExportScript entity)
		{
			this.SendPropertyChanging();
			entity.ImportExportType = null;
		}

        /// <summary>
        /// Maps the base class's Id onto ImportExportTypePK. Writes go through that setter, so
        /// change events fire as for any column.
        /// </summary>
        public override int Id
        {
            get
            {
                return ImportExportTypePK;
            }
            set
            {
                ImportExportTypePK = value;
            }
        }
    }
}
#pragma warning restore 1591
