/*
 * Feeds a report engine with rows for layouts, their placed parts, materials and sheets through
 * callback objects that each hold a current record. A parent callback owns child callbacks for its
 * nested tables. It registers their column sets in mTables, sends row counts and cell requests for
 * a child table to that child, and sets the child's Datum or ItemIndex before reading a field.
 * Selecting a layout loads its part IDs from the database into the parts callback. Selecting a
 * material narrows the sheets callback to that material's sheets, so a row must be selected before
 * its fields are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Atom.Report;
using DMSLib;

using _colnames = System.Collections.Generic.IEnumerable<string>;
using _colvalues = System.Collections.Generic.IEnumerable<object>;

namespace NorleFen
{
	#region Layout
	/// <summary>
	/// Handles Layout reports.
	/// </summary>
	class LayoutReportCallback : ToolslistCallback
	{
		/// <summary>
		/// Current layout, set from Datum or ItemIndex and read by the field and thumbnail lookups;
		/// null until a layout is selected.
		/// </summary>
		Layout Layout = null;
		/// <summary>
		/// Child callback for the parts table; its Datum is replaced with the selected layout's
		/// part IDs.
		/// </summary>
		LayoutpartCallback mCBParts = new LayoutpartCallback();

		public LayoutReportCallback(): base(DMS.Profiles[P.Layout]) {}

		/// <summary>
		/// Ensures the field methods are valid.
		/// </summary>
		public override bool RefreshTables()
		{
			var rvalue = base.RefreshTables();
			// Rebuilds the parts table entry when it was never registered or when the parts
			// callback reports that its field set changed; in either case the method reports a
			// change whatever the base result was.
			if (mTables.Count(x => x.Key == mCBParts.InternalName) == 0 || mCBParts.RefreshFields())
			{
				var obj = mCBParts.FieldNamesToColumnNames();
				mTables[mCBParts.InternalName] = new RepTable { FriendlyName = "Parts", Columns = obj };
				return true;
			}
			return rvalue;
		}

		/// <summary>
		/// Registers a subreport for entering the layout parts table.
		/// </summary>
		public override bool RefreshSubreports()
		{
			// Registers the parts callback only on the first call, so later calls return false and
			// keep the same instance.
			if (mSubReports.Count == 0)
			{
				mSubReports[mCBParts.InternalName] = mCBParts;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Gets/sets the row that matches the desired name.
		/// </summary>
		public override object Datum
		{
			get { return base.Datum; }
			set
			{
				base.Datum = value;
				Layout = value as Layout;
				if(Layout != null)
				{
					// Loads the IDs of the layout's parts as ints; LayoutpartCallback.ItemIndex
					// later resolves each ID through MEnt.LayoutParts.
					mCBParts.Datum = DMS.QueryCol<int>("SELECT ID FROM LayoutParts WHERE LayoutID = " + Layout.ID);
				}
			}
		}


		public override int ItemIndex
		{
			get { return base.ItemIndex; }
			set
			{
				base.ItemIndex = value;
				// Datum may hold Layout objects or integer IDs; for example, with Datum {7, 9} and
				// value 1, the layout is looked up as MEnt.Layouts[9].
				object data = ((IList)Datum)[value];
				if(data is Layout) Layout = (Layout)data;
				else Layout = MEnt.Layouts[(int)data];
				if (Layout != null) mCBParts.Datum = DMS.QueryCol<int>("SELECT ID FROM LayoutParts WHERE LayoutID = " + Layout.ID);
			}
		}

		/// <summary>
		/// Handles getting subreport row counts.
		/// </summary>
		/// <exception cref="InvalidOperationException" />
		public override int GetRowCount(string table)
		{
			// A table registered as a subreport reports the child's item count; any other table
			// falls back to the base count.
			var obj = GetSubreport(table);
			if (obj != null) return obj.ItemCount;
			return base.GetRowCount(table);
		}

		/// <summary>
		/// Handles getting column values for subreports.
		/// </summary>
		/// <exception cref="IndexOutOfRangeException" />
		public override object GetColumnValue(string table, string colname, int row)
		{
			var obj = GetSubreport(table);
			if(obj != null)
			{
				// Moves the child to the requested row first, which also loads that row's objects,
				// so the following field read refers to that row.
				obj.ItemIndex = row;
				return obj.GetFieldValue(colname);
			}
			return base.GetColumnValue(table, colname, row);
		}

		/// <summary>
		/// When non-nested, calls this version.
		/// </summary>
		public override object GetFieldValue(string name)
		{
			string result = "";
			// The helper's boolean result is ignored; whatever it wrote to result is returned.
			GetFieldValue(Layout, name, out result);
			return result;
		}
		public override System.Windows.Media.ImageSource GetImage(string name, double width, double height)
		{
			// The thumbnail is keyed by the layout ID; without a current layout the base image is
			// returned.
			if (Layout != null)
				return ReportHelper.GetThumbnail(Layout.ID, width, height);
			return base.GetImage(name, width, height);
		}
	}
	#endregion Layout

	#region LayoutPart
	/// <summary>
	/// Supplies one row per placed part, merging fields from the part record, its order line and
	/// the MCAMPart behind that line.
	/// </summary>
	class LayoutpartCallback : MEntReportCallback
	{
		/// <summary>
		/// Field-update stamps last seen for the MCAMPart and OrderLine profiles; 0 means those
		/// fields were never loaded.
		/// </summary>
		int ts1 = 0, ts2 = 0;

		OrderLine Line = null;
		MCAMPart Part = null;
		LayoutPart Item = null;

		Profile mpflPart = DMS.Profiles[P.MCAMPart];
		Profile mpflOrderline = DMS.Profiles[P.OrderLine];

		/// <summary>
		/// Fields hidden from the merged field list, applied both to the display fields loaded here
		/// and through ExcludeFields.
		/// </summary>
		static string[] sExclude = {
									"LayoutPart.LayoutID", "LayoutPart.OrderLineID", "LayoutPart.TooledPartID",
									"OrderLine.MCAMPartID", "OrderLine.PartsInTrouble", "OrderLine.PartsInNest", "OrderLine.PartsInProcess", "OrderLine.PartsToDo",
									"Layout.LinearPriority", 
								};

		public LayoutpartCallback():base(DMS.Profiles[P.LayoutPart])
		{ }
		
		public override _colnames ExcludeFields { get { return sExclude; } }

		public override bool RefreshFields()
		{
			bool i = false;
			// The base clears the map when it reloads, so it runs first and the merged fields
			// are loaded again after it.
			if (base.RefreshFields()) ts1 = ts2 = 0;
			// Reloads the MCAMPart display fields on the first call or when the profile's
			// TSFieldsUpdated stamp differs from the stored one; entries are keyed by full name,
			// so a reload overwrites them instead of adding duplicates.
			if(ts1 == 0 || ts1 != mpflPart.TSFieldsUpdated)
			{
				ReportHelper.GetDisplayFields(mpflPart.ID, sExclude).ForEach(x => mFields[x.FullName] = x);
				ts1 = mpflPart.TSFieldsUpdated;
				i = true;
			}
			if (ts2 == 0 || ts2 != mpflOrderline.TSFieldsUpdated)
			{
				ReportHelper.GetDisplayFields(mpflOrderline.ID, sExclude).ForEach(x => mFields[x.FullName] = x);
				ts2 = mpflOrderline.TSFieldsUpdated;
				i = true;
			}
			return i;
		}
		
		public override string GetFriendlyName(string name, FieldTypeNames type)
		{
			switch (type)
			{
				case FieldTypeNames.None:
					if (name == "OrderLine.QtyOrdered") return "Required Qty.";
					if (name == "LayoutPart.QtyInLyt") return "Nested Qty.";
					break;
			}
			return base.GetFriendlyName(name, type);
		}

		public override object GetFieldValue(string name)
		{
			string result;
			// Finds the owner of the field by checking the MCAMPart profile first, then the
			// OrderLine profile, and falls back to the layout part; a name present in both
			// profiles is read from the part.
			var f = mpflPart.AllFields[name];
			if(f != null) //This is a MCAMPart field.
			{
				GetFieldValue(Part, name, out result);
				return result;
			}
			f = mpflOrderline.AllFields[name];
			if(f != null) //This is an OrderLine field.
			{
				// OrderID is returned as the order's own OrderID, looked up through Line.OrderID
				// instead of the stored key.
				if(f.Name == "OrderID")
				{
					var o = MEnt.Orders[Line.OrderID];
					return o.OrderID;
				}
				// If reading from the order line fails, the lookup goes on to the layout part.
				if (GetFieldValue(Line, name, out result))
					return result;
			}

			GetFieldValue(Item, name, out result);
			return result;
		}
		public override System.Windows.Media.ImageSource GetImage(string name, double width, double height)
		{
			// The thumbnail is keyed by the tooled part ID of the current layout part.
			if (Item != null)
				return ReportHelper.GetThumbnail(Item.TooledPartID, width, height);
			return base.GetImage(name, width, height);
		}

		/// <summary>
		/// Gets/sets the row that matches the desired name.
		/// </summary>
		public override object Datum
		{
			get { return base.Datum; }
			set
			{
				base.Datum = value;
				Item = value as LayoutPart;
				if(Item != null)
				{
					// Line and Part are replaced only when a LayoutPart is found; otherwise they
					// keep the previous row's values.
					Line = MEnt.OrderLines[Item.OrderLineID];
					if (Line != null)
						Part = MEnt.MCAMParts[Line.MCAMPartID];
				}
			}
		}

		public override int ItemIndex
		{
			get { return base.ItemIndex; }
			set
			{
				base.ItemIndex = value;
				var list = (IList)Datum;
				var data = list[value];
				// Rows may be LayoutPart objects or integer IDs, as supplied by
				// LayoutReportCallback.
				if(data is LayoutPart) Item = (LayoutPart)data;
				else Item = MEnt.LayoutParts[(int)data];
				if (Item != null)
				{
					Line = MEnt.OrderLines[Item.OrderLineID];
					if (Line != null) Part = MEnt.MCAMParts[Line.MCAMPartID];
				}
			}
		}
	}
	#endregion Layout Parts

	#region Materials
	/// <summary>
	/// Handles Material reports.
	/// </summary>
	class MaterialReportCallback : MEntReportCallback
	{
		/// <summary>
		/// Materials for the current selection; the base Datum is set to this list.
		/// </summary>
		IList mMaterials;
		
		/// <summary>
		/// Nested instance built with iSubreport true and used as the per-material subreport; null
		/// on that nested instance itself.
		/// </summary>
		MaterialReportCallback mCBMaterials;
		bool miSubreport;

		/// <summary>
		/// Sheets available under the current selection; ItemIndex filters this list for each
		/// material.
		/// </summary>
		IList mAvailableSheets = Sheet.All;
		SheetReportCallback mCBSheets = new SheetReportCallback();

		public MaterialReportCallback(bool iSubreport = false) : base(DMS.Profiles[P.Material]) 
		{
			miSubreport = iSubreport;
			// Only the top-level instance creates a nested one, so construction stops after one
			// level.
			if(!miSubreport)
				mSubReports[InternalName] = mCBMaterials = new MaterialReportCallback(true);
			// Starts with all materials, which also fills the sheets callback through the Datum
			// setter.
			Datum = Material.All;
		}

		static string[] sFields = { "MaterialCount", "SheetCount" };
		/// <summary>
		/// The top-level instance exposes only MaterialCount and SheetCount and reports changed
		/// fields on every call; the nested one uses the profile fields.
		/// </summary>
		public override bool RefreshFields(){ return miSubreport?base.RefreshFields():true; }
		public override _colnames FieldNames { get { return miSubreport?base.FieldNames:sFields; } }

		public override string GetFriendlyName(string name, FieldTypeNames type)
		{
			if (type == FieldTypeNames.None)
			{
				if (miSubreport)
					return base.GetFriendlyName(name, type);

				if (name == "MaterialCount")
					return "Materials count";
				if (name == "SheetCount")
					return "Sheet count";
			}
			return base.GetFriendlyName(name, type);
		}

		/// <summary>
		/// Ensures the field methods are valid.
		/// </summary>
		public override bool RefreshTables()
		{
			var mReturn = RefreshSubreports();
			// mEmpty is read before any entry is added, so the first call builds both tables;
			// after that each table is rebuilt only when its child reports field changes.
			var mEmpty = mTables.Count == 0;
			if (!miSubreport && (mEmpty || mCBMaterials.RefreshFields()))
			{
				var obj = mCBMaterials.FieldNamesToColumnNames();
				mTables[InternalName] = new RepTable { FriendlyName = FriendlyName, Columns = obj };
				mReturn = true;
			}
			if (mEmpty || mCBSheets.RefreshFields())
			{
				var obj = mCBSheets.FieldNamesToColumnNames();
				mTables[mCBSheets.InternalName] = new RepTable { FriendlyName = mCBSheets.FriendlyName, Columns = obj };
				mReturn = true;
			}
			return mReturn;
		}
		
		public override bool HasThumbnail { get { return false; } }
		public override bool CanRun { get { return true; } }

		/// <summary>
		/// Handles getting subreport row counts.
		/// </summary>
		/// <exception cref="InvalidOperationException" />
		public override int GetRowCount(string table)
		{
			var obj = GetSubreport(table);
			if (obj != null) return obj.ItemCount;
			// The sheets table is not registered as a subreport, so it is matched here by name.
			if (table == mCBSheets.InternalName) return mCBSheets.ItemCount;
			return base.GetRowCount(table);
		}

		/// <summary>
		/// Handles getting column values for subreports.
		/// </summary>
		/// <exception cref="IndexOutOfRangeException" />
		public override object GetColumnValue(string table, string colname, int row)
		{
			var obj = GetSubreport(table);
			if(obj != null)
			{
				obj.ItemIndex = row;
				return obj.GetFieldValue(colname);
			}
			if(table == mCBSheets.InternalName)
			{
				mCBSheets.ItemIndex = row;
				return mCBSheets.GetFieldValue(colname);
			}
			return base.GetColumnValue(table, colname, row);
		}

		public override object Datum
		{
			get { return base.Datum; }
			set
			{
				// A null selection resets every level to all materials and all sheets.
				if (value == null)
				{
					mMaterials = Material.All;
					mAvailableSheets = Sheet.All;
					base.Datum = Material.All;
					if (!miSubreport)
						mCBMaterials.Datum = Material.All;
					mCBSheets.Datum = Sheet.All;
					return;
				}
				List<Sheet> sda = null;
				// Derives mMaterials and the sheets from the selection. A material type yields its
				// materials and their sheets, and one material yields its sheets. A material list
				// yields those materials' sheets, and a sheet list yields the distinct materials
				// of those sheets. For example, sheets of materials 3, 3 and 5 give materials 3
				// and 5.
				if(value is MaterialType)
				{
					var type = value as MaterialType;
					mMaterials = Material.All.Where(x => x.MaterialType == type.MCAMID).ToList();
					mAvailableSheets = sda = ((List<Material>)mMaterials).SelectMany(x => Sheet.All.Where(s => s.MaterialID == x.ID)).ToList();
				}
				else if(value is Material)
				{
					mMaterials = new List<Material> { value as Material };
					mAvailableSheets = sda = Sheet.All.Where(s => s.MaterialID == (value as Material).ID).ToList();
				}
				else if(value is IList)
				{
					var list = value as IList;
					// An empty list clears the materials and leaves sda null, so the sheets
					// callback's Datum becomes null.
					if(list.Count == 0) mMaterials = new List<Material>();
					else if(list[0] is Material)
					{
						mMaterials = list;
						// When the list is Material.All itself (a reference comparison), the full
						// sheet list is reused without filtering.
						mAvailableSheets = sda = list == Material.All ? Sheet.All : mMaterials.OfType<Material>().SelectMany(x => Sheet.All.Where(s => s.MaterialID == x.ID)).ToList();
					}
					else if(list[0] is Sheet)
					{
						mAvailableSheets = list;
						sda = mAvailableSheets.OfType<Sheet>().ToList();
						var temp = new List<Material>();
						foreach (var sheet in list)
						{
							// Skips materials already collected, keeping them in the order of
							// first appearance.
							if (temp.Count(x => x.ID == ((Sheet)sheet).MaterialID) > 0)
								continue;
							temp.Add(MEnt.Materials[((Sheet)sheet).MaterialID]);
						}
						mMaterials = temp;
					}
				}

				base.Datum = mMaterials;
				// Only the top-level instance passes the original selection to its nested
				// instance, which derives its own lists from it.
				if (!miSubreport)
					mCBMaterials.Datum = value;
				mCBSheets.Datum = sda;
			}
		}

		public override int ItemIndex
		{
			get { return base.ItemIndex; }
			set
			{
				base.ItemIndex = value;
				// Narrows the sheets callback to the sheets of the material in this row, chosen
				// from mAvailableSheets.
				var mtl = (Material)((IList)this.Datum)[ItemIndex];
				mCBSheets.Datum = mAvailableSheets.Cast<Sheet>().Where(x => x.MaterialID == mtl.ID).ToList();
			}
		}

		public override object GetFieldValue(string name)
		{
			string result = "";
			// For the nested instance, Material.Name returns DisplayName resolved at run time
			// through dynamic; other names are read from the current material and returned at the
			// end unless they match a summary name.
			if(miSubreport)
			{
				if (name == "Material.Name")
					return (mMaterials[ItemIndex] as dynamic).DisplayName;
				GetFieldValue(mMaterials[ItemIndex], name, out result);
			}
			// On the top-level instance, Material.Name reads DisplayName from Datum itself.
			if (name == "Material.Name")
				return (Datum as dynamic).DisplayName;
			// The counts come from the children's item counts, which follow the latest Datum
			// assignments.
			if (name == "MaterialCount")
				return mCBMaterials.ItemCount;
			if (name == "SheetCount")
				return mCBSheets.ItemCount;
			return result;
		}


	}
	#endregion Materials

	#region Sheets
	/// <summary>
	/// Handles Sheet reports.
	/// </summary>
	class SheetReportCallback : MEntReportCallback
	{
		/// <summary>
		/// Current sheet; null when Datum or the current row is not a Sheet.
		/// </summary>
		Sheet mSheet;

		public SheetReportCallback() : base(DMS.Profiles[P.Sheet]) { }

		public override object GetFieldValue(string name)
		{
			string result;
			GetFieldValue(mSheet, name, out result);
			return result;
		}

		/// <summary>
		/// Gets/sets the row that matches the desired name.
		/// </summary>
		public override object Datum
		{
			get { return base.Datum; }
			set
			{
				base.Datum = value;
				mSheet = value as Sheet;
			}
		}
		
		public override int ItemIndex
		{
			get { return base.ItemIndex; }
			set
			{
				base.ItemIndex = value;
				var list = (IList)Datum;
				mSheet = list[value] as Sheet;
			}
		}
	}
	#endregion Sheets
}
