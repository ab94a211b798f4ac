using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Atom;
using DMSLib;
using NorleFen;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.FilterAddin
{
    public class FilterAddinTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// <summary>
        /// A "\x05DocumentSummaryInformation" property set of one section holding the values by
        /// property id: short as VT_I2, int as VT_I4, anything else as VT_LPSTR.
        /// </summary>
        static void WriteSummary(string file, Dictionary<int, object> props)
        {
            var values = new MemoryStream();
            var offsets = new List<int>();
            foreach (var p in props)
            {
                offsets.Add(8 + 8 * props.Count + (int)values.Length);
                if (p.Value is short) { values.Write((short)2); values.Write((short)0); values.Write((int)(short)p.Value); }
                else if (p.Value is int) { values.Write((short)3); values.Write((short)0); values.Write((int)p.Value); }
                else
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(p.Value + "\0");
                    values.Write((short)30); values.Write((short)0); values.Write(text.Length);
                    values.Write(text, 0, text.Length);
                    while (values.Length % 4 != 0) values.WriteByte(0);
                }
            }
            using (var stm = new StgStream(file, "\u0005DocumentSummaryInformation", FileMode.Create))
            {
                stm.Write((ushort)0xFFFE); stm.Write((short)0); stm.Write(0);
                stm.Write(new byte[16], 0, 16);              // class id
                stm.Write(1);                                // one section
                stm.Write(new Guid("D5CDD502-2E9C-101B-9397-08002B2CF9AE").ToByteArray(), 0, 16);
                stm.Write(48);                               // its offset
                stm.Write(8 + 8 * props.Count + (int)values.Length);
                stm.Write(props.Count);
                int i = 0;
                foreach (var p in props) { stm.Write(p.Key); stm.Write(offsets[i++]); }
                values.WriteTo(stm);
            }
        }

        static void Seed(Type type, string field, short value)
        {
            type.GetField(field, Any).SetValue(null, value);
        }

        [Fact]
        public void ALayoutFileGivesItsMappedPropertiesAndItsThumbnail()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lyt");
            WriteSummary(file, new Dictionary<int, object> { { 101, (short)7 }, { 102, 25 }, { 103, 640 }, { 150, "other" } });
            var png = new MemoryStream();
            new Bitmap(3, 2).Save(png, ImageFormat.Png);
            using (var stm = new StgStream(file, "Thumbnail", FileMode.Create))
            {
                stm.Write(42u);
                stm.Write(LegoDecode.Signature); stm.Write((int)png.Length);
                byte[] z = Lorrania.Tests.NorleFen.NorleFenTests.Zlib(png.ToArray());
                stm.Write(z, 0, z.Length);
            }
            // The state and profile IDs come from the server: set as already looked up. The filter
            // is made without its constructor (which signs up for server events), and the Layout
            // profile is taken to hold every field of the map.
            Seed(typeof(S), "_InApprovalQueue", 31);
            Seed(typeof(P), "_Layout", 12);
            var filter = (LytFilter)FormatterServices.GetUninitializedObject(typeof(LytFilter));
            var map = (Dictionary<string, int>)typeof(LytFilter).GetField("sFieldMap", Any).GetValue(null);
            typeof(LytFilter).GetField("mProfileFields", Any).SetValue(filter, new Dictionary<string, int>(map));

            var data = new DMSFileFilterData { Filename = file };
            Assert.True(filter.FilterProps(data));

            Assert.Equal(12, data.ProfileID);
            Assert.Equal(31, data.StateID);
            Assert.Equal(new[] { "PatternQty", "SheetID", "TotalTime" }, data.Props.Keys.OrderBy(x => x));
            Assert.Equal(ThumbnailFormat.PNG, data.TNFormat);
            using (var thumb = new Bitmap(new MemoryStream(data.Thumbnail)))
                Assert.Equal(new Size(3, 2), thumb.Size);
        }
    }
}
