/*
 * Holds the filters for a quality control search: keys, entity references, date range and sort
 * options, and boolean status flags. Nothing here reads the values. A new instance starts with
 * language defaults: zero keys, null references and DateTime.MinValue dates. Callers must call
 * ResetAll before use to get the reset values.
 */
using System;
using System.Data.SqlTypes;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Persistence.QueryParameters
{
	public class QualityControlSearchCriteria
	{
		public int ReportFilterCriteriaPK { get; set; }
		public string FilterName { get; set; }
		public int DivisionPK { get; set; }
		public int ReportTypePK { get; set; }
		public bool PublicSearch { get; set; }
		public int UserPK { get; set; }
		public Department Department { get; set; }
		public DispositionType DispositionType { get; set; }
		public Division Division { get; set; }
		public FailureType FailureType { get; set; }
		public Item Item { get; set; }
		public Party CustomerRangeFrom { get; set; }
		public Party CustomerRangeTo { get; set; }
		public Party Vendor { get; set; }
		public User Employee { get; set; }
		public WorkCenter WorkCenter { get; set; }
		public QualityControlDictionary.QCDateRangeOptionsEnum QCDateRangeOptionsEnum { get; set; }
		public QualityControlDictionary.QCSortOptionsEnum QCSortOptionsEnumOne { get; set; }
		public QualityControlDictionary.QCSortOptionsEnum QCSortOptionsEnumTwo { get; set; }
		public DateTime DateRangeFrom { get; set; }
		public DateTime DateRangeTo { get; set; }
		public bool CorrectiveActionRequired { get; set; }
		public bool CorrectiveActionTaken { get; set; }
		public bool DMRAll { get; set; }
		public bool DMRCompleted { get; set; }
		public bool OpenDMR { get; set; }
		public bool QCStatusALL { get; set; }
		public bool QCStatusClosed { get; set; }
		public bool QCStatusOpen { get; set; }
		public bool QtyReceivedAll { get; set; }
		public bool QtyReceivedEqualsZero { get; set; }
		public bool QtyReceivedGTZero { get; set; }
		public bool SearchByItem { get; set; }
		public bool SearchByPurchaseOrderReceving { get; set; }
		public bool SearchBySalesOrder { get; set; }
		public bool SearchByWorkOrder { get; set; }

		/// <summary>
		/// Puts every filter into a neutral state. Keys become -1, the name becomes empty and flags
		/// become false. Each reference gets a new empty object rather than null, so callers can
		/// read its members without a null check.
		/// </summary>
		public void ResetAll()
		{
			ReportFilterCriteriaPK = -1;
			FilterName = "";
			DivisionPK = -1;
			ReportTypePK = -1;
			PublicSearch = false;
			UserPK = -1;
			Department = new Department();
			DispositionType = new DispositionType();
			Division = new Division();
			FailureType = new FailureType();
			Item = new Item();
			CustomerRangeFrom = new Party();
			CustomerRangeTo = new Party();
			Vendor = new Party();
			Employee = new User();
			WorkCenter = new WorkCenter();
			// Each enum selector is set to its NONE member.
			QCDateRangeOptionsEnum = QualityControlDictionary.QCDateRangeOptionsEnum.QC_ASSIGNED_NONE;
			QCSortOptionsEnumOne = QualityControlDictionary.QCSortOptionsEnum.QC_SORTOPTION_NONE;
			QCSortOptionsEnumTwo = QualityControlDictionary.QCSortOptionsEnum.QC_SORTOPTION_NONE;
			// SqlDateTime.MinValue is used because DateTime.MinValue falls before the earliest
			// date SQL Server's datetime type accepts. DateRangeTo keeps DateTime.MaxValue.
			DateRangeFrom = SqlDateTime.MinValue.Value;
			DateRangeTo = DateTime.MaxValue;
			CorrectiveActionRequired = false;
			CorrectiveActionTaken = false;
			DMRAll = false;
			DMRCompleted = false;
			OpenDMR = false;
			QCStatusALL = false;
			QCStatusClosed = false;
			QCStatusOpen = false;
			QtyReceivedAll = false;
			QtyReceivedEqualsZero = false;
			QtyReceivedGTZero = false;
			SearchByItem = false;
			SearchByPurchaseOrderReceving = false;
			SearchBySalesOrder = false;
			SearchByWorkOrder = false;
		}
	}
}
