/*
 * Maps rows of dbo.StartupWidget for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.StartupWidget")]
	public partial class StartupWidget : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-name argument object shared by all instances; PropertyChanging never says
		/// which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _StartupWidgetPK;
		private string _Code;
		private bool _IsGaugeWidget;
		private string _ParamXML;
		private string _SQLQuery;
		private Binary _LastAccess;

		public StartupWidget()
		{
		}

		/// <summary>
		/// Assigned by the database on insert and copied back; a new instance reads 0 until then.
		/// </summary>
		[Column(Storage = "_StartupWidgetPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int StartupWidgetPK
		{
			get { return _StartupWidgetPK; }
			set { if (_StartupWidgetPK != value) { SendPropertyChanging(); _StartupWidgetPK = value; SendPropertyChanged("StartupWidgetPK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a new instance starts as false and is saved
		/// that way unless it is set.
		/// </summary>
		[Column(Storage = "_IsGaugeWidget", DbType = "Bit NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public bool IsGaugeWidget
		{
			get { return _IsGaugeWidget; }
			set { if (_IsGaugeWidget != value) { SendPropertyChanging(); _IsGaugeWidget = value; SendPropertyChanged("IsGaugeWidget"); } }
		}

		/// <summary>
		/// The column holds at most 100 characters, and the mapping does not shorten longer text
		/// before it is sent.
		/// </summary>
		[Column(Storage = "_ParamXML", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string ParamXML
		{
			get { return _ParamXML; }
			set { if (_ParamXML != value) { SendPropertyChanging(); _ParamXML = value; SendPropertyChanged("ParamXML"); } }
		}

		/// <summary>
		/// Same 100-character column limit as ParamXML. Only a differing string, with null distinct
		/// from empty, raises change events.
		/// </summary>
		[Column(Storage = "_SQLQuery", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string SQLQuery
		{
			get { return _SQLQuery; }
			set { if (_SQLQuery != value) { SendPropertyChanging(); _SQLQuery = value; SendPropertyChanged("SQLQuery"); } }
		}

		/// <summary>
		/// A server-generated rowversion, reread after inserts and updates. It is the only column
		/// used to detect conflicting updates.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before each field write, so a tracking DataContext can record the original value
		/// first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public override int Id
		{
			// Id forwards to StartupWidgetPK and so goes through its guard and events.
			get { return StartupWidgetPK; }
			set { StartupWidgetPK = value; }
		}
	}
}
