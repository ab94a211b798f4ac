/*
 * Base of the report designs. The clone helpers copy a label or an empty band so a screen can add
 * more of the same to a report it builds at run time. SetupCustomDesigner keeps the layout as it is
 * before the report designer opens; IsChanged then tells whether the designer changed it.
 */
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace Lorrania.Controls
{
    public class LorraniaReport : XtraReport
    {
        private byte[] _layoutBeforeDesign;

        /// <summary>
        /// A new label with the look, place, size, text and data bindings of label.
        /// </summary>
        public XRLabel CloneLabel(XRLabel label)
        {
            XRLabel clone = new XRLabel
            {
                Name = label.Name,
                Text = label.Text,
                Font = label.Font,
                ForeColor = label.ForeColor,
                BackColor = label.BackColor,
                BorderColor = label.BorderColor,
                Borders = label.Borders,
                Padding = label.Padding,
                TextAlignment = label.TextAlignment,
                CanGrow = label.CanGrow,
                WordWrap = label.WordWrap,
                Multiline = label.Multiline,
                LocationFloat = label.LocationFloat,
                SizeF = label.SizeF
            };
            clone.DataBindings.AddRange(label.DataBindings);
            return clone;
        }

        /// <summary>
        /// A new detail band of the same name and height, without controls.
        /// </summary>
        public DetailBand CloneDetailBand(DetailBand band)
        {
            return new DetailBand { Name = band.Name, HeightF = band.HeightF, KeepTogether = band.KeepTogether };
        }

        public ReportFooterBand CloneReportFooterBand(ReportFooterBand band)
        {
            return new ReportFooterBand { Name = band.Name, HeightF = band.HeightF, KeepTogether = band.KeepTogether };
        }

        public void SetupCustomDesigner()
        {
            _layoutBeforeDesign = SaveLayoutToBytes();
        }

        /// <summary>
        /// True when the layout differs from the one kept by SetupCustomDesigner.
        /// </summary>
        public bool IsChanged
        {
            get { return _layoutBeforeDesign != null && !SaveLayoutToBytes().SequenceEqual(_layoutBeforeDesign); }
        }

        private byte[] SaveLayoutToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SaveLayout(stream);
                return stream.ToArray();
            }
        }
    }
}
