/*
 * Keeps the data sources of a query design in observable collections, kept consistent by change
 * handlers wired in the constructor. Adding tables appends their columns to Columns. Removing a
 * table drops every column that no remaining table holds, unselects it, and drops relations whose
 * source or destination table is gone. Adding to or removing from SelectedColumns sets the
 * column's IsSelected flag. The property setters swap in new collections without attaching these
 * handlers to them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Managers;


namespace VisualQueryBuilder.Managers
{
	public partial class DataSourcesManager
	{
		public DataSourcesManager()
		{
			_tables = new ObservableCollection<TableEntity>();
			_columns = new ObservableCollection<ColumnEntity>();
			_selectedColumns = new ObservableCollection<ColumnEntity>();
			_relation = new ObservableCollection<Relation>();
			_queryFieldRecords = new ObservableCollection<BuilderFieldRecord>();

			//remove columns when table is removed
			_tables.CollectionChanged += (s, e) =>
			{
				if (e.Action == NotifyCollectionChangedAction.Remove)
				{
					// Works on a snapshot because Columns is modified during the walk.
					var oldColumns = _columns.ToList();
					oldColumns.ForEach(c =>
						{
							// Counts the tables that still contain the column; only zero removes
							// it, so a column shared by two tables survives removing one of them.
							int refCount = _tables.Where(t => t.Columns.Contains(c)).Count();
							if (refCount == 0)
							{
								_columns.Remove(c);
								if (_selectedColumns.Contains(c))
									_selectedColumns.Remove(c);
							}
						});

					var oldRelations = _relation.ToList();
					oldRelations.ForEach(r =>
												{
													// IndexOf returns -1 when an end table of the
													// relation is no longer in Tables.
													if (_tables.IndexOf(r.Source.Table) == -1 || _tables.IndexOf(r.Destination.Table) == -1)
														_relation.Remove(r);
												});
				} 
				else if(e.Action == NotifyCollectionChangedAction.Add)
				{
					// Columns of each new table are appended with no duplicate check.
					foreach (TableEntity t in e.NewItems)
					{
						foreach (ColumnEntity c in t.Columns)
						{
							Columns.Add(c);
						}
					}
				}
			};

			//update isSelected property of all relevant columns
			_selectedColumns.CollectionChanged += (s, e) =>
			{
				// Only the first changed item is read, which covers the single-item Add and Remove
				// raised by ObservableCollection.
				if (e.Action == NotifyCollectionChangedAction.Remove)
					(e.OldItems[0] as ColumnEntity).IsSelected = false;
				else if (e.Action == NotifyCollectionChangedAction.Add)
					(e.NewItems[0] as ColumnEntity).IsSelected = true;
			};
		}

		#region Properties
		public ObservableCollection<TableEntity> Tables
		{
			get { return _tables; }
			set { _tables = value; }
		}

		public ObservableCollection<ColumnEntity> SelectedColumns
		{
			get { return _selectedColumns; }
			set { _selectedColumns = value; }
		}

		public ObservableCollection<ColumnEntity> Columns
		{
			get { return _columns; }
			set { _columns = value; }
		}

		public ObservableCollection<Relation> Relations
		{
			get { return _relation; }
			set { _relation = value; }
		}

		public ObservableCollection<BuilderFieldRecord> QueryFieldRecords
		{
			get { return _queryFieldRecords; }
			set { _queryFieldRecords = value; }
		}

		#endregion
	}
}
