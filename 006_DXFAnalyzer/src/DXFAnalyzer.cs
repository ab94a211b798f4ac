/*
 * Reads a drawing exchange text as pairs of lines (a group code, then a value) and scans for LINE,
 * POLYLINE, LWPOLYLINE, CIRCLE and ARC entities outside block definitions. Analyse drives the scan
 * and passes the shared reader to one Process method per entity type. Each Process method reads
 * just far enough to get its entity's data, then hands control back. Every Process method widens
 * the shared bounding box and adds to the running outline length. Circles become Hole entries, and
 * closed polylines are tried as nut, then rectangle, then shape, with equal sizes merged into one
 * counted entry. Analyse finally writes the bounds, the length and every counted entry as indented
 * XML.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DXFAnalyzer
{
	public partial class DXFAnalyzer
	{
		/// <summary>
		/// Absolute snap distance that Round uses to pull a measured width or height onto the
		/// nearest whole number.
		/// </summary>
		private const double Tolerance = 0.000001;
		/// <summary>
		/// ToleranceNut and ToleranceRectangle are relative: each is multiplied by a measured
		/// length before use, so the allowed difference grows with the size of the outline.
		/// </summary>
		private const double ToleranceNut = 0.000001;
		private const double ToleranceRectangle = 0.000001;

		/// <summary>
		/// Bounds start at opposite extremes so the first Math.Min or Math.Max always replaces
		/// them; MinMaxInitialized records whether any entity has touched them.
		/// </summary>
		private double XMin;
		private double YMin;
		private double XMax;
		private double YMax;
		private bool MinMaxInitialized;
		/// <summary>
		/// Running total of every segment length, circle circumference and arc length seen during
		/// one Analyse call.
		/// </summary>
		private double LinearLength;
		/// <summary>
		/// Holds Hole, Nut, Rectangle and Shape objects in the order first seen; each distinct size
		/// appears once and carries its own Quantity.
		/// </summary>
		private ArrayList MetaObjects;
		/// <summary>
		/// True between BLOCK and ENDBLK, so geometry inside block definitions adds nothing to
		/// bounds, length or counts.
		/// </summary>
		private bool IsBloc;

		/// <summary>
		/// Resets all state, scans the text, then builds the report, so one instance can be reused
		/// for several drawings in turn.
		/// </summary>
		public string Analyse(string StrDXF)
		{
			XMin				= double.MaxValue;
			YMin				= double.MaxValue;
			XMax				= double.MinValue;
			YMax				= double.MinValue;
			MinMaxInitialized	= false;
			IsBloc				= false;
			LinearLength		= 0;
			MetaObjects			= new ArrayList();

			string Code, Value;
			StringReader Reader = new StringReader(StrDXF);

			do
			{
				// Each pass consumes exactly one code/value pair; a Process method reads further
				// pairs from the same reader, so the loop resumes after that entity's last
				// consumed pair.
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "0":
						switch(Value)
						{
							case "LINE":
								// In a do-while, continue jumps to the loop condition; the skipped
								// entity's remaining pairs are then read here and ignored, because
								// only group code 0 triggers any work.
								if (IsBloc)
									continue;
								ProcessLine(Reader);
								break;
							case "POLYLINE":
								if (IsBloc)
									continue;
								ProcessPolyline(Reader);
								break;
							case "LWPOLYLINE":
								if (IsBloc)
									continue;
								ProcessLwPolyline(Reader);
								break;
							case "CIRCLE":
								if (IsBloc)
									continue;
								ProcessCircle(Reader);
								break;
							case "ARC":
								if (IsBloc)
									continue;
								ProcessArc(Reader);
								break;
							case "BLOCK":
								// No entity handling happens on BLOCK or ENDBLK themselves; they
								// only switch the skip flag.
								IsBloc = true;
								break;
							case "ENDBLK":
								IsBloc = false;
								break;
							default:
								break;
						}
						break;
					default:
						break;
				}
			}
			while (Code != null && (Value != null && Value != "EOF"));

			XmlDocument		XmlFile	= new XmlDocument();
			XmlElement		XmlRoot	= XmlFile.CreateElement("Document");
			XmlFile.AppendChild(XmlRoot);

			XmlAttribute	WidthAttr	= XmlFile.CreateAttribute("Width");
			// Round snaps near-integers, so bounds 0 and 99.9999996 report 100; with no geometry
			// at all both Width and Height read "Unknown".
			WidthAttr.Value	= (MinMaxInitialized) ? Convert.ToString(Round(XMax - XMin)) : "Unknown";
			XmlRoot.Attributes.Append(WidthAttr);

			XmlAttribute	HeightAttr	= XmlFile.CreateAttribute("Height");
			HeightAttr.Value	= (MinMaxInitialized) ? Convert.ToString(Round(YMax - YMin)) : "Unknown";
			XmlRoot.Attributes.Append(HeightAttr);

			XmlAttribute	LinearAttr	= XmlFile.CreateAttribute("LinearLength");
			// Written without rounding, unlike Width and Height.
			LinearAttr.Value	= Convert.ToString(LinearLength);
			XmlRoot.Attributes.Append(LinearAttr);

			foreach (object MetaObj in MetaObjects)
			{
				// Dispatches on the runtime type name; any other type in the list is left out of
				// the report.
				switch(MetaObj.GetType().ToString())
				{
					case "DXFAnalyzer.Hole":
						Hole H = (Hole) MetaObj;
						XmlRoot.AppendChild(H.Report(XmlFile));
						break;
					case "DXFAnalyzer.Nut":
						Nut N = (Nut) MetaObj;
						XmlRoot.AppendChild(N.Report(XmlFile));
						break;
					case "DXFAnalyzer.Rectangle":
						Rectangle R = (Rectangle) MetaObj;
						XmlRoot.AppendChild(R.Report(XmlFile));
						break;
					case "DXFAnalyzer.Shape":
						Shape S = (Shape) MetaObj;
						XmlRoot.AppendChild(S.Report(XmlFile));
						break;
				}
			}
			
			// The built document is re-parsed and indented; the caller receives an empty string if
			// that step fails.
			return XMLPrettyPrint(XmlFile.InnerXml);
		}

		/// <summary>
		/// Reads until group 21 (the end point's Y) arrives; start 10/20 and end 11 are expected
		/// before it, and any pair after 21 is left for Analyse. Example: (0,0) to (3,4) adds 5 to
		/// LinearLength.
		/// </summary>
		private void ProcessLine(StringReader Reader)
		{
			string Code, Value;
			double PtX = 0, PtY = 0, PtXEnd = 0, PtYEnd = 0;

			do
			{
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "10":
						PtX = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						XMin = Math.Min(XMin, PtX);
						XMax = Math.Max(XMax, PtX);
						MinMaxInitialized = true;
						break;
					case "11":
						PtXEnd = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						XMin = Math.Min(XMin, PtXEnd);
						XMax = Math.Max(XMax, PtXEnd);
						MinMaxInitialized = true;
						break;
					case "20":
						PtY = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						YMin = Math.Min(YMin, PtY);
						YMax = Math.Max(YMax, PtY);
						MinMaxInitialized = true;
						break;
					case "21":
						PtYEnd = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						YMin = Math.Min(YMin, PtYEnd);
						YMax = Math.Max(YMax, PtYEnd);
						MinMaxInitialized = true;
						break;
					default:
						break;
				}
			}
			while (Code != "21");

			// A coordinate that never appeared keeps its initial 0 in this length.
			LinearLength += Math.Sqrt( (PtX-PtXEnd)*(PtX-PtXEnd) + (PtY-PtYEnd)*(PtY-PtYEnd) );
		}

		/// <summary>
		/// Reads the header and its VERTEX records up to SEQEND, builds the vertex list, adds the
		/// perimeter, then classifies the outline.
		/// </summary>
		private void ProcessPolyline(StringReader Reader)
		{
			string Code, Value;
			int PtNumber		= 0;
			bool Closed			= false;
			double PtX			= 0;
			double PtY			= 0;
			DblPoint[] Vertices;
			ArrayList TheList	= new ArrayList();
			string Id			= string.Empty;

			do
			{
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "0":
						// Counting VERTEX markers separates header values (count 0) from vertex
						// values.
						if (Value == "VERTEX")
							PtNumber++;
						break;
					case "5":
						// Only the header's handle is kept as Id; vertex handles are ignored.
						if (PtNumber == 0)
							Id = Value;
						break;
					case "70":
						// Closed comes from the low bit of the header's group 70; vertex flags are ignored.
						if (PtNumber == 0)
							Closed = ((Convert.ToInt32(Value) & 0x1) == 0x1);
						break;
					case "10":
						PtX = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "20":
						PtY = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						// The header's own 10/20 pair (its elevation point, often 0,0) neither
						// widens the bounds nor joins the vertex list.
						if (PtNumber > 0)
						{
							XMin = Math.Min(XMin, PtX);
							XMax = Math.Max(XMax, PtX);
							YMin = Math.Min(YMin, PtY);
							YMax = Math.Max(YMax, PtY);
							MinMaxInitialized = true;
							TheList.Add(new DblPoint(PtX, PtY));
						}
						break;
					default:
						break;
				}
			}
			while (Value != "SEQEND");

			// A closed outline that repeats its first point is trimmed. For example, a square
			// listed with 5 points, the last equal to the first, becomes 4, so the closing side is
			// not counted twice and the vertex-count tests still match.
			if (Closed && (DblPoint)TheList[TheList.Count-1] == (DblPoint)TheList[0])
				TheList.RemoveAt(TheList.Count-1);

			Vertices = (DblPoint[]) TheList.ToArray(typeof(DblPoint));

			// Sums consecutive sides. For example, (0,0),(4,0),(4,3) gives 4 + 3 = 7; a closed
			// outline then adds 5 for the side back to the start.
			for (int i = 1; i < Vertices.Length; i++)
			{
				LinearLength += Math.Sqrt( (Vertices[i-1].X-Vertices[i].X)*(Vertices[i-1].X-Vertices[i].X) +
					(Vertices[i-1].Y-Vertices[i].Y)*(Vertices[i-1].Y-Vertices[i].Y) );
			}

			if (Closed)
			{
				LinearLength += Math.Sqrt( (Vertices[Vertices.Length-1].X-Vertices[0].X)*(Vertices[Vertices.Length-1].X-Vertices[0].X) +
					(Vertices[Vertices.Length-1].Y-Vertices[0].Y)*(Vertices[Vertices.Length-1].Y-Vertices[0].Y) );
			}

			// Tries each test in turn and stops at the first that records the outline, so a
			// matching hexagon is never also passed to TestForShape.
			bool Found = TestForNut(Id, Vertices, Closed);

			if (Found)
				return;

			Found = TestForRectangle(Id, Vertices, Closed);

			if (Found)
				return;

			TestForShape(Id, Vertices, Closed);
		}

		/// <summary>
		/// Same as ProcessPolyline, but vertices follow the header directly as 10/20 pairs. Reading
		/// stops once PtCount reaches the count from group 90; PtNumber starts at 1, so at least
		/// one vertex is always read. Pairs left after the last vertex fall back to Analyse and are
		/// ignored.
		/// </summary>
		private void ProcessLwPolyline(StringReader Reader)
		{
			string Code, Value;
			int PtNumber		= 1;
			int PtCount			= 0;
			bool Closed			= false;
			double PtX			= 0;
			double PtY			= 0;
			DblPoint[] Vertices;
			ArrayList TheList	= new ArrayList();
			string Id			= string.Empty;

			do
			{
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "5":
						Id = Value;
						break;
					case "90":
						PtNumber  = Convert.ToInt32(Value);
						break;
					case "70":
						Closed = ((Convert.ToInt32(Value) & 0x1) == 0x1);
						break;
					case "10":
						PtX = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						XMin = Math.Min(XMin, PtX);
						XMax = Math.Max(XMax, PtX);
						MinMaxInitialized = true;
						break;
					case "20":
						PtY = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						YMin = Math.Min(YMin, PtY);
						YMax = Math.Max(YMax, PtY);
						MinMaxInitialized = true;
						// Each Y completes a vertex with the most recent X.
						TheList.Add(new DblPoint(PtX, PtY));
						PtCount++;
						break;
					default:
						break;
				}
			}
			while (PtCount < PtNumber);

			if (Closed && (DblPoint)TheList[TheList.Count-1] == (DblPoint)TheList[0])
				TheList.RemoveAt(TheList.Count-1);

			Vertices = (DblPoint[]) TheList.ToArray(typeof(DblPoint));

			for (int i = 1; i < Vertices.Length; i++)
			{
				LinearLength += Math.Sqrt( (Vertices[i-1].X-Vertices[i].X)*(Vertices[i-1].X-Vertices[i].X) +
					(Vertices[i-1].Y-Vertices[i].Y)*(Vertices[i-1].Y-Vertices[i].Y) );
			}

			if (Closed)
			{
				LinearLength += Math.Sqrt( (Vertices[Vertices.Length-1].X-Vertices[0].X)*(Vertices[Vertices.Length-1].X-Vertices[0].X) +
					(Vertices[Vertices.Length-1].Y-Vertices[0].Y)*(Vertices[Vertices.Length-1].Y-Vertices[0].Y) );
			}

			bool Found = TestForNut(Id, Vertices, Closed);

			if (Found)
				return;

			Found = TestForRectangle(Id, Vertices, Closed);

			if (Found)
				return;

			TestForShape(Id, Vertices, Closed);
		}

		/// <summary>
		/// Reads until group 40 (radius) arrives, widens the bounds by the full circle, adds its
		/// circumference and counts it as a hole.
		/// </summary>
		private void ProcessCircle(StringReader Reader)
		{
			string Code, Value;
			double Xc = 0, Yc = 0, Radius = 0;

			do
			{
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "10":
						Xc = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "20":
						Yc = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "40":
						Radius = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					default:
						break;
				}
			}
			while (Code != "40");

			XMin = Math.Min(XMin, Xc - Radius);
			XMax = Math.Max(XMax, Xc + Radius);
			YMin = Math.Min(YMin, Yc - Radius);
			YMax = Math.Max(YMax, Yc + Radius);
			MinMaxInitialized = true;

			// Radius 5 adds 10π, about 31.42.
			LinearLength += 2 * Math.PI * Radius;

			bool Found = false;
			// Radii within 0.1 (MetaObject.Tolerance) share one entry; a circle of radius 5.04
			// raises the count of an existing 5 entry. Every matching entry is incremented. If
			// none match, a new Hole starts at Quantity 1.
			foreach (object MetaObj in MetaObjects)
			{
				switch(MetaObj.GetType().ToString())
				{
					case "DXFAnalyzer.Hole":
						Hole H = (Hole) MetaObj;
						// The radius is stored as text and parsed back in Compare, both under the
						// current culture.
						if (H.Compare(Radius.ToString()))
						{
							H.IncreaseQuantity();
							Found = true;
						}
						break;
				}
			}
			
			if (!Found)
				MetaObjects.Add(new Hole(Radius.ToString()));
		}

		/// <summary>
		/// Reads until group 51 (end angle) arrives, then widens the bounds by the arc's end points
		/// and by any axis extremes the arc sweeps through, and adds its length. Sweep runs
		/// counterclockwise from start to end.
		/// </summary>
		private void ProcessArc(StringReader Reader)
		{
			string Code, Value;
			double Xc = 0, Yc = 0, Radius = 0, PtXi = 0, PtYi = 0, PtXe = 0, PtYe = 0, StartAngle = 0, EndAngle = 0;

			do
			{
				Code	= Reader.ReadLine().Trim();
				Value	= Reader.ReadLine().Trim();
				switch (Code)
				{
					case "10":
						Xc = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "20":
						Yc = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "40":
						Radius = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "50":
						StartAngle = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					case "51":
						EndAngle = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
						break;
					default:
						break;
				}
			}
			while (Code != "51");

			// After normalising, StartAngle > EndAngle means the sweep wraps through 0°, which the
			// preceding check uses for the rightmost point.
			StartAngle  = NormalizeAngle(StartAngle);
			EndAngle    = NormalizeAngle(EndAngle);
			bool Found;

			// Xmax
			if (StartAngle > EndAngle)
				XMax = Math.Max(XMax, Xc + Radius);

			// Ymax
			if (StartAngle < 90.0)
			{
				// Top point (90°) when starting before it: reached if the end lies past 90 or the
				// sweep wraps. 30→100 yes, 30→60 no, 30→10 yes.
				if (EndAngle > 90.0 || StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			else
			{
				// Starting at or past 90, the sweep must wrap and then end past 90: 200→120 yes,
				// 200→60 no.
				if (EndAngle > 90.0 && StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			if (Found)
				YMax = Math.Max(YMax, Yc + Radius);

			// Xmin
			if (StartAngle < 180)
			{
				// Same rule for the leftmost point at 180°.
				if (EndAngle > 180.0 || StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			else
			{
				if (EndAngle > 180.0 && StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			if (Found)
				XMin = Math.Min(XMin, Xc - Radius);

			// Ymin
			if (StartAngle < 270.0)
			{
				// Same rule for the bottom point at 270°.
				if (EndAngle > 270.0 || StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			else
			{
				if (EndAngle > 270.0 && StartAngle > EndAngle)
					Found = true;
				else
					Found = false;
			}
			if (Found)
				YMin = Math.Min(YMin, Yc - Radius);

			// End points are always included, which also covers arcs that start or end exactly on
			// 90, 180 or 270, where the strict comparisons above are false.
			PtXi = Xc + Radius * Math.Cos(ToRadians(StartAngle));
			PtYi = Yc + Radius * Math.Sin(ToRadians(StartAngle));

			PtXe = Xc + Radius * Math.Cos(ToRadians(EndAngle));
			PtYe = Yc + Radius * Math.Sin(ToRadians(EndAngle));

			XMin = Math.Min(XMin, PtXi);
			YMin = Math.Min(YMin, PtYi);
			XMax = Math.Max(XMax, PtXi);
			YMax = Math.Max(YMax, PtYi);

			XMin = Math.Min(XMin, PtXe);
			YMin = Math.Min(YMin, PtYe);
			XMax = Math.Max(XMax, PtXe);
			YMax = Math.Max(YMax, PtYe);

			MinMaxInitialized = true;

			// Sweep in degrees times circumference over 360. For example, start 300 and end 60
			// wrap to a 120° sweep; with radius 3 that adds 2π. Equal angles take the second
			// branch and add a full circle.
			if (StartAngle < EndAngle)
				LinearLength += 2 * Math.PI * Radius * (EndAngle - StartAngle)/360;
			else
				LinearLength += 2 * Math.PI * Radius * (360 - StartAngle + EndAngle)/360;
		}

		/// <summary>
		/// Positive input maps into [0,360): 450 → 90, 360 → 0. Zero or negative input maps into
		/// (0,360]: -90 → 270, -400 → 320, 0 → 360.
		/// </summary>
		public static double NormalizeAngle(double Angle)
		{
			if (Angle > 0)
				return Angle - Math.Floor(Angle / 360.0) * 360.0; 
			else
				return Angle - Math.Floor(Angle / -360.0) * -360.0 + 360;                                
		}

		public static double ToRadians(double Angle)
		{
			return Angle * Math.PI / 180.0;
		}

		/// <summary>
		/// Parses the XML text and writes it back indented through an XmlTextWriter over a
		/// MemoryStream in UTF-16, then reads the stream back as a string.
		/// </summary>
		public static string XMLPrettyPrint(string XML)
		{
			string PrettyXMLStr = "";
			MemoryStream Mem = new MemoryStream();
			XmlTextWriter XW = new XmlTextWriter(Mem, System.Text.Encoding.Unicode);
			XmlDocument XD = new XmlDocument();

			try
			{
				// Malformed input is caught below and leaves the result as an empty string.
				XD.LoadXml(XML);
				XW.Formatting = Formatting.Indented;
				XD.WriteContentTo(XW);
				XW.Flush();
				Mem.Flush();
				// The stream must be rewound after writing, or ReadToEnd would start at the end
				// and return nothing.
				Mem.Position = 0;
				StreamReader SR = new StreamReader(Mem);
				string PrettyXML =  SR.ReadToEnd();
				PrettyXMLStr = PrettyXML;
			}
			catch (XmlException)
			{
			}

			Mem.Close();
			XW.Close();
			return PrettyXMLStr;
		}

		private double DoubleDistance(DblPoint Point1, DblPoint Point2) 
		{
			return Math.Sqrt( (Point1.X-Point2.X)*(Point1.X-Point2.X) + (Point1.Y-Point2.Y)*(Point1.Y-Point2.Y) );
		}

		/// <summary>
		/// A closed six-point outline counts as a nut when its three long diagonals are equal
		/// within a relative tolerance. Returns true only when it recorded one.
		/// </summary>
		private bool TestForNut(string Id, DblPoint[] Vertices, bool Closed) 
		{
			bool Found = false;

			// Nut
			if (Closed && Vertices.Length == 6)
			{
				double[] sLength = new double[3];
				// Starting at 3 pairs each vertex with the one three places ahead (0–3, 1–4, 2–5),
				// the opposite corners of a hexagon.
				for (int i = 3; i < Vertices.Length; i++)
				{
					double X1 = Vertices[i-3].X;
					double Y1 = Vertices[i-3].Y;
					double X2 = Vertices[i].X;
					double Y2 = Vertices[i].Y;
					sLength[i-3] = Math.Sqrt( (X1-X2)*(X1-X2) + (Y1-Y2)*(Y1-Y2) );
				}

				// Nut
				if ((Math.Abs(sLength[0] - sLength[1]) < sLength[0] * ToleranceNut) && 
					(Math.Abs(sLength[1] - sLength[2]) < sLength[1] * ToleranceNut) && 
					(Math.Abs(sLength[2] - sLength[0]) < sLength[2] * ToleranceNut))
				{
					// Diagonals of 20, 20 and 20.0000001 pass, since each difference is under 20 ×
					// 0.000001 = 0.00002.
					Found = true;

					// The stored size is the first diagonal's length; nuts whose values differ by
					// under 0.1 share one entry.
					double Radius = sLength[0];
					bool Exists = false;
					foreach (object MetaObj in MetaObjects)
					{
						switch(MetaObj.GetType().ToString())
						{
							case "DXFAnalyzer.Nut":
								Nut N = (Nut) MetaObj;
								if (N.Compare(Radius.ToString()))
								{
									N.IncreaseQuantity();
									Exists = true;
								}
								break;
						}
					}
			
					if (!Exists)
						MetaObjects.Add(new Nut(Radius.ToString()));
				}
			}
			return Found;
		}

		/// <summary>
		/// A closed four-point outline counts as a rectangle when opposite sides and both diagonals
		/// are equal; a parallelogram with equal diagonals is a rectangle. Returns true only when
		/// it recorded one.
		/// </summary>
		private bool TestForRectangle(string Id, DblPoint[] Vertices, bool Closed) 
		{
			bool Found = false;

			// Rectangle
			if (Closed && Vertices.Length == 4)
			{
				// Tolerance scales with the first side; a first side of 50 allows differences
				// under 0.00005.
				double Tol = DoubleDistance(Vertices[0], Vertices[1]) * ToleranceRectangle;
				if ((Math.Abs(DoubleDistance(Vertices[0], Vertices[1]) - DoubleDistance(Vertices[2], Vertices[3])) < Tol) && 
					(Math.Abs(DoubleDistance(Vertices[1], Vertices[2]) - DoubleDistance(Vertices[3], Vertices[0])) < Tol) && 
					(Math.Abs(DoubleDistance(Vertices[0], Vertices[2]) - DoubleDistance(Vertices[1], Vertices[3])) < Tol))
				{
					Found = true;
					// Width is side v0–v1 and height is side v1–v2, so a 10×20 rectangle listed
					// from its long side stores "20 10" and counts apart from "10 20".
					string Width			= (DoubleDistance(Vertices[0], Vertices[1])).ToString();
					string Height			= (DoubleDistance(Vertices[1], Vertices[2])).ToString();
					string RectangleString	= Width + " " + Height;
					bool Exists				= false;
					foreach (object MetaObj in MetaObjects)
					{
						switch(MetaObj.GetType().ToString())
						{
							case "DXFAnalyzer.Rectangle":
								Rectangle R = (Rectangle) MetaObj;
								if (R.Compare(RectangleString))
								{
									R.IncreaseQuantity();
									Exists = true;
								}
								break;
						}
					}
			
					if (!Exists)
						MetaObjects.Add(new Rectangle(RectangleString));
				}
			}
			return Found;
		}

		/// <summary>
		/// Snaps a value within Tolerance of a whole number onto it, so 9.9999999 becomes 10 and
		/// 3.0000004 becomes 3; other values pass through unchanged.
		/// </summary>
		private double Round(double Number)
		{
			if (Math.Abs(Number - Math.Ceiling(Number)) < Tolerance)
				return Math.Ceiling(Number);
			else if (Math.Abs(Number - Math.Floor(Number)) < Tolerance)
				return Math.Floor(Number);
			return Number;
		}
	}

	/// <summary>
	/// Plain 2D point whose equality allows a small per-axis difference, so repeated closing
	/// vertices are recognised despite rounding in the file.
	/// </summary>
	class DblPoint
	{
		protected const double Tolerance = 0.000001;

		public double X;
		public double Y;

		public DblPoint()
		{
			X = 0;
			Y = 0;
		}

		public DblPoint(double IniX, double IniY)
		{
			X = IniX;
			Y = IniY;
		}

		/// <summary>
		/// Both axes must differ by less than 0.000001.
		/// </summary>
		public static bool operator == (DblPoint Pt1, DblPoint Pt2)
		{
			return ((Math.Abs(Pt1.X - Pt2.X) < Tolerance) && (Math.Abs(Pt1.Y - Pt2.Y) < Tolerance));
		}

		public static bool operator != (DblPoint Pt1, DblPoint Pt2)
		{
			return ((Math.Abs(Pt1.X - Pt2.X) > Tolerance) || (Math.Abs(Pt1.Y - Pt2.Y) > Tolerance));
		}

		public static DblPoint operator + (DblPoint Pt1, DblPoint Pt2)
		{
			return new DblPoint(Pt1.X + Pt2.X, Pt1.Y + Pt2.Y);
		}

		public static DblPoint operator - (DblPoint Pt1, DblPoint Pt2)
		{
			return new DblPoint(Pt1.X - Pt2.X, Pt1.Y - Pt2.Y);
		}

		public static DblPoint operator * (DblPoint Pt1, DblPoint Pt2)
		{
			return new DblPoint(Pt1.X * Pt2.X, Pt1.Y * Pt2.Y);
		}

		public static DblPoint operator / (DblPoint Pt1, DblPoint Pt2)
		{
			// A zero component in the divisor gives 0 for that component instead of infinity.
			return new DblPoint((Pt2.X != 0) ? Pt1.X / Pt2.X : 0, (Pt2.Y != 0) ? Pt1.Y / Pt2.Y : 0);
		}

		public override bool Equals(object Pt)
		{
			return (this == (DblPoint) Pt);
		}

		public override int GetHashCode()
		{
			return (int) (X + Y);
		}
	}

	/// <summary>
	/// Common base for counted items: Properties holds the size text that Compare parses, and
	/// Quantity starts at 1 for the first occurrence.
	/// </summary>
	class MetaObject
	{
		/// <summary>
		/// Absolute matching distance that every subclass's Compare applies to its parsed sizes.
		/// </summary>
		protected const double Tolerance = 0.1;
		public string Name;
		public string Properties;
		public int Quantity;

		public MetaObject(string IniName, string IniProperties)
		{
			Name		= IniName;
			Properties	= IniProperties;
			Quantity	= 1;
		}

		public void IncreaseQuantity()
		{
			Quantity++;
		}
	}

	class Hole : MetaObject
	{
		public Hole(string IniProperties) : base ("Hole", IniProperties)
		{
		}

		/// <summary>
		/// Parses both radius texts and treats them as equal within 0.1.
		/// </summary>
		public bool Compare(string CompareProperties)
		{
			double Radius		= Convert.ToDouble(Properties);
			double RadiusCompare= Convert.ToDouble(CompareProperties);
			return (Math.Abs(RadiusCompare - Radius) < Tolerance);
		}

		/// <summary>
		/// Emits the stored radius text unchanged, plus the count.
		/// </summary>
		public XmlElement Report(XmlDocument XmlDoc)
		{
			XmlElement Element		= XmlDoc.CreateElement("Hole");

			XmlAttribute RadiusAttr = XmlDoc.CreateAttribute("Radius");
			RadiusAttr.Value = Convert.ToString(Properties);
			Element.Attributes.Append(RadiusAttr);

			XmlAttribute QuantityAttr = XmlDoc.CreateAttribute("Quantity");
			QuantityAttr.Value = Convert.ToString(Quantity);
			Element.Attributes.Append(QuantityAttr);

			return Element;
		}
	}

	class Nut : MetaObject
	{
		public Nut(string IniProperties) : base ("Nut", IniProperties)
		{
		}

		public bool Compare(string CompareProperties)
		{
			double Radius		= Convert.ToDouble(Properties);
			double RadiusCompare= Convert.ToDouble(CompareProperties);
			return (Math.Abs(RadiusCompare - Radius) < Tolerance);
		}

		public XmlElement Report(XmlDocument XmlDoc)
		{
			XmlElement Element		= XmlDoc.CreateElement("Nut");

			XmlAttribute RadiusAttr = XmlDoc.CreateAttribute("Radius");
			RadiusAttr.Value = Convert.ToString(Properties);
			Element.Attributes.Append(RadiusAttr);

			XmlAttribute QuantityAttr = XmlDoc.CreateAttribute("Quantity");
			QuantityAttr.Value = Convert.ToString(Quantity);
			Element.Attributes.Append(QuantityAttr);

			return Element;
		}
	}

	class Rectangle : MetaObject
	{
		public Rectangle(string IniProperties) : base ("Rectangle", IniProperties)
		{
		}

		/// <summary>
		/// Properties is "width height"; both values must match within 0.1, in the same order.
		/// </summary>
		public bool Compare(string CompareProperties)
		{
			string[] StrDims		= Properties.Split(' ');
			double Width			= Convert.ToDouble(StrDims[0]);
			double Height			= Convert.ToDouble(StrDims[1]);

			string[] StrDimsCompare	= CompareProperties.Split(' ');
			double WidthCompare		= Convert.ToDouble(StrDimsCompare[0]);
			double HeightCompare	= Convert.ToDouble(StrDimsCompare[1]);
			return (Math.Abs(WidthCompare - Width) < Tolerance && Math.Abs(HeightCompare - Height) < Tolerance);
		}

		public XmlElement Report(XmlDocument XmlDoc)
		{
			XmlElement Element		= XmlDoc.CreateElement("Rectangle");

			string[] StrDims		= Properties.Split(' ');

			XmlAttribute WidthAttr	= XmlDoc.CreateAttribute("Width");
			WidthAttr.Value = Convert.ToString(StrDims[0]);
			Element.Attributes.Append(WidthAttr);

			XmlAttribute HeightAttr	= XmlDoc.CreateAttribute("Height");
			HeightAttr.Value = Convert.ToString(StrDims[1]);
			Element.Attributes.Append(HeightAttr);

			XmlAttribute QuantityAttr = XmlDoc.CreateAttribute("Quantity");
			QuantityAttr.Value = Convert.ToString(Quantity);
			Element.Attributes.Append(QuantityAttr);

			return Element;
		}
	}


	class Shape : MetaObject
	{
		public Shape(string IniProperties) : base ("Shape", IniProperties)
		{
		}

		/// <summary>
		/// Properties is read as "Id Count;x y;x y;…". Entries match only when the counts are equal
		/// and each point equals its counterpart in the same position within 0.000001. The Id is
		/// ignored, and a different count gives false at once.
		/// </summary>
		public bool Compare(string CompareProperties)
		{
			bool Found					= false;
			string[] StrShapes			= Properties.Split(';');
			string[] StrId				= StrShapes[0].Split(' ');
			string[] StrShapesCompare	= CompareProperties.Split(';');
			string[] StrIdCompare		= StrShapesCompare[0].Split(' ');
			int Nb						= Convert.ToInt32(StrId[1]);
			int NbCompare				= Convert.ToInt32(StrIdCompare[1]);

			if (Nb == NbCompare)
			{
				Found = true;
				for (int i = 1; i <= NbCompare; i++)
				{
					string[] StrCoord	= StrShapes[i].Split(' ');
					string[] StrCoordCmp= StrShapesCompare[i].Split(' ');
					DblPoint TestPoint	= new DblPoint(Convert.ToDouble(StrCoord[0]), Convert.ToDouble(StrCoord[1]));
					DblPoint CmpPoint	= new DblPoint(Convert.ToDouble(StrCoordCmp[0]), Convert.ToDouble(StrCoordCmp[1]));
					if (TestPoint != CmpPoint)
						return false;
				}
			}
			return Found;
		}

		/// <summary>
		/// Reports only the Id of the first shape recorded with this outline, plus how many matched
		/// it.
		/// </summary>
		public XmlElement Report(XmlDocument XmlDoc)
		{
			XmlElement Element		= XmlDoc.CreateElement("Shape");

			string[] StrShapes		= Properties.Split(';');
			XmlAttribute IdAttr		= XmlDoc.CreateAttribute("Id");
			string[] StrId			= StrShapes[0].Split(' ');
			IdAttr.Value			= Convert.ToString(StrId[0]);
			Element.Attributes.Append(IdAttr);

			XmlAttribute QuantityAttr = XmlDoc.CreateAttribute("Quantity");
			QuantityAttr.Value = Convert.ToString(Quantity);
			Element.Attributes.Append(QuantityAttr);

			return Element;
		}
	}
}
