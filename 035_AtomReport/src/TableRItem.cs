/*
 * A report item that draws a data table: a header strip of column names, then one row per data
 * record, with both fetched by table name through Callback. MakeRawVisual builds the design-time
 * picture, a bordered rectangle with mouse handlers for dragging column dividers. RenderVisuals
 * lays the table onto pages, stops when the section runs out of room and keeps the next row index
 * in the last render-stack entry so a later call resumes there. Column widths are relative: each
 * is scaled by Rect.Width over the sum of widths, so the columns together span the item's width.
 * Every drawing pass first refreshes mFontSettings from the item's properties, and AddTableHeaders
 * and AddRowItem read those cached values.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using Atom.TreeUtils;

using TextBlock = System.Windows.Controls.TextBlock;

namespace Atom.Report
{
  [Shiftable( "Atom.TableRItem", 2 )]
  class TableRItem : RItem
  {
    /// <summary>
    /// Property keys that apply to a table item.
    /// </summary>
    public static EProp[] AvailableProps =
        new []
          {
            EProp.TableName, EProp.ColumnSet, EProp.BackColor, EProp.ForeColor, EProp.FontName, EProp.FontSize,
            EProp.FontStyle, EProp.FontWeight, EProp.StrokeColor, EProp.StrokeThickness
          };


    /// <summary>
    /// Cache of the font and stroke values read from the item's properties; Ft is a sample line of
    /// text whose Height, plus the stroke thickness, gives the row height used throughout.
    /// </summary>
    class FontPropSettings
    {
      public Color ForeColor;
      public FontFamily Font;
      public FontWeight FontWeight;
      public FontStyle FontStyle;
      [UndoStack.Skip]
      public FormattedText Ft;
      public double StrokeThickness;
      public double FontSize;
      public Brush ForegroundBrush
      {
        get
        {
          // A new brush is built on each read from the current ForeColor.
          return new SolidColorBrush( ForeColor );
        }
      }
    }

    FontPropSettings mFontSettings = new FontPropSettings();

    /// <summary>
    /// One-shot flag for mapping friendly column names in TryGetMember; the shown code clears it
    /// and never sets it again, so the mapping runs at most once per instance.
    /// </summary>
    bool miRefreshColumns = true;

    /// <summary>The columns as a typed property; dynamic access reaches the same value.</summary>
    public List<ColumnInfo> ColumnSet { get { return (List<ColumnInfo>)Get( EProp.ColumnSet ); } }

    public TableRItem()
    {
      // Defaults to a thin stroke and an empty column list, then seeds the font cache so row
      // heights are available before the first drawing pass.
      Set( EProp.StrokeThickness, 0.7 );
      Set( EProp.ColumnSet, new List<ColumnInfo>() );
      dynamic self = this;
      mFontSettings.ForeColor = self.Foreground.Color;
      mFontSettings.Font = self.FontFamily;
      mFontSettings.FontStyle = self.FontStyle;
      mFontSettings.FontWeight = self.FontWeight;
      mFontSettings.FontSize = self.FontSize;
      mFontSettings.StrokeThickness = self.StrokeThickness;
      mFontSettings.Ft = new FormattedText( "Ay",
                                            CultureInfo.CurrentCulture,
                                            FlowDirection.LeftToRight,
                                            new Typeface( self.FontFamily, self.FontStyle, self.FontWeight, FontStretches.Normal ),
                                            self.FontSize,
                                            Brushes.Black );
    }

    /// <summary>
    /// True because the rendered height depends on how many data rows the table has.
    /// </summary>
    public override bool IsVariableHeight
    {
      get
      {
        return true;
      }
    }

    public override FrameworkElement MakeRawVisual()
    {
      dynamic self = this;
      string sTableName = self.TableName;
      // With no table name yet, picks the first callback table name that no table item in the
      // report uses, else the first name at all; for names A and B with A already taken, it picks
      // B. If there are no names, the name stays empty.
      if( string.IsNullOrEmpty( sTableName ) )
      {
        var exist = Report.AllItems.OfType<TableRItem>().Select( a => (string) a.Get( EProp.TableName )).ToArray();
        var item = Callback.TableNames.FirstOrDefault( a => !exist.Contains( a ) ) ?? Callback.TableNames.FirstOrDefault();
        if( item != null )
          Set( EProp.TableName, sTableName = item );
      }
      var canv = new Canvas();

      mFontSettings.ForeColor = self.Foreground.Color;
      mFontSettings.Font = self.FontFamily;
      mFontSettings.FontStyle = self.FontStyle;
      mFontSettings.FontWeight = self.FontWeight;
      mFontSettings.FontSize = self.FontSize;
      mFontSettings.StrokeThickness = self.StrokeThickness;
      mFontSettings.Ft = new FormattedText( "Ay",
                                            CultureInfo.CurrentCulture,
                                            FlowDirection.LeftToRight,
                                            new Typeface( self.FontFamily, self.FontStyle, self.FontWeight, FontStretches.Normal ),
                                            self.FontSize,
                                            Brushes.Black );
      // Example: widths 1 and 3 with Rect.Width 200 give a sum of 4 and a scale of 50, so the
      // columns are drawn 50 and 150 wide.
      List<ColumnInfo> cols = self.ColumnSet;
      double width = cols.Sum( a => a.Width );
      double colScale = Rect.Width / width;
      double xpos = 0;

      // Design mode adds a filled, stroked rectangle as the item's border and hooks the mouse
      // handlers that detect and drag column dividers.
      if( Report.DesignMode )
      {
        canv.Children.Add(
                           new Rectangle
                             {
                               Width = Rect.Width,
                               Height = Rect.Height,
                               StrokeThickness = self.StrokeThickness,
                               Stroke = self.Stroke,
                               Tag = this,
                               Fill = self.Background
                             }
                         );

        canv.MouseMove += OnMouseMove;
        canv.MouseDown += OnMouseDown;
      }

      double y = 0;
      double y2 = Rect.Height;

      // AddVLine returns at once in design mode, so this left edge is drawn only outside it, where
      // no rectangle provides the border.
      AddVLine( canv, y, y2 );

      for( int i = 0; i < cols.Count; i++ )
      {
        var column = cols[ i ];
        double xnext = xpos + column.Width * colScale;
        // A divider goes at the left of every column but the first, and after the last column its
        // right edge is added too.
        if( i > 0 )
          AddLine( canv, xpos, y, xpos, y2 );
        if( i == cols.Count - 1 )
          AddLine( canv, xnext, y, xnext, y2 );
        var tb = new TextBlock
                   {
                     Text = column.FriendlyName,
                     Foreground = mFontSettings.ForegroundBrush,
                     FontFamily = mFontSettings.Font,
                     FontSize = mFontSettings.FontSize,
                     FontWeight = mFontSettings.FontWeight
                   };
        Canvas.SetLeft( tb, xpos + mFontSettings.StrokeThickness + 2 );
        Canvas.SetTop( tb, mFontSettings.StrokeThickness / 2 );
        canv.Children.Add( tb );
        xpos = xnext;
      }
      // Line under the header row, at stroke thickness plus the sample text height.
      AddLine( canv, 0, mFontSettings.StrokeThickness + mFontSettings.Ft.Height, Rect.Width, mFontSettings.StrokeThickness + mFontSettings.Ft.Height );

      return canv;
    }

    /// <summary>
    /// Returns false when the table did not fit into the current section, and true once all rows
    /// are placed or there is nothing left for this item to draw.
    /// </summary>
    internal override bool RenderVisuals( RenderContext context )
    {
      dynamic self = this;
      string tableName = self.TableName;

      mFontSettings.ForeColor = self.Foreground.Color;
      mFontSettings.Font = self.FontFamily;
      mFontSettings.FontStyle = self.FontStyle;
      mFontSettings.FontWeight = self.FontWeight;
      mFontSettings.FontSize = self.FontSize;
      mFontSettings.StrokeThickness = self.StrokeThickness;
      mFontSettings.Ft = new FormattedText( "Ay",
                                            CultureInfo.CurrentCulture,
                                            FlowDirection.LeftToRight,
                                            new Typeface( self.FontFamily, self.FontStyle, self.FontWeight, FontStretches.Normal ),
                                            self.FontSize,
                                            Brushes.Black );

      List<ColumnInfo> cols = self.ColumnSet;
      double width = cols.Sum( a => a.Width );
      double colScale = Rect.Width / width;
      double rowHeight = mFontSettings.StrokeThickness + mFontSettings.Ft.Height;

      // Room is needed for the header plus one row; with rowHeight 16, offset 70 and section
      // height 100, 70 + 32 = 102 exceeds 100 and nothing is drawn.
      if( context.YOffsetInCurrentSection + 2 * rowHeight > context.CurrentSectionHeight )
      {
        return false;
      }
      else
      {
        Canvas page = context.CurrentPage;

        // The header is placed on every call, so each continuation of the table starts with its
        // own header.
        var tableHeaders = AddTableHeaders();
        page.Children.Add( tableHeaders );
        Canvas.SetLeft( tableHeaders, Rect.Left );
        Canvas.SetTop( tableHeaders, context.CurrentYSectionOffsetDist + context.YOffsetInCurrentSection );
        double y = context.YOffsetInCurrentSection + rowHeight;

        // The row to resume from is read from the last render-stack entry; if that entry belongs
        // to another item, only the header is placed and the section offset is left unchanged.
        var ri = context.RenderStack.Last();
        if ( ri.Item != this ) return true;
        int currentRow = ri.CurrentItemIndex;

        var rowCount = Callback.GetRowCount( tableName );

        for( int irow = currentRow; irow < rowCount; irow++ )
        {
          // If the next row would cross the section bottom, a closing line is drawn, the row index
          // is saved for the next call and false is returned; with y 90, rowHeight 16 and section
          // height 100, row irow is deferred.
          if( y + rowHeight > context.CurrentSectionHeight )
          {
            // Finish off the table:

            AddLine( page, Rect.Left, y + context.CurrentYSectionOffsetDist, Rect.Left + Rect.Width, y + context.CurrentYSectionOffsetDist );

            ri.CurrentItemIndex = irow;

            return false;
          }

          var canv = AddRowItem( irow );
          page.Children.Add( canv );
          Canvas.SetLeft( canv, Rect.Left );
          Canvas.SetTop( canv, y + context.CurrentYSectionOffsetDist );
          y += rowHeight;
        }

        // Finish off the table:
        AddLine( page, Rect.Left, y + context.CurrentYSectionOffsetDist, Rect.Left + Rect.Width, y + context.CurrentYSectionOffsetDist );

        // Moves the section offset to just below the closing line so the next item starts beneath
        // the table.
        context.YOffsetInCurrentSection = y;
      }

      return true;
    }

    /// <summary>
    /// Column map entries are split on '|' and take the first part as the column name and the last
    /// as the friendly name, both trimmed; "cust_id | Customer" sets FriendlyName "Customer".
    /// Entries with fewer than two parts, identical parts, or no matching column are ignored.
    /// </summary>
    public override bool TryGetMember( GetMemberBinder binder, out object result )
    {
      if( miRefreshColumns && binder.Name == "ColumnSet" )
      {
        // Cleared before the dynamic read of ColumnSet below, so that read cannot run the mapping
        // again if it comes back through this method.
        miRefreshColumns = false;
        dynamic self = this;

        List<ColumnInfo> cols = self.ColumnSet;
        IEnumerable<string> columnMap = Callback.GetColumnNames( self.TableName );
        foreach( var colMap in columnMap )
        {
          string s1;

          var sz = colMap.Split( new[] { '|' } );
          if( sz.Length < 2 )
            continue;

          s1 = sz.First().Trim();
          var s2 = sz.Last().Trim();

          if ( s1 == s2 )
          {
            continue;
          }

          var crec = cols.FirstOrDefault( x => x.Name == s1 );
          if( crec != null )
            crec.FriendlyName = s2;
        }
      }

      return base.TryGetMember( binder, out result );
    }

    /// <summary>
    /// Builds the header strip sized to one row, with bold names trimmed by ellipsis, a left edge
    /// at every column including the first, and lines along the top and bottom.
    /// </summary>
    private Canvas AddTableHeaders()
    {
      dynamic self = this;
      List<ColumnInfo> cols = self.ColumnSet;
      double width = cols.Sum( a => a.Width );
      double colScale = Rect.Width / width;
      double xpos = 0;
      double rowHeight = mFontSettings.StrokeThickness + mFontSettings.Ft.Height;

      var canv = new Canvas();
      canv.Width = Rect.Width;
      canv.Height = mFontSettings.StrokeThickness + mFontSettings.Ft.Height;
      canv.Background = self.Background;

      for( int i = 0; i < cols.Count; i++ )
      {
        var column = cols[ i ];
        double xnext = xpos + column.Width * colScale;
        AddLine( canv, xpos, 0, xpos, rowHeight );
        if( i == cols.Count - 1 )
          AddLine( canv, xnext, 0, xnext, rowHeight ); //To get the last line painted

        // Text width is the scaled column width minus the left padding (stroke + 2), clamped at
        // zero; a 50-wide column with stroke 0.7 leaves 47.3.
        double maxWidth = (column.Width * colScale) - (mFontSettings.StrokeThickness + 2.0);
        if( maxWidth < 0 ) maxWidth = 0;
        var tb = new TextBlock
                   {
                     Text = column.FriendlyName,
                     Foreground = mFontSettings.ForegroundBrush,
                     FontFamily = mFontSettings.Font,
                     FontStyle = mFontSettings.FontStyle,
                     FontSize = mFontSettings.FontSize,
                     FontWeight = FontWeights.Bold,
                     Width = maxWidth,
                     TextTrimming = TextTrimming.WordEllipsis
                   };
        Canvas.SetLeft( tb, xpos + mFontSettings.StrokeThickness + 2 );
        Canvas.SetTop( tb, mFontSettings.StrokeThickness / 2 );
        canv.Children.Add( tb );
        xpos = xnext;
      }
      AddLine( canv, 0, 0, Rect.Width, 0 );

      AddLine( canv, 0, mFontSettings.StrokeThickness + mFontSettings.Ft.Height, Rect.Width, mFontSettings.StrokeThickness + mFontSettings.Ft.Height );

      return canv;
    }

    /// <summary>
    /// Builds one data row: a top line, the left edge before the first column and a right edge
    /// after each column, with each cell text taken from Callback.GetColumnValue for this row
    /// index. It draws no bottom line; the next row's top line or the closing line in RenderVisuals
    /// supplies it.
    /// </summary>
    private Canvas AddRowItem( int idx )
    {
      dynamic self = this;
      List<ColumnInfo> cols = self.ColumnSet;
      double width = cols.Sum( a => a.Width );
      double colScale = Rect.Width / width;
      double xpos = 0;
      double ypos = 0;
      double rowHeight = mFontSettings.StrokeThickness + mFontSettings.Ft.Height;

      var canv = new Canvas();
      canv.Width = Rect.Width;
      canv.Height = mFontSettings.StrokeThickness + mFontSettings.Ft.Height;
      canv.Background = self.Background;

      AddLine( canv, 0, 0, Rect.Width, 0 );

      for( int i = 0; i < cols.Count; i++ )
      {
        var column = cols[ i ];
        // Same scaling as colScale, computed inline.
        double xnext = xpos + column.Width * Rect.Width / cols.Sum( a => a.Width );
        if( i == 0 )
          AddLine( canv, xpos, ypos, xpos, rowHeight );
        AddLine( canv, xnext, ypos, xnext, rowHeight );

        // ToString is called on the value as returned, so the cell text is whatever that value's
        // ToString produces.
        string s = Callback.GetColumnValue( self.TableName, column.Name, idx ).ToString();

        double maxWidth = (column.Width * colScale) - (mFontSettings.StrokeThickness + 2.0);
        if( maxWidth < 0 ) maxWidth = 0;
        var tb = new TextBlock
                   {
                     Text = s,
                     Foreground = mFontSettings.ForegroundBrush,
                     FontFamily = mFontSettings.Font,
                     FontSize = mFontSettings.FontSize,
                     FontStyle = mFontSettings.FontStyle,
                     FontWeight = mFontSettings.FontWeight,
                     Width = maxWidth,
                     TextTrimming = TextTrimming.WordEllipsis
                   };
        Canvas.SetLeft( tb, xpos + mFontSettings.StrokeThickness + 2 );
        Canvas.SetTop( tb, ypos + mFontSettings.StrokeThickness / 2 );
        canv.Children.Add( tb );
        xpos = xnext;
      }
      return canv;
    }

    /// <summary>
    /// Returns the index of the column whose left edge lies within 8 screen units of the mouse, or
    /// -1. The first column's left edge and the table's right edge are never tested. The tolerance
    /// is divided by the panel scale so it stays the same on screen when zoomed: at Scale 2 it is 4
    /// canvas units.
    /// </summary>
    static int GetDividerHit( Canvas canvas )
    {
      ReportPanel parent = canvas.FindLogicalParent<ReportPanel>();
      dynamic item = canvas.Tag;

      List<ColumnInfo> cols = item.ColumnSet;
      Point pt = MousePosition.Get( canvas );
      double sum = cols.Sum( a => a.Width );
      double scale = canvas.Width / sum;
      double xpos = 0;
      for( int i = 0; i < cols.Count; i++ )
      {
        double xnext = xpos + cols[ i ].Width * scale;
        if( i > 0 && Math.Abs( pt.X - xpos ) < 8 / parent.Scale ) return i;

        xpos = xnext;
      }

      return -1;
    }

    /// <summary>
    /// Shows a resize cursor over a divider, otherwise a move cursor when the item is selected and
    /// an arrow when not.
    /// </summary>
    static void OnMouseMove( object sender, MouseEventArgs e )
    {
      var canvas = (Canvas) sender;
      var ir = (TableRItem) canvas.Tag;
      if( GetDividerHit( canvas ) != -1 )
        canvas.Cursor = Cursors.SizeWE;
      else
        canvas.Cursor = ir.IsSelected > 0 ? Cursors.SizeAll : Cursors.Arrow;
    }

    /// <summary>
    /// On a divider, a TableColumnDragger for that column takes over the drag, and the event is
    /// marked handled so it is not processed further as a normal click on the item.
    /// </summary>
    static void OnMouseDown( object sender, MouseEventArgs e )
    {
      var canvas = (Canvas) sender;
      int column = GetDividerHit( canvas );
      if( column != -1 )
      {
                new TableColumnDragger((TableRItem)canvas.Tag, canvas, column).Attach( canvas );
        e.Handled = true;
      }
    }

    /// <summary>
    /// Draws a vertical line at x = 0 from y1 to y2.
    /// </summary>
    void AddVLine( Canvas canv, double y1, double y2 )
    {
      if( Report.DesignMode )
        return; // we can't have height 0 in Design mode

      dynamic self = this;
      canv.Children.Add(
                         new Line
                           {
                             StrokeThickness = self.StrokeThickness,
                             Stroke = self.Stroke,
                             X1 = 0,
                             X2 = 0,
                             Y1 = y1,
                             Y2 = y2
                           }
                       );
    }

    /// <summary>
    /// The Line's points are made relative to its top-left corner and the Line is positioned there;
    /// for (50,20) to (50,0) it is placed at (50,0) with points (0,20) and (0,0).
    /// </summary>
    void AddLine( Canvas canv, double x1, double y1, double x2, double y2 )
    {
      dynamic self = this;
      double xmin = Math.Min( x1, x2 );
      double ymin = Math.Min( y1, y2 );
      var line = new Line
                   {
                     StrokeThickness = self.StrokeThickness,
                     Stroke = self.Stroke,
                     X1 = x1 - xmin,
                     Y1 = y1 - ymin,
                     X2 = x2 - xmin,
                     Y2 = y2 - ymin,
                   };
      Canvas.SetLeft( line, xmin );
      Canvas.SetTop( line, ymin );
      canv.Children.Add( line );
    }
  }
}
