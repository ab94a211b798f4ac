/*
 * Writes a DXF text file with $ACADVER AC1009 to a StreamWriter the caller owns, putting each
 * group code and each value on its own line. Calls must follow the section order. The constructor
 * writes HEADER. DefineLineType and DefineLayer collect table entries in memory.
 * PrepareForEntityOutput writes TABLES and an empty BLOCKS section and opens ENTITIES. Line,
 * Polyline or the Begin/Vertex/End calls then add entities on the working layer, and Dispose
 * closes ENTITIES and ends the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace Atom
{
	public sealed class NDxfWriter : IDisposable
	{
		private StreamWriter Stm;

		/// <summary>
		/// Layer name written into group 8 of every entity; it stays "0" until SetWorkingLayer
		/// changes it.
		/// </summary>
		private string CurrentLayerName = "0";

		/// <summary>
		/// Table records are kept in pipe-separated form, keyed by name, until
		/// PrepareForEntityOutput writes them; adding the same name twice throws from
		/// Dictionary.Add.
		/// </summary>
		private Dictionary<string, string> LineTypes = new Dictionary<string, string>();
		private Dictionary<string, string> Layers = new Dictionary<string, string>();

		public NDxfWriter(StreamWriter stm, Rectang drawingBound)
		{
			Stm = stm;
			// Each '|' becomes a line break, so codes and values fall on alternate lines.
			// Right/Top become the maximum corner and Left/Bottom the minimum, formatted with the
			// invariant culture so decimals use a dot.
			Stm.WriteLine(string.Format(CultureInfo.InvariantCulture, ("0|SECTION|2|HEADER"+
				"|9|$ACADVER|1|AC1009"
				+ "|9|$EXTMAX|10|{0}|20|{1}"
				+ "|9|$EXTMIN|10|{2}|20|{3}")
				.Replace("|", "\r\n"), drawingBound.Right, drawingBound.Top, drawingBound.Left, drawingBound.Bottom));
			Stm.WriteLine(string.Format(CultureInfo.InvariantCulture, ("9|$LIMMAX|10|{0}|20|{1}"
				+ "|9|$LIMMIN|10|{2}|20|{3}"
				+ "|0|ENDSEC")
				.Replace("|", "\r\n"), drawingBound.Right, drawingBound.Top, drawingBound.Left, drawingBound.Bottom));
		}

		/// <summary>
		/// Writes the end of the ENTITIES section and EOF but leaves the stream open; the caller
		/// still flushes and closes it.
		/// </summary>
		public void Dispose()
		{
			Stm.WriteLine("0\r\nENDSEC");
			Stm.WriteLine("0\r\nEOF");
		}


		public enum LineType
		{
			CONTINUOUS=0,
			DASH = 1,
			DOT = 2,
			DASHDOT = 3,
			DASHDOTDOT = 4,
		}

		/// <summary>
		/// The pattern is split on '|' into dash lengths: ("DASH", "1|-1", 2) gives 73|2 and 40|2,
		/// then 49|1 and 49|-1. An empty pattern gives 73|0 and no 49 groups.
		/// </summary>
		public void DefineLineType(string LineTypeName, string LinePattern, double PatternLength)
		{
			var patts = LinePattern.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			var defineLineType = string.Format(CultureInfo.InvariantCulture, "0|LTYPE|2|{0}|70|64|3|{0}|72|65|73|{1}|40|{2}", LineTypeName, patts.Count(), PatternLength);
			foreach(var p in patts)
				defineLineType += string.Format("|49|{0}", p);

			LineTypes.Add(LineTypeName, defineLineType);
		}

		public void DefineLayer(string LayerName, LineType eLineType, int color)
		{
			// Only the low eight bits of color are kept, so 18 stays 18 and 300 becomes 44. The
			// line type is written by its enum name, which matches the names
			// DefineDefaultLineTypes registers.
			var defineLayer = string.Format("0|LAYER|70|0|2|{0}|62|{2}|6|{1}", LayerName, eLineType.ToString(), color & 0XFF);
			Layers.Add(LayerName, defineLayer);
		}

		public void SetWorkingLayer(string LayerName)
		{
			CurrentLayerName = LayerName;
		}

		/// <summary>
		/// Line types and layers defined after this call are never written, because the tables are
		/// written only here.
		/// </summary>
		public void PrepareForEntityOutput()
		{
			// The default line types are added only when none were defined, and the fallback layer
			// "0" only when no layer was defined.
			if (LineTypes.Count == 0)
				DefineDefaultLineTypes();
			if (Layers.Count == 0)
			{
				DefineLayer("0", LineType.CONTINUOUS, 18);
			}
			Stm.WriteLine(("0|SECTION|2|TABLES").Replace("|", "\r\n"));
			Stm.WriteLine(("0|TABLE|2|LTYPE|70|5").Replace("|", "\r\n"));
			{
				foreach (var lt in LineTypes)
					Stm.WriteLine(lt.Value.Replace("|", "\r\n"));
			}
			{
				Stm.WriteLine("0\r\nENDTAB");
				Stm.WriteLine(("0|TABLE|2|LAYER|70|2").Replace("|", "\r\n"));
				foreach (var ly in Layers)
					Stm.WriteLine(ly.Value.Replace("|", "\r\n"));
			}
			Stm.WriteLine(("0|ENDTAB").Replace("|", "\r\n"));
			Stm.WriteLine(("0|ENDSEC").Replace("|", "\r\n"));
			Stm.WriteLine(("0|SECTION|2|BLOCKS|0|ENDSEC").Replace("|", "\r\n"));
			Stm.WriteLine("0\r\nSECTION\r\n2\r\nENTITIES");
		}

		public void Line(Point pt, Point pt2)
		{
			Stm.WriteLine(string.Format(CultureInfo.InvariantCulture, ("0|LINE|8|{4}|10|{0}|20|{1}|11|{2}|21|{3}").Replace("|", "\r\n"),
				pt.X, pt.Y, pt2.X, pt2.Y, CurrentLayerName
			));
		}

		/// <summary>
		/// The points are enumerated twice, and an empty sequence makes First() throw. A closed
		/// polyline sets flag 70 to 1 and also repeats the first vertex at the end.
		/// </summary>
		public void Polyline(IEnumerable<Point> points, bool iClosed)
		{
			var first = points.First();
			BeginPolyline(iClosed);
			foreach (var pt in points)
				Vertex(pt);
			if(iClosed)
				Vertex(first);
			EndPolyline();
		}

		public void BeginPolyline(bool iClosed)
		{
			// Opens a POLYLINE entity whose VERTEX records follow until EndPolyline writes SEQEND;
			// group 70 is 1 for closed and 0 for open.
			Stm.WriteLine(("0|POLYLINE|8|{1}|66|1|10|0.0|20|0.0|30|0.0|70|{0}").Replace("|", "\r\n"), iClosed ? 1 : 0, CurrentLayerName);
		}

		public void EndPolyline()
		{
			Stm.WriteLine(("0|SEQEND|8|{0}").Replace("|", "\r\n"), CurrentLayerName);
		}

		public void Vertex(Point pt)
		{
			Stm.WriteLine(string.Format(CultureInfo.InvariantCulture, ("0|VERTEX|8|{2}|10|{0}|20|{1}").Replace("|", "\r\n"), pt.X, pt.Y, CurrentLayerName));
		}

		/// <summary>
		/// Group 42 holds the bulge of the segment that starts at this vertex.
		/// </summary>
		public void Vertex(Point pt, double bulge)
		{
			Stm.WriteLine(string.Format(CultureInfo.InvariantCulture, ("0|VERTEX|8|{2}|10|{0}|20|{1}|42|{3}").Replace("|", "\r\n"),
				pt.X, pt.Y, CurrentLayerName, bulge));
		}

		private void DefineDefaultLineTypes()
		{
			DefineLineType("CONTINUOUS", "", 0);
			DefineLineType("DASH", "1|-1"          , 2);
			DefineLineType("DOT", "0|-0.5"         , 0.5);
			DefineLineType("DASHDOT", "1|-0.5|0|-0.5"     , 2);
			DefineLineType("DASHDOTDOT", "1.0|-0.35|0.0|-0.3|0.0|-0.35"     , 2);
		}
	}
}
