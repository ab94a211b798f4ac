/*
 * The diagram of one query designer tab; what it shows lives in Manager, which QueryBuilder reads.
 * A table dragged from the database tree drops as a box listing its columns, joined at once to the
 * tables on the diagram that its foreign keys link it with. A box moves by its title, and its x
 * button takes the table out. Ticking a column selects it and adds its field record; dragging a
 * column onto a column of another box joins the two. A join line is labelled with its join type: a
 * click on the label moves to the next type, a right click removes the join. A saved workspace keeps
 * the tables and joins by name, with the box positions and the field records; loading looks the
 * names up in the database open in the main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Managers;

namespace VisualQueryBuilder.DesignerItems
{
    [Serializable]
    public class DesignerCanvas : Canvas, ISerializable
    {
        /// <summary>
        /// Each table on the diagram maps to its box; AddTable and OnDrop check this key so a table
        /// is shown at most once.
        /// </summary>
        private readonly Dictionary<TableEntity, Border> _boxes = new Dictionary<TableEntity, Border>();
        /// <summary>
        /// Each column of every shown box maps to its row, from CreateRow until RemoveTable;
        /// AddRelation, AddRecord and FindColumn rely on this.
        /// </summary>
        private readonly Dictionary<ColumnEntity, StackPanel> _rows = new Dictionary<ColumnEntity, StackPanel>();
        /// <summary>
        /// Each join maps to its line; the line's Tag holds the join's label.
        /// </summary>
        private readonly Dictionary<Relation, Line> _lines = new Dictionary<Relation, Line>();
        /// <summary>
        /// The box being dragged by its title, or null; only that box follows the mouse.
        /// </summary>
        private Border _moving;
        /// <summary>
        /// Where in the box the button went down, so that point stays under the cursor while the
        /// box moves.
        /// </summary>
        private Point _moveOffset;

        public DataSourcesManager Manager { get; private set; }

        public DesignerCanvas()
        {
            Manager = new DataSourcesManager();
            AllowDrop = true;
            Background = Brushes.White;
            Width = 3000;
            Height = 2000;
        }

        protected DesignerCanvas(SerializationInfo info, StreamingContext context)
            : this()
        {
            // Needs the main window's open database; a saved table not found in it is skipped
            // together with its position.
            var database = (Application.Current.MainWindow as MainWindow).DataBase;
            var tables = (string[])info.GetValue("Tables", typeof(string[]));
            var left = (double[])info.GetValue("Left", typeof(double[]));
            var top = (double[])info.GetValue("Top", typeof(double[]));
            for (int i = 0; i < tables.Length; i++)
            {
                var table = database.Tables.FirstOrDefault(t => t.FullName == tables[i]);
                if (table != null)
                {
                    AddTable(table, new Point(left[i], top[i]));
                }
            }
            // Each join is five strings: source table, source column, destination table,
            // destination column and join type name. Tables are restored first so FindColumn can
            // find both columns; a join missing either is dropped.
            foreach (var names in (string[][])info.GetValue("Relations", typeof(string[][])))
            {
                var source = FindColumn(names[0], names[1]);
                var destination = FindColumn(names[2], names[3]);
                if (source != null && destination != null)
                {
                    AddRelation(new Relation(source, destination) { JoinType = (JoinType)Enum.Parse(typeof(JoinType), names[4]) });
                }
            }
            // Records come last so AddRecord can tick columns of the boxes restored above.
            foreach (var record in (BuilderFieldRecord[])info.GetValue("Fields", typeof(BuilderFieldRecord[])))
            {
                AddRecord(record);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys and Values of one unchanged dictionary come in the same order, so index i of
            // Tables, Left and Top describes the same box.
            info.AddValue("Tables", _boxes.Keys.Select(t => t.FullName).ToArray());
            info.AddValue("Left", _boxes.Values.Select(b => GetLeft(b)).ToArray());
            info.AddValue("Top", _boxes.Values.Select(b => GetTop(b)).ToArray());
            info.AddValue("Relations", Manager.Relations.Select(r => new[]
                {
                    r.Source.Table.FullName, r.Source.Name, r.Destination.Table.FullName, r.Destination.Name, r.JoinType.ToString()
                }).ToArray());
            info.AddValue("Fields", Manager.QueryFieldRecords.ToArray());
        }

        /// <summary>
        /// Replaces the diagram with the given tables, side by side, their joins and field records,
        /// as QueryParser reads them from SQL text.
        /// </summary>
        public void Load(IEnumerable<TableEntity> tables, IEnumerable<Relation> relations, IEnumerable<BuilderFieldRecord> records)
        {
            // ToList copies the keys because RemoveTable removes from _boxes while the loop runs.
            foreach (var table in _boxes.Keys.ToList())
            {
                RemoveTable(table);
            }
            // Records that name no shown column are not removed by unticking, so they are cleared
            // here.
            Manager.QueryFieldRecords.Clear();
            // Tables are laid out left to right from (20, 20) in steps of 220, e.g. the third
            // lands at (460, 20).
            var position = new Point(20, 20);
            foreach (var table in tables)
            {
                AddTable(table, position);
                position.X += 220;
            }
            foreach (var relation in relations)
            {
                AddRelation(relation);
            }
            foreach (var record in records)
            {
                AddRecord(record);
            }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            // Column drags carry a ColumnEntity, so they give null here and are ignored, as is a
            // table already shown.
            var table = e.Data.GetData(typeof(TableEntity)) as TableEntity;
            if (table == null || _boxes.ContainsKey(table))
            {
                return;
            }
            AddTable(table, e.GetPosition(this));
            // Joins the new table only to tables already shown, skipping self-references; the
            // referenced column becomes the join's source.
            foreach (var column in table.Columns.Where(c => c.RefColumn != null && c.RefColumn.Table != null
                                                            && c.RefColumn.Table != table && _boxes.ContainsKey(c.RefColumn.Table)))
            {
                AddRelation(new Relation(column.RefColumn, column));
            }
        }

        private void AddTable(TableEntity table, Point position)
        {
            if (_boxes.ContainsKey(table))
            {
                return;
            }
            // A table without a column list gets an empty one, so the loops over Columns work and
            // its box shows only a title.
            if (table.Columns == null)
            {
                table.Columns = new List<ColumnEntity>();
            }
            Manager.Tables.Add(table);

            var close = new Button { Content = "x", Padding = new Thickness(4, 0, 4, 0) };
            close.Click += (s, e) => RemoveTable(table);
            DockPanel.SetDock(close, Dock.Right);
            var title = new DockPanel { Background = Brushes.SteelBlue };
            title.Children.Add(close);
            title.Children.Add(new TextBlock { Text = table.FullName, Foreground = Brushes.White, FontWeight = FontWeights.Bold, Margin = new Thickness(4, 2, 4, 2) });
            DockPanel.SetDock(title, Dock.Top);
            var columns = new StackPanel();
            foreach (var column in table.Columns)
            {
                columns.Children.Add(CreateRow(column));
            }
            var panel = new DockPanel();
            panel.Children.Add(title);
            panel.Children.Add(columns);
            var box = new Border { Child = panel, MinWidth = 150, Background = Brushes.White, BorderBrush = Brushes.SteelBlue, BorderThickness = new Thickness(1) };

            // The title captures the mouse so moves keep arriving when a fast drag leaves the
            // title.
            title.MouseLeftButtonDown += (s, e) =>
            {
                _moving = box;
                _moveOffset = e.GetPosition(box);
                title.CaptureMouse();
            };
            title.MouseMove += (s, e) =>
            {
                if (_moving == box)
                {
                    var point = e.GetPosition(this);
                    SetLeft(box, point.X - _moveOffset.X);
                    SetTop(box, point.Y - _moveOffset.Y);
                    // Each move redraws every join line, not just those of this box.
                    UpdateLines();
                }
            };
            title.MouseLeftButtonUp += (s, e) =>
            {
                _moving = null;
                title.ReleaseMouseCapture();
            };
            // A box has no size until its first layout, and GetRowEnds reads ActualWidth and
            // ActualHeight, so the lines are redrawn when its size arrives.
            box.SizeChanged += (s, e) => UpdateLines();

            SetLeft(box, position.X);
            SetTop(box, position.Y);
            Children.Add(box);
            _boxes[table] = box;
        }

        private StackPanel CreateRow(ColumnEntity column)
        {
            var check = new CheckBox { VerticalAlignment = VerticalAlignment.Center };
            // Both events go through SelectColumn, which ignores a state already held, so a tick
            // set by AddRecord adds no second record.
            check.Checked += (s, e) => SelectColumn(column, true);
            check.Unchecked += (s, e) => SelectColumn(column, false);
            var name = new TextBlock { Text = column.Name, ToolTip = column.Description, Margin = new Thickness(4, 0, 4, 0) };
            name.MouseMove += (s, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // The drag carries the column itself, which a row's Drop handler reads back by
                    // its type.
                    DragDrop.DoDragDrop(name, column, DragDropEffects.Link);
                }
            };
            var row = new StackPanel { Orientation = Orientation.Horizontal, AllowDrop = true, Background = Brushes.Transparent };
            row.Children.Add(check);
            row.Children.Add(name);
            row.Drop += (s, e) =>
            {
                var source = e.Data.GetData(typeof(ColumnEntity)) as ColumnEntity;
                // Joins only columns of different tables, and only a source still shown on the
                // diagram; marking the event handled keeps it from going further.
                if (source != null && source.Table != column.Table && _rows.ContainsKey(source))
                {
                    AddRelation(new Relation(source, column));
                    e.Handled = true;
                }
            };
            _rows[column] = row;
            return row;
        }

        private void RemoveTable(TableEntity table)
        {
            // Joins go first while their lines are still in _lines; ToList because RemoveRelation
            // changes Manager.Relations.
            foreach (var relation in Manager.Relations.Where(r => r.Source.Table == table || r.Destination.Table == table).ToList())
            {
                RemoveRelation(relation);
            }
            foreach (var column in table.Columns)
            {
                // Unticking removes the column's field records before the row leaves _rows.
                SelectColumn(column, false);
                _rows.Remove(column);
            }
            Manager.Tables.Remove(table);
            Children.Remove(_boxes[table]);
            _boxes.Remove(table);
        }

        private void SelectColumn(ColumnEntity column, bool selected)
        {
            // Already in the wanted state, so no record is added or removed twice.
            if (selected == Manager.SelectedColumns.Contains(column))
            {
                return;
            }
            if (selected)
            {
                Manager.SelectedColumns.Add(column);
                Manager.QueryFieldRecords.Add(new BuilderFieldRecord { FieldName = column.Table.FullName + "." + column.Name, Output = true });
            }
            else
            {
                Manager.SelectedColumns.Remove(column);
                // Removes every record naming this column, including those added through
                // AddRecord.
                foreach (var record in Manager.QueryFieldRecords.Where(r => IsRecordOf(r, column)).ToList())
                {
                    Manager.QueryFieldRecords.Remove(record);
                }
            }
        }

        /// <summary>
        /// Adds a field record; an output record ticks the column it names.
        /// </summary>
        private void AddRecord(BuilderFieldRecord record)
        {
            // The record is kept even when no shown column matches it.
            Manager.QueryFieldRecords.Add(record);
            var column = _rows.Keys.FirstOrDefault(c => IsRecordOf(record, c));
            // The column is marked selected before its box is ticked, so the Checked event finds
            // it selected and adds no record of its own.
            if (record.Output && column != null && !Manager.SelectedColumns.Contains(column))
            {
                Manager.SelectedColumns.Add(column);
                ((CheckBox)_rows[column].Children[0]).IsChecked = true;
            }
        }

        private static bool IsRecordOf(BuilderFieldRecord record, ColumnEntity column)
        {
            // An empty TableName matches a column of any table: a record for "Id" with no table
            // matches the first Id row found in _rows.
            return record.ColumnName == column.Name && (record.TableName == "" || record.TableName == column.Table.Name);
        }

        private ColumnEntity FindColumn(string table, string column)
        {
            // Matches on the full table name, as GetObjectData writes it.
            return _rows.Keys.FirstOrDefault(c => c.Table.FullName == table && c.Name == column);
        }

        private void AddRelation(Relation relation)
        {
            // Both columns must be shown, and a pair already joined in either direction is
            // refused.
            if (!_rows.ContainsKey(relation.Source) || !_rows.ContainsKey(relation.Destination)
                || Manager.Relations.Any(r => (r.Source == relation.Source && r.Destination == relation.Destination)
                                              || (r.Source == relation.Destination && r.Destination == relation.Source)))
            {
                return;
            }
            Manager.Relations.Add(relation);
            var label = new TextBlock { Text = relation.JoinType.ToString(), Background = Brushes.LightYellow, Cursor = Cursors.Hand };
            label.MouseLeftButtonDown += (s, e) =>
            {
                // Moves to the next number modulo the count of JoinType values, e.g. with three
                // values 2 becomes 0.
                relation.JoinType = (JoinType)(((int)relation.JoinType + 1) % Enum.GetValues(typeof(JoinType)).Length);
                label.Text = relation.JoinType.ToString();
            };
            label.MouseRightButtonDown += (s, e) => RemoveRelation(relation);
            // The label rides in the line's Tag so UpdateLines and RemoveRelation can reach it
            // from the line alone.
            var line = new Line { Stroke = Brushes.DimGray, StrokeThickness = 2, Tag = label };
            Children.Add(line);
            // Added after the line so the label is drawn on top of it.
            Children.Add(label);
            _lines[relation] = line;
            // For a box just dropped, ActualWidth is still 0 here; its SizeChanged handler draws
            // the line again once it is laid out.
            UpdateLines();
        }

        private void RemoveRelation(Relation relation)
        {
            Manager.Relations.Remove(relation);
            // Indexing _lines needs a relation added by AddRelation.
            Children.Remove(_lines[relation]);
            Children.Remove((UIElement)_lines[relation].Tag);
            _lines.Remove(relation);
        }

        /// <summary>
        /// Draws each join between the facing sides of its two boxes, at the height of its columns.
        /// </summary>
        private void UpdateLines()
        {
            foreach (var pair in _lines)
            {
                // Each end gives the left and right edge of its box at the mid-height of its row.
                Point[] source = GetRowEnds(pair.Key.Source), destination = GetRowEnds(pair.Key.Destination);
                Point start = source[0], end = destination[0];
                // Example: source box from x 400 to 550, destination from 100 to 250, so the line
                // runs from 400 to 250. When the boxes overlap across x, both ends stay on the
                // left edges.
                if (source[0].X > destination[1].X)
                {
                    end = destination[1];
                }
                else if (destination[0].X > source[1].X)
                {
                    start = source[1];
                }
                var line = pair.Value;
                line.X1 = start.X;
                line.Y1 = start.Y;
                line.X2 = end.X;
                line.Y2 = end.Y;
                // The label's top-left corner sits at the line's midpoint.
                SetLeft((UIElement)line.Tag, (start.X + end.X) / 2);
                SetTop((UIElement)line.Tag, (start.Y + end.Y) / 2);
            }
        }

        private Point[] GetRowEnds(ColumnEntity column)
        {
            var row = _rows[column];
            var box = _boxes[column.Table];
            // TranslatePoint maps the row's mid-height into canvas coordinates, which takes in the
            // box's position and its title.
            var y = row.TranslatePoint(new Point(0, row.ActualHeight / 2), this).Y;
            // The ends use the box's edges rather than the row's, so a line meets the border even
            // when the row is narrower than the box.
            return new[] { new Point(GetLeft(box), y), new Point(GetLeft(box) + box.ActualWidth, y) };
        }
    }
}
