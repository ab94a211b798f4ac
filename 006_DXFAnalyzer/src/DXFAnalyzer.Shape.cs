using System;

namespace DXFAnalyzer
{
	public partial class DXFAnalyzer
	{
		/// <summary>
		/// A closed outline that is neither nut nor rectangle counts as a shape. Its properties are
		/// "Id Count;x y;…" with the points taken relative to the first vertex, so the same outline
		/// placed elsewhere on the sheet raises the count of the first entry.
		/// </summary>
		private bool TestForShape(string Id, DblPoint[] Vertices, bool Closed)
		{
			if (!Closed || Vertices.Length == 0)
				return false;

			string ShapeString = Id + " " + Vertices.Length;
			for (int i = 0; i < Vertices.Length; i++)
			{
				DblPoint Pt = Vertices[i] - Vertices[0];
				ShapeString += ";" + Pt.X.ToString() + " " + Pt.Y.ToString();
			}

			foreach (object MetaObj in MetaObjects)
			{
				Shape S = MetaObj as Shape;
				if (S != null && S.Compare(ShapeString))
				{
					S.IncreaseQuantity();
					return true;
				}
			}

			MetaObjects.Add(new Shape(ShapeString));
			return true;
		}
	}
}
