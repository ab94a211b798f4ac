/*
 * Tests Atom's serializers and undo support. Swizzle writes and reads an object graph, PStatic
 * saves static fields by category, Shifter stores IShiftable classes through a file and clones
 * them, and UndoStack undoes and redoes changes to a watched object. The graphs mix shared
 * references, cycles, arrays, dictionaries and nullable values. Node compares equal by name, so
 * the tests can tell object identity from equality.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Atom;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.Atom
{
    public class SerializationTests : IDisposable
    {
        readonly string mFile = Path.GetTempFileName();
        public void Dispose() { File.Delete(mFile); }

        public class Node
        {
            public string Name;
            public Node Parent;
            public List<Node> Children = new List<Node>();
            public int[,] Grid;
            public Dictionary<string, double> Weights;
            public int? Maybe, Never;
            public int?[] Marks;
            /// <summary>
            /// Swizzle.Skip leaves this field out, so it comes back null. The NonSerialized Loaded
            /// flag is set only by the private PostLoad method after reading.
            /// </summary>
            [Swizzle.Skip] public string Scratch;
            [NonSerialized] public bool Loaded;
            [Swizzle.PostLoad] void AfterLoad() { Loaded = true; }
            // Nodes of one name compare equal, yet stay distinct objects.
            public override bool Equals(object obj) { var n = obj as Node; return n != null && n.Name == Name; }
            /// <summary>
            /// A constant hash puts every Node in one bucket, so a serializer that tracked objects
            /// by Equals would merge the two "kid" nodes.
            /// </summary>
            public override int GetHashCode() { return 0; }
        }

        [Fact]
        public void SwizzleRoundTripsAnObjectGraph()
        {
            var root = new Node { Name = "root", Grid = new[,] { { 1, 2, 3 }, { 4, 5, 6 } }, Maybe = 7, Scratch = "x", Marks = new int?[] { 1, null },
                Weights = new Dictionary<string, double> { { "a", 1.5 } } };
            // The first kid points back at root, making a cycle. Children holds it twice, then a
            // second kid of the same name.
            root.Children.Add(new Node { Name = "kid", Parent = root });
            root.Children.Add(root.Children[0]);
            root.Children.Add(new Node { Name = "kid", Maybe = 2 });

            var stm = new MemoryStream();
            new Swizzle().Write(stm, root);
            stm.Position = 0;
            var back = (Node)new Swizzle().Read(stm);

            Assert.Equal("root", back.Name);
            // Grid[1,2] = 6 and Grid[0,1] = 2 check that rows and columns keep their order.
            Assert.Equal(6, back.Grid[1, 2]);
            Assert.Equal(2, back.Grid[0, 1]);
            Assert.Equal(1.5, back.Weights["a"]);
            Assert.Equal(7, back.Maybe);
            Assert.Equal(new int?[] { 1, null }, back.Marks);
            Assert.Null(back.Never);
            Assert.Null(back.Scratch);
            Assert.True(back.Loaded);
            // The cycle, the shared child and the distinct same-named child each come back as they
            // were in the original.
            Assert.Same(back, back.Children[0].Parent);
            Assert.Same(back.Children[0], back.Children[1]);
            Assert.Equal(2, back.Children[2].Maybe);
            Assert.NotSame(root, Util.Clone(root));

            // Eight arbitrary bytes are not a Swizzle stream and must throw IOException.
            stm = new MemoryStream(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            Assert.Throws<IOException>(() => new Swizzle().Read(stm));
        }

        [PStatic]
        public static class Settings
        {
            [PStatic] public static int Count = 1;
            [PStatic(Category = "Other")] public static string Mode = "a";
        }

        [Fact]
        public void PStaticsOfACategoryAreSavedAndLoaded()
        {
            var stm = new MemoryStream();
            PStaticAttribute.Save(typeof(Settings).Assembly, stm);
            Settings.Count = 5;
            Settings.Mode = "b";
            stm.Position = 0;
            // Loading with category "" restores only the default-category fields: Count returns to
            // the saved 1, while Mode, in Other, keeps "b".
            PStaticAttribute.Load(typeof(Settings).Assembly, stm, "", PStaticAttribute.Format.BINARY);
            Assert.Equal(1, Settings.Count);
            Assert.Equal("b", Settings.Mode);
        }

        public struct Rgb { public byte R, G, B; }

        [Shiftable("Tests.Doc", 2)]
        public class Doc : IShiftable
        {
            public string Title;
            public double Width;
            public List<Part> Parts = new List<Part>();
            public Dictionary<string, object> Props;
            public byte[] Blob;
            public int Added;
            public int SeenVersion;

            /// <summary>
            /// Fields are shifted in one fixed order for both reading and writing, and S.Version is
            /// the Doc version held in the stream.
            /// </summary>
            public void Shift(Shifter S)
            {
                SeenVersion = S.Version;
                S.Shift(ref Title).Shift(ref Width);
                S.Shift(Parts);
                object raw = Props;
                S.ShiftRaw(ref raw);
                Props = (Dictionary<string, object>)raw;
                S.Shift(ref Blob);
                // Added is read only from version 2 data but always written, so version 1 data
                // loads without it.
                if (S.Version >= 2 || !S.Reading)
                    S.Shift(ref Added);
            }
        }

        [Shiftable("Tests.Part", 1)]
        public class Part : IShiftable
        {
            public string Name;
            public Doc Owner;
            public int SeenVersion;
            Part() { }
            public Part(string name, Doc owner) { Name = name; Owner = owner; }

            public void Shift(Shifter S)
            {
                SeenVersion = S.Version;
                S.Shift(ref Name);
                // Owner is left out while cloning, so a clone gets a null Owner.
                if (!S.Cloning)
                    S.Shift(ref Owner);
            }
        }

        /// <summary>
        /// Callback for the Rgb struct, which is not IShiftable: reading builds it from three
        /// bytes, and writing sends the same three bytes in the same R, G, B order.
        /// </summary>
        static object ShiftRgb(Shifter s, object obj)
        {
            if (s.Reading)
                return new Rgb { R = (byte)s.Stm.ReadByte(), G = (byte)s.Stm.ReadByte(), B = (byte)s.Stm.ReadByte() };
            var c = (Rgb)obj;
            s.Stm.WriteByte(c.R);
            s.Stm.WriteByte(c.G);
            s.Stm.WriteByte(c.B);
            return obj;
        }

        [Fact]
        public void ShifterRoundTripsShiftableGraphsThroughAFile()
        {
            Shifter.RegisterCB(typeof(Rgb), ShiftRgb);
            var doc = new Doc { Title = "t", Width = 2.5, Blob = new byte[] { 1, 2 }, Added = 9 };
            doc.Parts.Add(new Part("p", doc));
            // Props holds a boxed int, a string, an enum, a date, the Rgb handled by the callback,
            // a reference to the part already in Parts, and null.
            doc.Props = new Dictionary<string, object> {
                { "n", 3 }, { "s", "x" }, { "day", DayOfWeek.Friday }, { "when", new DateTime(2026, 5, 4) },
                { "color", new Rgb { R = 1, G = 2, B = 3 } }, { "part", doc.Parts[0] }, { "none", null } };

            // The file is written in Use mode under the type name Tests.File, version 1, and read
            // back in Load mode.
            using (var S = new Shifter(mFile, ShiftMode.Use, "Tests.File", 1))
                S.Shift(ref doc);

            Doc back = null;
            using (var S = new Shifter(mFile, ShiftMode.Load, "Tests.File", 1))
                S.Shift(ref back);

            Assert.Equal("t", back.Title);
            Assert.Equal(2.5, back.Width);
            Assert.Equal(new byte[] { 1, 2 }, back.Blob);
            Assert.Equal(9, back.Added);
            // Each class sees the version it was written with: 2 for Doc and 1 for Part.
            Assert.Equal(2, back.SeenVersion);
            Assert.Equal(1, back.Parts[0].SeenVersion);
            Assert.Same(back, back.Parts[0].Owner);
            // The part reached through ShiftRaw comes back as the same object as Parts[0], not a
            // copy.
            Assert.Same(back.Parts[0], back.Props["part"]);
            Assert.Equal(3, back.Props["n"]);
            Assert.Equal(DayOfWeek.Friday, back.Props["day"]);
            Assert.Equal(new DateTime(2026, 5, 4), back.Props["when"]);
            Assert.Equal(new Rgb { R = 1, G = 2, B = 3 }, back.Props["color"]);
            Assert.Null(back.Props["none"]);

            // Opening the file with another type name, or with version 0 against the stored 1,
            // throws ShifterException.
            Assert.Throws<ShifterException>(() => new Shifter(mFile, ShiftMode.In, "Other.File", 1));
            Assert.Throws<ShifterException>(() => new Shifter(mFile, ShiftMode.In, "Tests.File", 0));
        }

        [Fact]
        public void ShifterClonesWithoutTheSkippedReferences()
        {
            var doc = new Doc();
            var part = new Part("p", doc);
            var copy = (Part)Shifter.Clone(part);
            Assert.NotSame(part, copy);
            Assert.Equal("p", copy.Name);
            Assert.Null(copy.Owner);
        }

        public class Shape
        {
            public double X;
            public string Label;
            public int[] Pts = new int[3];
            public long? Tally = 4;
            public int?[] Marks = new int?[2];
            /// <summary>
            /// Owner and its parent are distinct nodes that compare equal by name, so undo must
            /// restore the very same object.
            /// </summary>
            public Node Owner = new Node { Name = "n", Parent = new Node { Name = "n" } };
        }

        [Fact]
        public void UndoStackUndoesAndRedoesWatchedChanges()
        {
            var stack = new UndoStack();
            var shape = new Shape { X = 1, Label = "a" };
            var phases = new List<UndoRedoPhase>();
            var owner = shape.Owner;
            var parent = owner.Parent;

            // Watch records shape's state. The changes below touch a number, a string, an array
            // element, a nullable array element and a reference. Commit stores them as one step
            // named move and calls phases.Add at each phase.
            stack.Watch(shape);
            shape.X = 5;
            shape.Label = "b";
            shape.Pts[1] = 7;
            shape.Marks[0] = 3;
            shape.Owner = parent;
            stack.Commit("move", phases.Add);
            // A watch with no changes commits nothing, so the queue keeps one entry.
            stack.Watch(shape).Commit("nothing");

            Assert.Equal(1, stack.UndoQueueLength);
            Assert.Equal("move", stack.GetUndoDescription(0));
            Assert.True(stack.IsInModifiedState);

            stack.Undo();
            Assert.Equal(1, shape.X);
            Assert.Equal("a", shape.Label);
            Assert.Equal(0, shape.Pts[1]);
            Assert.Null(shape.Marks[0]);
            // Owner gets back the original object, and that object's own Parent is left as it was.
            Assert.Same(owner, shape.Owner);
            Assert.Same(parent, owner.Parent);
            Assert.Equal(1, stack.RedoQueueLength);
            Assert.False(stack.IsInModifiedState);

            stack.Redo();
            Assert.Equal(5, shape.X);
            Assert.Equal("b", shape.Label);
            Assert.Equal(7, shape.Pts[1]);
            Assert.Equal(3, shape.Marks[0]);
            Assert.Same(parent, shape.Owner);
            // The callback sees PreUndo and PostUndo around the undo, and PreRedo and PostRedo
            // around the redo.
            Assert.Equal("PreUndo,PostUndo,PreRedo,PostRedo", string.Join(",", phases));

            stack.MarkAsSaved();
            Assert.False(stack.IsInModifiedState);
            stack.Watch(shape);
            shape.X = 6;
            // RevertWatch restores what changed since the last Watch without committing, so X goes
            // back to 5.
            stack.RevertWatch(null);
            Assert.Equal(5, shape.X);
        }
    }
}
