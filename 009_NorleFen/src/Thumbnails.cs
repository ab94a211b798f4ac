/*
 * Turns the opcode stream in a storage file's "MMF" stream into WPF geometry for part and layout
 * thumbnails. A first byte of 1 means the rest is read through LegoDecode. Each opcode from the
 * enum T is followed by its operands. Opcodes a reader does not handle go to Skip, which throws
 * for most of them, and the public entry points catch this and return null. Layouts first define
 * parts, then place clones of them on a sheet. The result is either a frozen DrawingGroup or a
 * Canvas of clickable Paths. GetPartSignature reads the separate "Vectors" stream into a text
 * signature, and Clean3DBackground re-encodes an image with one colour made transparent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Shapes;
using System.Windows;
using System.IO;
using System.Windows.Media;
using Atom;
using System.Windows.Documents;
using System.Windows.Controls;
using Path = System.Windows.Shapes.Path;

namespace NorleFen
{
	public class Thumbnails
	{
		//Type ID definitions (to preserve compats btw test versions)
		enum T { Version=1,BeginOpen,Line,HLine,VLine,Circle,SetLayer,CWMinor,CCWMinor,CWMajor,CCWMajor,EndClosed,EndOpen,EndOfPart,SheetSize,PartFollows,InsertPart,EndOfLayout,BeginClosed,PartNestHeader,InnerGeom,OuterGeom,InnerPunch,OuterPunch,InnerLaser,OuterLaser }
		
		/// <summary>
		/// Reads two ints and negates Y, so these points are already mirrored vertically.
		/// </summary>
		private static Point ReadPOINT(Stream stm)
		{	return new Point(stm.ReadInt(), -stm.ReadInt());
		}
		
		/// <summary>
		/// Reads two floats unchanged; MMF drawings are mirrored later with ScaleTransform(1,-1).
		/// </summary>
		private static Point ReadP(Stream stm)
		{	float x = stm.ReadFloat();
			float y = stm.ReadFloat();
			return new Point(x,y);
		}
		
		/// <summary>
		/// A one-byte length prefix limits names to 255 UTF-8 bytes.
		/// </summary>
		private static string ReadS(Stream stm)
		{	byte s = (byte)stm.ReadByte();
			byte[] b = new byte[s];
			stm.Read(b, 0, s);
			return Encoding.UTF8.GetString(b);
		}
		
		/// <summary>
		/// Version and SetLayer carry a one-byte operand that is discarded; any other opcode
		/// reaching here throws.
		/// </summary>
		private static void Skip(Stream stm, T op)
		{
			switch(op)
			{
				case T.Version:
				case T.SetLayer:
					stm.ReadByte(); break;
				default: throw new Exception(string.Format("Unsupported {0}",op));
			}
		}
		
		/// <summary>
		/// Reads opcodes until EndOfPart. cp tracks the pen position, so HLine and VLine carry one
		/// coordinate and arcs start from it. Line and arc opcodes append to the latest figure, so
		/// the stream must open one first with BeginClosed or Circle.
		/// </summary>
		private static PathGeometry LoadPartMMF(Stream stm)
		{

			
			PathFigure fig = null;
			Point cp = new Point(0,0);
			PathGeometry strokepath = new PathGeometry();
			
			while(true)
			{
				T op = (T)stm.ReadByte();
				switch(op)
				{
					// A circle is two half arcs, e.g. centre (5,5) and r 2 run from (7,5) to (3,5)
					// and back to (7,5).
					case T.Circle :
		            	Point cen = ReadP(stm);
						double r = stm.ReadFloat();
						Point p0 = new Point(cen.X+r,cen.Y);
						Point pm = new Point(cen.X-r,cen.Y);
		            	fig = new PathFigure() { StartPoint = p0, IsClosed = true};
			            fig.Segments.Add(new ArcSegment(pm,new System.Windows.Size(r,r),0,false, System.Windows.Media.SweepDirection.Counterclockwise,true));
			            fig.Segments.Add(new ArcSegment(p0,new System.Windows.Size(r,r),0,false, System.Windows.Media.SweepDirection.Counterclockwise,true));
						strokepath.Figures.Add(fig); break;
					case T.BeginClosed :
						strokepath.Figures.Add(fig=new PathFigure() { IsClosed = true, StartPoint=cp=ReadP(stm)}); break;
					case T.Line :
						fig.Segments.Add(new LineSegment(cp=ReadP(stm), true)); break;
					
					case T.HLine :
						cp.X = stm.ReadFloat();
						fig.Segments.Add(new LineSegment(cp, true)); break;
					
					case T.VLine :
						cp.Y = stm.ReadFloat();
						fig.Segments.Add(new LineSegment(cp, true)); break;
							
					// End markers add nothing; a figure's closed flag was already set when it
					// began.
					case T.EndClosed:
					case T.EndOpen:
						break;
					
					// Each opcode maps to the opposite WPF sweep, because the finished drawing is
					// mirrored by ScaleTransform(1,-1), which reverses the visible turning
					// direction; Major opcodes set the large-arc flag.
					case T.CWMinor:case T.CCWMinor:case T.CWMajor:case T.CCWMajor:
						Point ep = ReadP(stm);
						double cr = stm.ReadFloat();
			            bool lg = (op==T.CWMajor || op==T.CCWMajor);
			            var sw = (op==T.CWMinor || op==T.CWMajor) ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
			            fig.Segments.Add(new ArcSegment(cp=ep, new System.Windows.Size(cr,cr), 0, lg, sw, true));
						break;
			            
					case T.EndOfPart:
						return strokepath;
					default:
						Skip(stm, op); break;
				}
			}
		}
		
		
		/// <summary>
		/// iClickable chooses between a Canvas whose part Paths are also collected in partsmap and
		/// a frozen DrawingGroup; any exception returns null.
		/// </summary>
		private static object GetLayoutThumbnail(string file, bool iClickable, List<Path> partsmap, Brush brSheet, Brush brPart, Brush brStroke, double fStroke)
		{
			Stream fmm = null;
			Stream stm = null;
			
			try
			{
				if(iClickable)partsmap.Clear();
				
				StgStream s = new StgStream(file, "MMF", FileMode.Open);
				fmm = s;
				stm = s;
				
				// Otherwise reading continues uncompressed after the first byte.
				if(stm.ReadByte()==1) stm = new LegoDecode(stm);
				
				Pen strokething = new Pen(Brushes.Black, 1);
				
				List<Geometry> parts = new List<Geometry>();
				List<string> partnames = new List<string>();
				
				Pen penstroke = new Pen(brStroke, fStroke);
				// Freezing lets one pen be shared by every drawing.
				penstroke.Freeze();
				
				Canvas clickablethumb=null;
				DrawingGroup thumb = null;
				
				while(true)
				{
					T op = (T)stm.ReadByte();
					switch(op)
					{
						// SheetSize must come before any InsertPart, because it creates the
						// container that placed parts are added to.
						case T.SheetSize://Sheet
							Point szs = ReadP(stm);
							Geometry sheet = new RectangleGeometry(new Rect(0,0,szs.X,szs.Y));
							sheet.Freeze();
							if(iClickable)
							{
								clickablethumb = new Canvas {Width = szs.X, Height = szs.Y, LayoutTransform = new ScaleTransform(1,-1)};
								Path p = new Path {Data=sheet, Fill=brSheet, Stroke=brStroke, StrokeThickness=fStroke};
								clickablethumb.Children.Add(p);
							} else {
								thumb = new DrawingGroup { Transform = new ScaleTransform(1,-1) };
								GeometryDrawing gd = new GeometryDrawing(){Geometry = sheet, Brush=brSheet, Pen = penstroke};
								gd.Freeze();
				                thumb.Children.Add(gd);
							}
			                break;
						// Part definitions are kept in file order, and InsertPart refers to them
						// by index.
						case T.PartFollows:
		                    string partname = ReadS(stm);
		                    partnames.Add(partname);
	            			Geometry partgeom = LoadPartMMF(stm);
							parts.Add(partgeom);
	            			break;
							
						// The finally block still closes the underlying file stream after this
						// return.
						case T.EndOfLayout:
							stm.Close();
							if(iClickable) return clickablethumb; else { thumb.Freeze(); return thumb; }
						case T.InsertPart:
			                // rot is in radians, e.g. 1.5708 gives 90 degrees; rotation comes
			                // before translation, so a part turns about its own origin and then
			                // moves to pos.
			                int partnum = stm.ReadShort();
			                Point pos = ReadP(stm);
			                float rot = stm.ReadFloat();
			                stm.ReadByte(); //not used for 2d..
			                // Cloning gives each placement its own transform while leaving the
			                // shared definition unchanged.
			                Geometry part = parts[partnum].Clone();
		                    TransformGroup t = new TransformGroup();
		                    t.Children.Add(new RotateTransform(rot*180/Math.PI)); //for new layoutparts..
		                    t.Children.Add(new TranslateTransform(pos.X,pos.Y));
		                    part.Transform = t;
		                    part.Freeze();
		                    if(iClickable)
		                    {
								Path p=new Path {Data = part, Fill = brPart, Stroke = brStroke, StrokeThickness = fStroke};
								p.Tag = p.ToolTip = partnames[partnum];
								partsmap.Add(p);
								clickablethumb.Children.Add(p);
		                    } else {
								GeometryDrawing gd = new GeometryDrawing(){Geometry = part, Brush=brPart, Pen = new System.Windows.Media.Pen(brStroke, fStroke)};
								gd.Freeze();
				                thumb.Children.Add(gd);
		                    }
		                    break;
					default:
						Skip(stm, op);
						break;
					}
				}
			} catch(Exception) {
				return null;
			} finally {
				if(fmm!=null)fmm.Close();
			}
		}
		
		
		public static GeometryDrawing GetPartThumbnail(string file)
		{
			return GetPartThumbnail(file, Brushes.White, Brushes.Black, 1);
		}
		
		public static GeometryDrawing GetPartThumbnail(string file, Brush brFill, Brush brStroke, double fStrokeWidth)
		{
			Stream fmm = null;
			try
			{
				StgStream s = new StgStream(file, "MMF", FileMode.Open);
				fmm = s;
				Stream stm = s;
				if(stm.ReadByte()==1) stm = new LegoDecode(stm);
				Geometry part = LoadPartMMF(stm);
				// Mirrors the part vertically, matching the layout thumbnails.
				part.Transform = new ScaleTransform(1,-1);
				stm.Close();
				return new GeometryDrawing(brFill, new Pen(brStroke,fStrokeWidth), part);
				
			} catch(Exception) {
				if(fmm!=null)fmm.Close();
				return null;
			}
		}
		
		
		
		public static Canvas GetClickableLayoutThumbnail(string file, List<Path> parts)
		{
			return GetClickableLayoutThumbnail(file, parts, Brushes.LightGray, Brushes.White, Brushes.Black, 1);
		}
		
		public static Canvas GetClickableLayoutThumbnail(string file, List<Path> parts, Brush brSheet, Brush brPart, Brush brStroke, double fStrokeWidth)
		{
			return (Canvas)GetLayoutThumbnail(file, true, parts, brSheet, brPart, brStroke, fStrokeWidth);
			
		}
		
		public static System.Windows.Media.Drawing GetLayoutThumbnail(string file)
		{
			return GetLayoutThumbnail(file, Brushes.LightGray, Brushes.White, Brushes.Black, 1);
		}
		
		public static System.Windows.Media.Drawing GetLayoutThumbnail(string file, Brush brSheet, Brush brPart, Brush brStroke, double fStrokeWidth)
		{
			return (System.Windows.Media.Drawing)GetLayoutThumbnail(file, false, null, brSheet, brPart, brStroke, fStrokeWidth);
		}

		
		
		/// <summary>
		/// Format 3 or later has a flag; when it is positive, a marker and a length are read and
		/// the rest goes through FlateDecode. Each of three passes holds rings, each starting with
		/// a short count, and a count of 0 ends the pass. Pass 1 is read but not written. Example:
		/// the first ring, of count 2 with type-1 points (0,0) and (10,5), gives "2,1 0 0,1 10 -5",
		/// since ReadPOINT negates Y. A pass's first ring after earlier text starts with "|", and
		/// later rings in that pass with ";".
		/// </summary>
		public static string GetPartSignature(string file)
		{
			StringBuilder sig=new StringBuilder();
			using(Stream pvec = new StgStream(file, "Vectors", FileMode.Open, FileAccess.Read))
			{
				Stream stm = pvec;
				int major = stm.ReadInt();
				if(major>=3)
				{
					int rp = stm.ReadInt();
					if(rp>0) //legodecode not worth it, we only need to skip this part anyway
					{
						int ck, cl;
						if((ck=stm.ReadInt())!=998215846)throw new IOException("Invalid Lego compressed stream");
						cl = stm.ReadInt();
						stm = new FlateDecode(stm);
					}
				}
				
				stm.ReadDouble(); //area--useless
				for(int i=0; i<4; i++) stm.ReadInt(); //points--useless
				for(int pass=0; pass<3; pass++) //0=external,1=internal,2=smooth
				{
	            	bool firstring = true;
	            	while(true)
					{
	            		short cnt = stm.ReadShort();
	            		if(cnt==0) break;
	            		if( pass!=1 && sig.Length>0) sig.Append(firstring ? "|" : ";");
	            		if( pass!=1 ) sig.Append(cnt);
						for(int j=0; j<cnt; j++)
						{
	            			if( pass!=1 && sig.Length>0) sig.Append(',');
							short typ = stm.ReadShort();
							Point v0 = ReadPOINT(stm);
							if( pass!=1 ) sig.AppendFormat("{0} {1} {2}", typ, Math.Round(v0.X,4), Math.Round(v0.Y,4));
							// Types 2 to 4 carry a second point.
							if(typ>=2 && typ<=4)
							{
								v0 = ReadPOINT(stm);
								if( pass!=1 ) sig.AppendFormat(" {0} {1}", Math.Round(v0.X,4), Math.Round(v0.Y,4));
							}
						}
	            		firstring = false;
					}
				}
			}
			return sig.ToString();
		}
		
		/// <summary>
		/// Needs a seekable stream, which it rewinds. It makes the given RGB (default 192,192,192)
		/// transparent and returns a new PNG MemoryStream positioned at 0; the input stream is not
		/// closed.
		/// </summary>
		public static Stream Clean3DBackground(Stream stm, int red=192, int green=192, int blue=192)
		{
			stm.Position = 0;
			using(System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(stm))
			{
				bmp.MakeTransparent(System.Drawing.Color.FromArgb(red,green,blue));
				stm = new MemoryStream();
				bmp.Save(stm, System.Drawing.Imaging.ImageFormat.Png);
			}
			stm.Position = 0;
			
			return stm;
		}
	}
}
