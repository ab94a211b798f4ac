/*
 * Holds a report's page size, margins, grid settings, callback and three sections (header,
 * content, footer). It serializes them through a Shifter; reads of older versions skip the margin
 * and grid fields. Rendering fills the callback's Datum, sorts the content items and passes them
 * to a RenderContext, which returns Canvas pages. Those pages are exported to PDF, wrapped in a
 * FixedDocument for preview, or cut to one page for a thumbnail. RegisterCB runs before shifting
 * so that Color and BitmapImage fields use the custom callbacks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Atom.Report
{
    [Shiftable("Atom.Report", 3)]
    public class Report : IShiftable, INotifyPropertyChanged
    {
        public const int    ShiftVersion   = 1;
        public const string ShiftSignature = "Atom.Report.Shifter";

        public bool                  SnapToGrid     = true;
        public double                Width          = 792.96;
        public double                Height         = 1122.24;
        public double                LeftMargin     = 24;
        public double                TopMargin      = 48;
        public double                RightMargin    = 24;
        public double                BottomMargin   = 24;
        public IReportCallback       Callback;
        public bool                  IsModified     = false;
        public string                Filename;
        internal List<Section>       Sections       = new List<Section>();
        private bool 				 mDisplayGrid   = true;
        private double 				 mGridSize      = 7;

        public Report()
        {
        }

        public static Report FromFile(string filename)
        {
            using (Shifter S = new Shifter(filename, ShiftMode.Read, ShiftSignature, ShiftVersion))
            {
                // Shift fills New with the deserialized report.
                Report New = null;
                S.Shift(ref New);
                New.Filename = filename;
                return New;
            }
        }

        public static Report New(IReportCallback cb)
        {
            // Setting DesignMode here resets visuals, although a new report has no items yet.
            Report New = new Report() { Callback = cb, DesignMode = true };
            New.MakeDefaultSections();
            return New;
        }

        static object ShiftImageCB(Shifter s, object obj)
        {
            byte[] store = null;
            // Reading turns the stored bytes into a BitmapImage backed by a MemoryStream over
            // them. Writing copies the image's source stream from position 0 into the byte array.
            if (s.Reading)
            {
                s.Shift(ref store);
                BitmapImage bm = new BitmapImage();
                bm.BeginInit();
                bm.StreamSource = new MemoryStream(store);
                bm.EndInit();
                return bm;
            }
            else
            {
                BitmapImage bm = obj as BitmapImage;
                if (bm == null) return null;
                using (MemoryStream png = new MemoryStream())
                {
                    bm.StreamSource.Position = 0;
                    bm.StreamSource.CopyTo(png);
                    png.Flush();
                    png.Position = 0;
                    store = png.ToArray();
                }
                s.Shift(ref store);
                return obj;
            }
        }

        public void Shift(Shifter S)
        {
            RegisterCB();

            #region callback name

            // The callback is stored by InternalName. On read it becomes null when no registered
            // callback matches. Writing requires Callback to be set.
            if (S.Reading)
            {
                string name = null;
                S.Shift(ref name);
                Callback = ReportCallbacks.All.FirstOrDefault(a => a.InternalName == name);
            }
            else
            {
                string name = Callback.InternalName;
                S.Shift(ref name);
            }

            #endregion

            // Reading must follow the same field order as writing.
            S .Shift(ref mGridSize)
                .Shift(ref SnapToGrid)
                .Shift(ref Width)
                .Shift(ref Height);

            S.Shift(Sections);

            // Margins are always written but read only at version 2 or later. Older files keep the
            // default margins of 24, 48, 24 and 24.
            if (S.Version >= 2 || !S.Reading)
            {
                S .Shift(ref LeftMargin)
                    .Shift(ref TopMargin)
                    .Shift(ref RightMargin)
                    .Shift(ref BottomMargin);
            }

            if (S.Version >= 3 || !S.Reading)
            {
                S.Shift(ref mDisplayGrid);
            }
        }
        
        public Canvas GetThumbnail(object datum = null)
        {
            Canvas thumbnail = null;

            if (datum != null)
            {
                // With a datum, the page limit of 1 means only the first page is produced.
                thumbnail = Render(datum, 1).FirstOrDefault();
                if (thumbnail == null) return null;
            }
            else
            {
                RegisterCB();

                Canvas      replayReport= new Canvas() { Width = Width, Height = Height };
                double      ySectionPos = 0;
                // The thumbnail shows the design layout, so items are laid out at their design
                // positions.
                DesignMode              = true;

                foreach (var section in Sections)
                {
                    foreach (RItem item in section.Items)
                    {
                        // Sections are stacked by their heights. For example, an item at top 10 in
                        // the content section under a 42-tall header lands at 52.
                        double itemTop = ySectionPos + Canvas.GetTop(item.Visual);
                        double itemLeft = Canvas.GetLeft(item.Visual);

                        // Items that extend past the page height are skipped, so the
                        // thumbnail stays within one page.
                        if (itemTop + item.Rect.Height > Height) continue;

                        var newItem = item.Clone;
                        newItem.ResetVisual();

                        Canvas.SetLeft(newItem.Visual, itemLeft);
                        Canvas.SetTop(newItem.Visual, itemTop);

                        replayReport.Children.Add(newItem.Visual);
                    }

                    ySectionPos += section.Height;
                }

                thumbnail = replayReport;
            }

            return thumbnail;
        }


        public void RenderToPDF(string file, object datum = null)
        {
            // Every page is rendered. Each page after the first starts a new PDF page, and the
            // left and right margins are passed with each one.
            List<Canvas> Pages = Render(datum, -1).ToList();

            var Doc = new Atom.PDF.VisualPDF(Width, Height);

            for (int i = 0; i < Pages.Count; i++)
            {
                Canvas page = Pages[i];
                if (i != 0) Doc.NewPage();
                Doc.AddContent(page, 1.0, LeftMargin, RightMargin);
            }

            Doc.SaveTo(file);
        }

        public void RenderToPDF(string file, IDocumentPaginatorSource doc)
        {
            var Doc = new Atom.PDF.VisualPDF(Width, Height);

            for (int i = 0; i < doc.DocumentPaginator.PageCount; i++)
            {
                if (i != 0) Doc.NewPage();
                // Pages from a paginator are added with zero margins.
                Doc.AddContent(doc.DocumentPaginator.GetPage(i).Visual, 1.0, 0, 0);
            }

            Doc.SaveTo(file);
        }

        public FixedDocument RenderToFixedDocument(object datum = null)
        {
            IEnumerable<Canvas> Pages = Render(datum, -1);

            FixedDocument fixedDoc = new FixedDocument();
            // The canvas is CanvasWidth by CanvasHeight. It is placed inside a full-size page,
            // offset by the left and top margins.
            fixedDoc.DocumentPaginator.PageSize = new Size(Width, Height);

            foreach (var page in Pages)
            {
                PageContent content = new PageContent() { Width = Width, Height = Height };
                FixedPage fixedPage = new FixedPage() { Width = Width, Height = Height };
                FixedPage.SetLeft(page, LeftMargin);
                FixedPage.SetTop(page, TopMargin);
                fixedPage.Children.Add(page);
                ((IAddChild)content).AddChild(fixedPage);
                fixedDoc.Pages.Add(content);
            }

            return fixedDoc;
        }

        public void ShowPreview(bool iModal, object datum = null)
        {
            var doc = RenderToFixedDocument(datum);
            RunPreviewWindow(iModal, doc);
        }

        public static void RunPreviewWindow(bool iModal, IDocumentPaginatorSource doc)
        {
            DocumentViewer view = new DocumentViewer() { Document = doc };
            // The viewer's find toolbar is hidden when its template provides that part.
            var barHost = view.Template.FindName("PART_FindToolBarHost", view) as ContentControl;

            if (barHost != null) barHost.Visibility = Visibility.Collapsed;

            Window win = new Window 
            { 
                Content = view, 
                Title = "Print Preview (" + view.PageCount + " page(s))"
            };

            // In modal mode the window gets an owner and blocks until closed.
            if (iModal)
            {
                win.Owner = UIExtensions.GetPossibleOwner();
                win.ShowDialog();
            }
            else win.Show();
        }

        public IEnumerable<Canvas> Render(object datum = null, int nPages = -1)
        {
            // With no datum, one is fetched by the callback's name, and it is set on the callback
            // before any item renders.
            if (datum == null) datum = ReportCallbacks.GetDatum(Callback.InternalName);
            Callback.Datum = datum;

            Section contentSection = Sections[1];
            // RenderItems measures each gap from the previous item's bottom, so the items must be
            // in top order. For example, tops 50 and 10 render as 10, then 50. Header and footer
            // are added by RenderContext on each page.
            RItem[] items = contentSection.Items.OrderBy(a => a.Rect.Top).ThenBy(a => a.Rect.Bottom).ToArray();

            RenderContext context = new RenderContext(this);
            context.RenderItems(items, nPages, false, 0);
            return context.Pages;
        }

        /// <summary>
        /// Lazily yields the items of every section, in section order.
        /// </summary>
        internal IEnumerable<RItem> AllItems
        {
            get
            {
                foreach (var section in Sections)
                {
                    foreach (var item in section.Items)
                    {
                        yield return item;
                    }
                }
            }
        }

        internal Section ActiveSection
        {
            get
            {
                // Returns null when no section is active.
                return Sections.FirstOrDefault(a => a.Active);
            }
        }


        public void MakeDefaultSections()
        {
            Sections.Clear();

            Sections.Add(new Section() { Name = "Header", Height = 42, Report = this });
            // The content section fills whatever CanvasHeight leaves after the header and footer.
            // With the defaults: 1050.24 − 84 = 966.24.
            Sections.Add(new Section() { Name = "Content", Height = CanvasHeight - (42 + 42), Report = this });
            Sections.Add(new Section() { Name = "Footer", Height = 42, Report = this });
        }

        public double GridSize 
        {
			get { return mGridSize; } 
			// PropertyChanged is raised on every set, even when the value is unchanged.
			set 
			{ 
				if (mGridSize != value) mGridSize = value;
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("GridSize"));
			} 
		}

        public bool DisplayGrid
        {
			get { return mDisplayGrid; }
            set 
            {
				if (mDisplayGrid != value) mDisplayGrid = value;
				if (PropertyChanged != null)    PropertyChanged(this, new PropertyChangedEventArgs("DisplayGrid"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double CanvasWidth
        {
            // With the defaults: 792.96 − 48 = 744.96.
            get { return Width - (LeftMargin + RightMargin); }
        }

        public double CanvasHeight
        {
            get { return Height - (TopMargin + BottomMargin); }
        }

        bool mDesignMode;
        public bool DesignMode
        {
            get
            {
                return mDesignMode;
            }
            // Only an actual change resets the visual of every item in every section.
            set
            {
                if (mDesignMode != value)
                {
                    mDesignMode = value;
                    AllItems.ForEach(a=>a.ResetVisual());
                }
            }
        }
        


        /// <summary>
        /// Colors are stored as four bytes in A, R, G, B order, and reading uses the same order.
        /// </summary>
        static object ShiftColor(Shifter shifter, object obj)
        {
            var stream = shifter.Stm;
            if (shifter.Reading)
            {
                byte A = (byte)stream.ReadByte();
                byte R = (byte)stream.ReadByte();
                byte G = (byte)stream.ReadByte();
                byte B = (byte)stream.ReadByte();

                return Color.FromArgb(A, R, G, B);
            }
            else
            {
                Color color = (Color)obj;
                stream.WriteByte(color.A);
                stream.WriteByte(color.R);
                stream.WriteByte(color.G);
                stream.WriteByte(color.B);

                return obj;
            }
        }


        /// <summary>
        /// Registers the Color and BitmapImage handlers with the Shifter.
        /// </summary>
        static void RegisterCB()
        {
            Shifter.RegisterCB(typeof(Color), ShiftColor);
            Shifter.RegisterCB(typeof(BitmapImage), ShiftImageCB);
        }
    }
}
