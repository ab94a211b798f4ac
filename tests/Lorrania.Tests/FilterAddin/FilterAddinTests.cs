/*
 * Builds a temporary structured-storage file holding a summary property set and a compressed PNG
 * thumbnail, then runs LytFilter.FilterProps on it. The server-side IDs the filter reports are set
 * ahead by reflection, and the filter object is created without running its constructor. The test
 * checks the profile and state IDs, the mapped property names and the decoded thumbnail size.
 */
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
        /// <summary>
        /// Covers public, non-public, static and instance members, so one set of flags finds both
        /// private statics and instance fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        /// <summary>
        /// Passes null as the target, so this only works for static fields.
        /// </summary>
        static void Seed(Type type, string field, short value)
        {
            type.GetField(field, Any).SetValue(null, value);
        }

        [Fact]
        public void ALayoutFileGivesItsMappedPropertiesAndItsThumbnail()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lyt");
            // Four properties go in but the assertion expects three names, so not every written ID
            // comes out as a property.
            byte[] summary = Lorrania.Tests.Atom.CompoundFileTests.PropertySet(new Dictionary<int, Tuple<ushort, byte[]>> {
                { 101, Tuple.Create((ushort)2, BitConverter.GetBytes((short)7)) },
                { 102, Tuple.Create((ushort)3, BitConverter.GetBytes(25)) },
                { 103, Tuple.Create((ushort)3, BitConverter.GetBytes(640)) },
                { 150, Tuple.Create((ushort)30, Lorrania.Tests.Atom.CompoundFileTests.Counted(6, System.Text.Encoding.ASCII.GetBytes("other\0"))) } });
            using (var stm = new StgStream(file, "\u0005DocumentSummaryInformation", FileMode.Create))
                stm.Write(summary, 0, summary.Length);
            var png = new MemoryStream();
            new Bitmap(3, 2).Save(png, ImageFormat.Png);
            using (var stm = new StgStream(file, "Thumbnail", FileMode.Create))
            {
                stm.Write(42u);
                // The header before the compressed bytes is written in this order: a uint, the
                // decoder's signature, and the PNG's uncompressed length as an int.
                stm.Write(LegoDecode.Signature); stm.Write((int)png.Length);
                byte[] z = Lorrania.Tests.NorleFen.NorleFenTests.Zlib(png.ToArray());
                stm.Write(z, 0, z.Length);
            }
            // The state and profile IDs come from the server: set as already looked up. The filter
            // is made without its constructor (which signs up for server events), and the Layout
            // profile is taken to hold every field of the map.
            Seed(typeof(S), "_InApprovalQueue", 31);
            Seed(typeof(P), "_Layout", 12);
            // No field initialiser or constructor runs, so every instance field the filter reads
            // has to be set by hand first, as mProfileFields is below.
            var filter = (LytFilter)FormatterServices.GetUninitializedObject(typeof(LytFilter));
            var map = (Dictionary<string, int>)typeof(LytFilter).GetField("sFieldMap", Any).GetValue(null);
            typeof(LytFilter).GetField("mProfileFields", Any).SetValue(filter, new Dictionary<string, int>(map));

            var data = new DMSFileFilterData { Filename = file };
            Assert.True(filter.FilterProps(data));

            Assert.Equal(12, data.ProfileID);
            Assert.Equal(31, data.StateID);
            // Sorting the keys makes the assertion independent of the order the filter added them
            // in.
            Assert.Equal(new[] { "PatternQty", "SheetID", "TotalTime" }, data.Props.Keys.OrderBy(x => x));
            Assert.Equal(ThumbnailFormat.PNG, data.TNFormat);
            // Decoding the returned bytes as a bitmap shows the thumbnail survived decompression
            // whole.
            using (var thumb = new Bitmap(new MemoryStream(data.Thumbnail)))
                Assert.Equal(new Size(3, 2), thumb.Size);
        }
    }
}
