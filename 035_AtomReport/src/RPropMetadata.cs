/*
 * Holds a fixed table of display metadata for each report property, giving its UI label, value
 * type, default value, editor hint and whether it is computed rather than stored. Callers look an
 * entry up by its EProp through Get. On its first call Get copies the All list into a dictionary,
 * and every later lookup is served from that dictionary. Nothing here adds or changes entries
 * after the type is initialized.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Atom.Report
{
    // visual-only metadata for props
    class RPropMetadata
    {
        /// <summary>
        /// Key used by Get. Each entry in All must carry a distinct value, or Dictionary.Add throws
        /// on the duplicate when the lookup is first built.
        /// </summary>
        public EProp Prop;
        public string Name; // name visible in UI
        public Type Type; // type of the property
        public object Default; // default value
        public string Semantics; // semantics/editor hint (see RPropertyGrid)
        /// <summary>
        /// The computed entries in All are the Brush, FontFamily and ImageSource ones. Most of them
        /// are listed with an empty Name, and all of them have a null Default.
        /// </summary>
        public bool Computed; // no direct storage (property proxy)

        /// <summary>
        /// Stays null until the first call to Get, which fills it from All.
        /// </summary>
        static Dictionary<EProp, RPropMetadata> Dict = null;
        /// <summary>
        /// The semantics argument is last and optional, so entries without an editor hint leave
        /// Semantics null.
        /// </summary>
        public RPropMetadata(EProp prop, string name, Type type, object def, bool computed, string semantics=null) { Prop = prop; Name = name; Type = type; Default = def; Computed = computed; Semantics = semantics; }
        public static RPropMetadata Get(EProp prop)
        {
            // Runs only on the first lookup. It copies All into the dictionary so later calls
            // index it directly instead of scanning the list.
            if (Dict == null) // init the dictionary for lookup
            {
                Dict = new Dictionary<EProp, RPropMetadata>();
                foreach (var m in All)
                    Dict.Add(m.Prop, m);
            }
            // An EProp with no entry in All makes the indexer throw KeyNotFoundException rather
            // than return null.
            return Dict[prop];
        }

        #region ALL
        /// <summary>
        /// Each Default is boxed as exactly its listed Type, for example (double)11 for FontSize
        /// rather than the int 11, so code that unboxes it as that Type succeeds. ImageData,
        /// computed as an ImageSource, and ImageBuffer, stored as a byte array, share the label
        /// "Image source".
        /// </summary>
        static List<RPropMetadata> All = new List<RPropMetadata>
        {
            new RPropMetadata(EProp.FontName, "Font name", typeof(string), "Candara", false, "Font"),
            new RPropMetadata(EProp.FontSize, "Font size", typeof(double), (double)11, false),
            new RPropMetadata(EProp.FontWeight, "Font weight", typeof(FontWeight), FontWeights.Normal, false, "FontWeight"),
            new RPropMetadata(EProp.FontStyle, "Font style", typeof(FontStyle), FontStyles.Normal, false, "FontStyle"),
            new RPropMetadata(EProp.BackColor, "Background", typeof(Color), Colors.White, false),
            new RPropMetadata(EProp.ForeColor, "Foreground", typeof(Color),Colors.Black, false),

            new RPropMetadata(EProp.Foreground, "", typeof(Brush),  null, true),
            new RPropMetadata(EProp.Background, "", typeof(Brush),  null, true),
            new RPropMetadata(EProp.FontFamily, "", typeof(FontFamily), null, true),

            // shapes:
            new RPropMetadata(EProp.StrokeThickness,    "Stroke thickness", typeof(double), (double)1, false),
            new RPropMetadata(EProp.FillColor,      "Fill", typeof(Color), Colors.White, false),
            new RPropMetadata(EProp.StrokeColor,    "Stroke", typeof(Color), Colors.Black, false),
            new RPropMetadata(EProp.Fill, "", typeof(Brush), null, true),
            new RPropMetadata(EProp.Stroke, "", typeof(Brush), null, true),

            // text, fields, tables:
            new RPropMetadata(EProp.Text,   "Text", typeof(string),     "Label", false),
            new RPropMetadata(EProp.FieldName,      "Field name", typeof(string), "", false, "FieldName"),
            new RPropMetadata(EProp.TableName,      "Table name", typeof(string), "", false, "TableName"),
            new RPropMetadata(EProp.ImageName,      "Image name", typeof(string), "", false, "ImageName"),
            new RPropMetadata(EProp.SubreportName,  "Sub-report", typeof(string), "", false, "SubreportName"),
            new RPropMetadata(EProp.ColumnSet,  "Columns", typeof(List<ColumnInfo>), null, false, "ColumnSet"),

            // bitmaps (images):
            new RPropMetadata(EProp.ImageData,      "Image source", typeof(ImageSource), null, true),
            new RPropMetadata(EProp.ImageBuffer,    "Image source", typeof(byte[]), null, false, "ImageFile"),

            new RPropMetadata(EProp.StretchMode,    "Stretch mode", typeof(Stretch), Stretch.Uniform, false, "Enum"),
            new RPropMetadata(EProp.TileMode,       "Tile mode", typeof(TileMode), TileMode.None, false, "Enum"),
            new RPropMetadata(EProp.TextAlignment,  "Text alignment", typeof(TextAlignment), TextAlignment.Left, false, "Enum"),

            new RPropMetadata(EProp.ColumnCount,  "Columns", typeof(int), 1, false),

            // table
            new RPropMetadata(EProp.TLtoBR ,  "TLtoBR", typeof(bool), true, false, "TLtoBR"),
            new RPropMetadata(EProp.CommonField ,  "Common field", typeof(string), "", false, "CommonField"),

            // Margins
            new RPropMetadata(EProp.LeftMargin ,  "Left Margin", typeof(double), 0.0, false),
            new RPropMetadata(EProp.RightMargin ,  "Right Margin", typeof(double), 0.0, false),
            new RPropMetadata(EProp.TopMargin ,  "Top Margin", typeof(double), 0.0, false),
            new RPropMetadata(EProp.BottomMargin ,  "Bottom Margin", typeof(double), 0.0, false),
        };
        #endregion ALL
    }
}
