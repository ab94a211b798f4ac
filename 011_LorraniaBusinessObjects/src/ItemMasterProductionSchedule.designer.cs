#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ItemMasterProductionSchedule")]
	public class ItemMasterProductionSchedule : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ItemMPSPK;
		
		private System.Nullable<int> _CalendarPeriodFK;
		
		private System.Nullable<int> _FiscalCalendarFK;
		
		private System.Nullable<int> _ItemFK;

        private System.Nullable<System.DateTime> _Date01;
		
		private System.Nullable<System.DateTime> _Date02;
		
		private System.Nullable<System.DateTime> _Date03;
		
		private System.Nullable<System.DateTime> _Date04;
		
		private System.Nullable<System.DateTime> _Date05;
		
		private System.Nullable<System.DateTime> _Date06;
		
		private System.Nullable<System.DateTime> _Date07;
		
		private System.Nullable<System.DateTime> _Date08;
		
		private System.Nullable<System.DateTime> _Date09;
		
		private System.Nullable<System.DateTime> _Date10;
		
		private System.Nullable<System.DateTime> _Date11;
		
		private System.Nullable<System.DateTime> _Date12;
		
		private System.Nullable<System.DateTime> _Date13;
		
		private System.Nullable<System.DateTime> _Date14;
		
		private System.Nullable<System.DateTime> _Date15;
		
		private System.Nullable<System.DateTime> _Date16;
		
		private System.Nullable<System.DateTime> _Date17;
		
		private System.Nullable<System.DateTime> _Date18;
		
		private System.Nullable<System.DateTime> _Date19;
		
		private System.Nullable<System.DateTime> _Date20;
		
		private System.Nullable<System.DateTime> _Date21;
		
		private System.Nullable<System.DateTime> _Date22;
		
		private System.Nullable<System.DateTime> _Date23;
		
		private System.Nullable<System.DateTime> _Date24;
		
		private System.Nullable<System.DateTime> _Date25;
		
		private System.Nullable<System.DateTime> _Date26;
		
		private System.Nullable<decimal> _Quantity01;
		
		private System.Nullable<decimal> _Quantity02;
		
		private System.Nullable<decimal> _Quantity03;
		
		private System.Nullable<decimal> _Quantity04;
		
		private System.Nullable<decimal> _Quantity05;
		
		private System.Nullable<decimal> _Quantity06;
		
		private System.Nullable<decimal> _Quantity07;
		
		private System.Nullable<decimal> _Quantity08;
		
		private System.Nullable<decimal> _Quantity09;
		
		private System.Nullable<decimal> _Quantity10;
		
		private System.Nullable<decimal> _Quantity11;
		
		private System.Nullable<decimal> _Quantity12;
		
		private System.Nullable<decimal> _Quantity13;
		
		private System.Nullable<decimal> _Quantity14;
		
		private System.Nullable<decimal> _Quantity15;
		
		private System.Nullable<decimal> _Quantity16;
		
		private System.Nullable<decimal> _Quantity17;
		
		private System.Nullable<decimal> _Quantity18;
		
		private System.Nullable<decimal> _Quantity19;
		
		private System.Nullable<decimal> _Quantity20;
		
		private System.Nullable<decimal> _Quantity21;
		
		private System.Nullable<decimal> _Quantity22;
		
		private System.Nullable<decimal> _Quantity23;
		
		private System.Nullable<decimal> _Quantity24;
		
		private System.Nullable<decimal> _Quantity25;
		
		private System.Nullable<decimal> _Quantity26;
		
		private Binary _LastAccess;
		
		private EntityRef<CalendarPeriod> _CalendarPeriod;
		
		private EntityRef<FiscalCalendar> _FiscalCalendar;
		
		private EntityRef<Item> _Item;

        public ItemMasterProductionSchedule()
		{
			this._CalendarPeriod = default(EntityRef<CalendarPeriod>);
			this._FiscalCalendar = default(EntityRef<FiscalCalendar>);
			this._Item = default(EntityRef<Item>);
		}

        public override int Id
        {
            get
            {
                return this.ItemMPSPK;
            }
            set
            {
                this.ItemMPSPK = value;
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemMPSPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ItemMPSPK
		{
			get
			{
				return this._ItemMPSPK;
			}
			set
			{
				if ((this._ItemMPSPK != value))
				{
					this.SendPropertyChanging();
					this._ItemMPSPK = value;
					this.SendPropertyChanged("ItemMPSPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalendarPeriodFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CalendarPeriodFK
		{
			get
			{
				return this._CalendarPeriodFK;
			}
			set
			{
				if ((this._CalendarPeriodFK != value))
				{
					if (this._CalendarPeriod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CalendarPeriodFK = value;
					this.SendPropertyChanged("CalendarPeriodFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FiscalCalendarFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FiscalCalendarFK
		{
			get
			{
				return this._FiscalCalendarFK;
			}
			set
			{
				if ((this._FiscalCalendarFK != value))
				{
					if (this._FiscalCalendar.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FiscalCalendarFK = value;
					this.SendPropertyChanged("FiscalCalendarFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ItemFK
		{
			get
			{
				return this._ItemFK;
			}
			set
			{
				if ((this._ItemFK != value))
				{
					if (this._Item.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemFK = value;
					this.SendPropertyChanged("ItemFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date01", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date01
        {
			get
			{
				return this._Date01;
			}
			set
			{
				if ((this._Date01 != value))
				{
					this.SendPropertyChanging();
					this._Date01 = value;
					this.SendPropertyChanged("Date01");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date02", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date02
        {
			get
			{
				return this._Date02;
			}
			set
			{
				if ((this._Date02 != value))
				{
					this.SendPropertyChanging();
					this._Date02 = value;
					this.SendPropertyChanged("Date02");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date03", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date03
        {
			get
			{
				return this._Date03;
			}
			set
			{
				if ((this._Date03 != value))
				{
					this.SendPropertyChanging();
					this._Date03 = value;
					this.SendPropertyChanged("Date03");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date04", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date04
        {
			get
			{
				return this._Date04;
			}
			set
			{
				if ((this._Date04 != value))
				{
					this.SendPropertyChanging();
					this._Date04 = value;
					this.SendPropertyChanged("Date04");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date05", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date05
        {
			get
			{
				return this._Date05;
			}
			set
			{
				if ((this._Date05 != value))
				{
					this.SendPropertyChanging();
					this._Date05 = value;
					this.SendPropertyChanged("Date05");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date06", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date06
        {
			get
			{
				return this._Date06;
			}
			set
			{
				if ((this._Date06 != value))
				{
					this.SendPropertyChanging();
					this._Date06 = value;
					this.SendPropertyChanged("Date06");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date07", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date07
        {
			get
			{
				return this._Date07;
			}
			set
			{
				if ((this._Date07 != value))
				{
					this.SendPropertyChanging();
					this._Date07 = value;
					this.SendPropertyChanged("Date07");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date08", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date08
        {
			get
			{
				return this._Date08;
			}
			set
			{
				if ((this._Date08 != value))
				{
					this.SendPropertyChanging();
					this._Date08 = value;
					this.SendPropertyChanged("Date08");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date09", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date09
        {
			get
			{
				return this._Date09;
			}
			set
			{
				if ((this._Date09 != value))
				{
					this.SendPropertyChanging();
					this._Date09 = value;
					this.SendPropertyChanged("Date09");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date10", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date10
        {
			get
			{
				return this._Date10;
			}
			set
			{
				if ((this._Date10 != value))
				{
					this.SendPropertyChanging();
					this._Date10 = value;
					this.SendPropertyChanged("Date10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date11", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date11
        {
			get
			{
				return this._Date11;
			}
			set
			{
				if ((this._Date11 != value))
				{
					this.SendPropertyChanging();
					this._Date11 = value;
					this.SendPropertyChanged("Date11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date12", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date12
        {
			get
			{
				return this._Date12;
			}
			set
			{
				if ((this._Date12 != value))
				{
					this.SendPropertyChanging();
					this._Date12 = value;
					this.SendPropertyChanged("Date12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date13", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date13
        {
			get
			{
				return this._Date13;
			}
			set
			{
				if ((this._Date13 != value))
				{
					this.SendPropertyChanging();
					this._Date13 = value;
					this.SendPropertyChanged("Date13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date14", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date14
        {
			get
			{
				return this._Date14;
			}
			set
			{
				if ((this._Date14 != value))
				{
					this.SendPropertyChanging();
					this._Date14 = value;
					this.SendPropertyChanged("Date14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date15", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date15
        {
			get
			{
				return this._Date15;
			}
			set
			{
				if ((this._Date15 != value))
				{
					this.SendPropertyChanging();
					this._Date15 = value;
					this.SendPropertyChanged("Date15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date16", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date16
        {
			get
			{
				return this._Date16;
			}
			set
			{
				if ((this._Date16 != value))
				{
					this.SendPropertyChanging();
					this._Date16 = value;
					this.SendPropertyChanged("Date16");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date17", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date17
        {
			get
			{
				return this._Date17;
			}
			set
			{
				if ((this._Date17 != value))
				{
					this.SendPropertyChanging();
					this._Date17 = value;
					this.SendPropertyChanged("Date17");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date18", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date18
        {
			get
			{
				return this._Date18;
			}
			set
			{
				if ((this._Date18 != value))
				{
					this.SendPropertyChanging();
					this._Date18 = value;
					this.SendPropertyChanged("Date18");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date19", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date19
        {
			get
			{
				return this._Date19;
			}
			set
			{
				if ((this._Date19 != value))
				{
					this.SendPropertyChanging();
					this._Date19 = value;
					this.SendPropertyChanged("Date19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date20", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date20
        {
			get
			{
				return this._Date20;
			}
			set
			{
				if ((this._Date20 != value))
				{
					this.SendPropertyChanging();
					this._Date20 = value;
					this.SendPropertyChanged("Date20");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date21", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date21
        {
			get
			{
				return this._Date21;
			}
			set
			{
				if ((this._Date21 != value))
				{
					this.SendPropertyChanging();
					this._Date21 = value;
					this.SendPropertyChanged("Date21");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date22", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date22
        {
			get
			{
				return this._Date22;
			}
			set
			{
				if ((this._Date22 != value))
				{
					this.SendPropertyChanging();
					this._Date22 = value;
					this.SendPropertyChanged("Date22");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date23", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date23
        {
			get
			{
				return this._Date23;
			}
			set
			{
				if ((this._Date23 != value))
				{
					this.SendPropertyChanging();
					this._Date23 = value;
					this.SendPropertyChanged("Date23");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date24", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date24
        {
			get
			{
				return this._Date24;
			}
			set
			{
				if ((this._Date24 != value))
				{
					this.SendPropertyChanging();
					this._Date24 = value;
					this.SendPropertyChanged("Date24");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date25", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date25
        {
			get
			{
				return this._Date25;
			}
			set
			{
				if ((this._Date25 != value))
				{
					this.SendPropertyChanging();
					this._Date25 = value;
					this.SendPropertyChanged("Date25");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date26", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date26
        {
			get
			{
				return this._Date26;
			}
			set
			{
				if ((this._Date26 != value))
				{
					this.SendPropertyChanging();
					this._Date26 = value;
					this.SendPropertyChanged("Date26");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity01", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity01
        {
			get
			{
				return this._Quantity01;
			}
			set
			{
				if ((this._Quantity01 != value))
				{
					this.SendPropertyChanging();
					this._Quantity01 = value;
					this.SendPropertyChanged("Quantity01");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity02", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity02
        {
			get
			{
				return this._Quantity02;
			}
			set
			{
				if ((this._Quantity02 != value))
				{
					this.SendPropertyChanging();
					this._Quantity02 = value;
					this.SendPropertyChanged("Quantity02");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity03", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity03
        {
			get
			{
				return this._Quantity03;
			}
			set
			{
				if ((this._Quantity03 != value))
				{
					this.SendPropertyChanging();
					this._Quantity03 = value;
					this.SendPropertyChanged("Quantity03");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity04", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity04
        {
			get
			{
				return this._Quantity04;
			}
			set
			{
				if ((this._Quantity04 != value))
				{
					this.SendPropertyChanging();
					this._Quantity04 = value;
					this.SendPropertyChanged("Quantity04");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity05", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity05
        {
			get
			{
				return this._Quantity05;
			}
			set
			{
				if ((this._Quantity05 != value))
				{
					this.SendPropertyChanging();
					this._Quantity05 = value;
					this.SendPropertyChanged("Quantity05");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity06", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity06
        {
			get
			{
				return this._Quantity06;
			}
			set
			{
				if ((this._Quantity06 != value))
				{
					this.SendPropertyChanging();
					this._Quantity06 = value;
					this.SendPropertyChanged("Quantity06");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity07", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity07
        {
			get
			{
				return this._Quantity07;
			}
			set
			{
				if ((this._Quantity07 != value))
				{
					this.SendPropertyChanging();
					this._Quantity07 = value;
					this.SendPropertyChanged("Quantity07");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity08", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity08
        {
			get
			{
				return this._Quantity08;
			}
			set
			{
				if ((this._Quantity08 != value))
				{
					this.SendPropertyChanging();
					this._Quantity08 = value;
					this.SendPropertyChanged("Quantity08");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity09", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity09
        {
			get
			{
				return this._Quantity09;
			}
			set
			{
				if ((this._Quantity09 != value))
				{
					this.SendPropertyChanging();
					this._Quantity09 = value;
					this.SendPropertyChanged("Quantity09");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity10", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity10
        {
			get
			{
				return this._Quantity10;
			}
			set
			{
				if ((this._Quantity10 != value))
				{
					this.SendPropertyChanging();
					this._Quantity10 = value;
					this.SendPropertyChanged("Quantity10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity11", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity11
        {
			get
			{
				return this._Quantity11;
			}
			set
			{
				if ((this._Quantity11 != value))
				{
					this.SendPropertyChanging();
					this._Quantity11 = value;
					this.SendPropertyChanged("Quantity11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity12", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity12
        {
			get
			{
				return this._Quantity12;
			}
			set
			{
				if ((this._Quantity12 != value))
				{
					this.SendPropertyChanging();
					this._Quantity12 = value;
					this.SendPropertyChanged("Quantity12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity13", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity13
        {
			get
			{
				return this._Quantity13;
			}
			set
			{
				if ((this._Quantity13 != value))
				{
					this.SendPropertyChanging();
					this._Quantity13 = value;
					this.SendPropertyChanged("Quantity13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity14", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity14
        {
			get
			{
				return this._Quantity14;
			}
			set
			{
				if ((this._Quantity14 != value))
				{
					this.SendPropertyChanging();
					this._Quantity14 = value;
					this.SendPropertyChanged("Quantity14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity15", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity15
        {
			get
			{
				return this._Quantity15;
			}
			set
			{
				if ((this._Quantity15 != value))
				{
					this.SendPropertyChanging();
					this._Quantity15 = value;
					this.SendPropertyChanged("Quantity15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity16", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity16
        {
			get
			{
				return this._Quantity16;
			}
			set
			{
				if ((this._Quantity16 != value))
				{
					this.SendPropertyChanging();
					this._Quantity16 = value;
					this.SendPropertyChanged("Quantity16");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity17", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity17
        {
			get
			{
				return this._Quantity17;
			}
			set
			{
				if ((this._Quantity17 != value))
				{
					this.SendPropertyChanging();
					this._Quantity17 = value;
					this.SendPropertyChanged("Quantity17");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity18", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity18
        {
			get
			{
				return this._Quantity18;
			}
			set
			{
				if ((this._Quantity18 != value))
				{
					this.SendPropertyChanging();
					this._Quantity18 = value;
					this.SendPropertyChanged("Quantity18");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity19", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity19
        {
			get
			{
				return this._Quantity19;
			}
			set
			{
				if ((this._Quantity19 != value))
				{
					this.SendPropertyChanging();
					this._Quantity19 = value;
					this.SendPropertyChanged("Quantity19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity20", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity20
        {
			get
			{
				return this._Quantity20;
			}
			set
			{
				if ((this._Quantity20 != value))
				{
					this.SendPropertyChanging();
					this._Quantity20 = value;
					this.SendPropertyChanged("Quantity20");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity21", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity21
        {
			get
			{
				return this._Quantity21;
			}
			set
			{
				if ((this._Quantity21 != value))
				{
					this.SendPropertyChanging();
					this._Quantity21 = value;
					this.SendPropertyChanged("Quantity21");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity22", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity22
        {
			get
			{
				return this._Quantity22;
			}
			set
			{
				if ((this._Quantity22 != value))
				{
					this.SendPropertyChanging();
					this._Quantity22 = value;
					this.SendPropertyChanged("Quantity22");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity23", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity23
        {
			get
			{
				return this._Quantity23;
			}
			set
			{
				if ((this._Quantity23 != value))
				{
					this.SendPropertyChanging();
					this._Quantity23 = value;
					this.SendPropertyChanged("Quantity23");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity24", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity24
        {
			get
			{
				return this._Quantity24;
			}
			set
			{
				if ((this._Quantity24 != value))
				{
					this.SendPropertyChanging();
					this._Quantity24 = value;
					this.SendPropertyChanged("Quantity24");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity25", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity25
        {
			get
			{
				return this._Quantity25;
			}
			set
			{
				if ((this._Quantity25 != value))
				{
					this.SendPropertyChanging();
					this._Quantity25 = value;
					this.SendPropertyChanged("Quantity25");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity26", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity26
        {
			get
			{
				return this._Quantity26;
			}
			set
			{
				if ((this._Quantity26 != value))
				{
					this.SendPropertyChanging();
					this._Quantity26 = value;
					this.SendPropertyChanged("Quantity26");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CalendarPeriod_ItemMasterProductionSchedule", Storage="_CalendarPeriod", ThisKey="CalendarPeriodFK", OtherKey="CalenderPeriodPK", IsForeignKey=true)]
		public CalendarPeriod CalendarPeriod
		{
			get
			{
				return this._CalendarPeriod.Entity;
			}
			set
			{
				CalendarPeriod previousValue = this._CalendarPeriod.Entity;
				if (((previousValue != value) 
							|| (this._CalendarPeriod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CalendarPeriod.Entity = null;
						previousValue.ItemMasterProductionSchedules.Remove(this);
					}
					this._CalendarPeriod.Entity = value;
					if ((value != null))
					{
						value.ItemMasterProductionSchedules.Add(this);
						this._CalendarPeriodFK = value.CalenderPeriodPK;
					}
					else
					{
						this._CalendarPeriodFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CalendarPeriod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FiscalCalendar_ItemMasterProductionSchedule", Storage="_FiscalCalendar", ThisKey="FiscalCalendarFK", OtherKey="FiscalCalendarPK", IsForeignKey=true)]
		public FiscalCalendar FiscalCalendar
		{
			get
			{
				return this._FiscalCalendar.Entity;
			}
			set
			{
				FiscalCalendar previousValue = this._FiscalCalendar.Entity;
				if (((previousValue != value) 
							|| (this._FiscalCalendar.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FiscalCalendar.Entity = null;
						previousValue.ItemMasterProductionSchedules.Remove(this);
					}
					this._FiscalCalendar.Entity = value;
					if ((value != null))
					{
						value.ItemMasterProductionSchedules.Add(this);
						this._FiscalCalendarFK = value.FiscalCalendarPK;
					}
					else
					{
						this._FiscalCalendarFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("FiscalCalendar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_ItemMasterProductionSchedule", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.ItemMasterProductionSchedules.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.ItemMasterProductionSchedules.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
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
	}
}
#pragma warning restore 1591
