/*
 * The collections DataSourcesManager creates in its constructor and hands out as properties.
 */
using System.Collections.ObjectModel;
using VisualQueryBuilder.Entities;

namespace VisualQueryBuilder.Managers
{
    public partial class DataSourcesManager
    {
        private ObservableCollection<TableEntity> _tables;
        private ObservableCollection<ColumnEntity> _columns;
        private ObservableCollection<ColumnEntity> _selectedColumns;
        private ObservableCollection<Relation> _relation;
        private ObservableCollection<BuilderFieldRecord> _queryFieldRecords;
    }
}
