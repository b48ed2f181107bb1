/*
 * Models projected, geographic and vertical coordinate systems as well-known text and converts
 * them both ways. Each model class writes itself with ToWkt: it joins the ToWkt of its parts, uses
 * WktWriter for quoting and numbers, and leaves out any part that is null. WellKnownTextParser
 * first reads the text into a generic tree of keyword nodes, each holding its string and node
 * values in order. It then maps the top-level PROJCS, GEOGCS and VERTCS nodes onto the model
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ALRINOR.Renvirio.Utilities
{
	// Well-known text (ESRI .prj form) of coordinate systems, as CoordUtil reads and writes it:
	// PROJCS["name",GEOGCS[...],PROJECTION["name"],PARAMETER["name",value]...,UNIT["name",factor]],VERTCS[...]

	public interface IWellKnowText
	{
		string Name { get; set; }
		string ToWkt();
	}

	public class WktParameter
	{
		public string Name { get; set; }
		/// <summary>
		/// Kept as the raw token text, so a parsed parameter is written back exactly as it was
		/// read, with no number formatting.
		/// </summary>
		public string Value { get; set; }
		public string ToWkt() => "PARAMETER[" + WktWriter.Quote(Name) + "," + Value + "]";
	}

	public class WktUnit
	{
		public string Name { get; set; }
		public double ConversionFactor { get; set; }
		/// <summary>
		/// The factor goes through WktWriter.Number, so a whole factor such as 1 is written as 1.0.
		/// </summary>
		public string ToWkt() => "UNIT[" + WktWriter.Quote(Name) + "," + WktWriter.Number(ConversionFactor) + "]";
	}

	public class WktSpheroid
	{
		public string Name { get; set; }
		public double SemiMajorAxis { get; set; }
		public double InverseFlattening { get; set; }
		public string ToWkt() => "SPHEROID[" + WktWriter.Quote(Name) + "," + WktWriter.Number(SemiMajorAxis) + "," + WktWriter.Number(InverseFlattening) + "]";
	}

	public class WktDatum
	{
		public string Name { get; set; }
		public WktSpheroid Spheroid { get; set; }
		public string ToWkt() => "DATUM[" + WktWriter.Quote(Name) + "," + Spheroid.ToWkt() + "]";
	}

	public class WktVerticalDatum
	{
		public string Name { get; set; }
		public string ToWkt() => "VDATUM[" + WktWriter.Quote(Name) + "]";
	}

	public class WktPrimeMeridian
	{
		public string Name { get; set; }
		public double Longitude { get; set; }
		public string ToWkt() => "PRIMEM[" + WktWriter.Quote(Name) + "," + WktWriter.Number(Longitude) + "]";
	}

	public class WktProjection
	{
		public string Name { get; set; }
		public string ToWkt() => "PROJECTION[" + WktWriter.Quote(Name) + "]";
	}

	public class WktVerticalCoordinateSystem : IWellKnowText
	{
		public string Name { get; set; }
		public WktVerticalDatum Datum { get; set; }
		public List<WktParameter> Parameters { get; set; } = new List<WktParameter>();
		public WktUnit Unit { get; set; }

		public string ToWkt()
		{
			// The name is always written, as two quote marks when it is null. Each optional part
			// follows with its leading comma only when it is set, in the order datum, parameters,
			// unit.
			var sb = new StringBuilder("VERTCS[").Append(WktWriter.Quote(Name));
			if (Datum != null)
				sb.Append(',').Append(Datum.ToWkt());
			foreach (var parameter in Parameters)
				sb.Append(',').Append(parameter.ToWkt());
			if (Unit != null)
				sb.Append(',').Append(Unit.ToWkt());
			return sb.Append(']').ToString();
		}
	}

	public class WktGeographicCoordinateSystem : IWellKnowText
	{
		public string Name { get; set; }
		public WktDatum Datum { get; set; }
		public WktPrimeMeridian PrimeMeridian { get; set; }
		public WktUnit Unit { get; set; }
		/// <summary>Written after the system, as a sibling.</summary>
		public WktVerticalCoordinateSystem VerticalCoordinateSystem { get; set; }

		public string ToWkt()
		{
			var sb = new StringBuilder("GEOGCS[").Append(WktWriter.Quote(Name));
			if (Datum != null)
				sb.Append(',').Append(Datum.ToWkt());
			if (PrimeMeridian != null)
				sb.Append(',').Append(PrimeMeridian.ToWkt());
			if (Unit != null)
				sb.Append(',').Append(Unit.ToWkt());
			sb.Append(']');
			if (VerticalCoordinateSystem != null)
				sb.Append(',').Append(VerticalCoordinateSystem.ToWkt());
			return sb.ToString();
		}
	}

	public class WktProjectedCoordinateSystem : IWellKnowText
	{
		public string Name { get; set; }
		public WktGeographicCoordinateSystem GeographicCoordinateSystem { get; set; }
		public WktProjection Projection { get; set; }
		public List<WktParameter> Parameters { get; set; } = new List<WktParameter>();
		public WktUnit Unit { get; set; }
		/// <summary>Written after the system, as a sibling.</summary>
		public WktVerticalCoordinateSystem VerticalCoordinateSystem { get; set; }

		public string ToWkt()
		{
			var sb = new StringBuilder("PROJCS[").Append(WktWriter.Quote(Name));
			if (GeographicCoordinateSystem != null)
				sb.Append(',').Append(GeographicCoordinateSystem.ToWkt());
			if (Projection != null)
				sb.Append(',').Append(Projection.ToWkt());
			foreach (var parameter in Parameters)
				sb.Append(',').Append(parameter.ToWkt());
			if (Unit != null)
				sb.Append(',').Append(Unit.ToWkt());
			sb.Append(']');
			if (VerticalCoordinateSystem != null)
				sb.Append(',').Append(VerticalCoordinateSystem.ToWkt());
			return sb.ToString();
		}
	}

	internal static class WktWriter
	{
		/// <summary>
		/// A null name is written as two quote marks.
		/// </summary>
		public static string Quote(string text) => "\"" + (text ?? "") + "\"";

		public static string Number(double value)
		{
			// The round-trip format with the invariant culture gives text that parses back to the
			// same double, with a dot as the decimal separator on any device.
			var text = value.ToString("R", CultureInfo.InvariantCulture);
			// Text with neither a dot nor an exponent gets ".0": 6378137 becomes 6378137.0, while
			// 298.257223563 and 1E-05 stay as they are.
			return text.IndexOfAny(new[] { '.', 'E' }) < 0 ? text + ".0" : text;
		}
	}

	/// <summary>Reads the coordinate systems (PROJCS, GEOGCS, VERTCS) that stand at the top level of a WKT text.</summary>
	public static class WellKnownTextParser
	{
		/// <summary>
		/// One bracketed element: its keyword and its values in text order.
		/// </summary>
		private class Node
		{
			public string Keyword;
			public readonly List<object> Values = new List<object>(); // string (quoted text or number token) or Node

			/// <summary>
			/// Null when the index is past the end or when the value there is a child node.
			/// </summary>
			public string Text(int index) => index < Values.Count ? Values[index] as string : null;
			/// <summary>
			/// Throws when the value is missing or is not a number in invariant format, because the
			/// text goes to double.Parse as it is.
			/// </summary>
			public double Number(int index) => double.Parse(Text(index), CultureInfo.InvariantCulture);
			/// <summary>
			/// The first child with that keyword, or null when there is none.
			/// </summary>
			public Node Child(string keyword) => Children(keyword).Find(n => true);
			/// <summary>
			/// The keyword match ignores case, so geogcs[...] is found as GEOGCS.
			/// </summary>
			public List<Node> Children(string keyword) =>
				Values.FindAll(v => v is Node n && string.Equals(n.Keyword, keyword, StringComparison.OrdinalIgnoreCase)).ConvertAll(v => (Node)v);
		}

		public static IWellKnowText[] Parse(string strWkt)
		{
			var result = new List<IWellKnowText>();
			int pos = 0;
			// Top-level elements may be separated by commas and whitespace. The loop ends once
			// only separators remain, so an empty text gives an empty array.
			while (true)
			{
				SkipSeparators(strWkt, ref pos);
				if (pos >= strWkt.Length)
					break;
				var node = ReadNode(strWkt, ref pos);
				// Other top-level keywords are still read in full, which checks their brackets,
				// and are then dropped. Results keep the text order.
				switch (node.Keyword.ToUpperInvariant())
				{
					case "PROJCS":
						result.Add(ToProjected(node));
						break;
					case "GEOGCS":
						result.Add(ToGeographic(node));
						break;
					case "VERTCS":
						result.Add(ToVertical(node));
						break;
				}
			}
			return result.ToArray();
		}

		private static WktProjectedCoordinateSystem ToProjected(Node node)
		{
			var geogcs = node.Child("GEOGCS");
			var projection = node.Child("PROJECTION");
			// The parser leaves VerticalCoordinateSystem unset: a VERTCS after the PROJCS comes
			// back from Parse as its own array entry.
			return new WktProjectedCoordinateSystem
			{
				Name = node.Text(0),
				GeographicCoordinateSystem = geogcs == null ? null : ToGeographic(geogcs),
				Projection = projection == null ? null : new WktProjection { Name = projection.Text(0) },
				Parameters = node.Children("PARAMETER").ConvertAll(ToParameter),
				Unit = ToUnit(node.Child("UNIT")),
			};
		}

		private static WktGeographicCoordinateSystem ToGeographic(Node node)
		{
			var datum = node.Child("DATUM");
			// A missing DATUM or SPHEROID gives null parts. A SPHEROID that is present must hold
			// both numbers, or Number throws.
			var spheroid = datum?.Child("SPHEROID");
			var primem = node.Child("PRIMEM");
			return new WktGeographicCoordinateSystem
			{
				Name = node.Text(0),
				Datum = datum == null ? null : new WktDatum
				{
					Name = datum.Text(0),
					Spheroid = spheroid == null ? null : new WktSpheroid { Name = spheroid.Text(0), SemiMajorAxis = spheroid.Number(1), InverseFlattening = spheroid.Number(2) },
				},
				PrimeMeridian = primem == null ? null : new WktPrimeMeridian { Name = primem.Text(0), Longitude = primem.Number(1) },
				Unit = ToUnit(node.Child("UNIT")),
			};
		}

		private static WktVerticalCoordinateSystem ToVertical(Node node)
		{
			var datum = node.Child("VDATUM");
			return new WktVerticalCoordinateSystem
			{
				Name = node.Text(0),
				Datum = datum == null ? null : new WktVerticalDatum { Name = datum.Text(0) },
				Parameters = node.Children("PARAMETER").ConvertAll(ToParameter),
				Unit = ToUnit(node.Child("UNIT")),
			};
		}

		/// <summary>
		/// Value keeps the second token as text, e.g. "500000.0" from PARAMETER["x",500000.0].
		/// </summary>
		private static WktParameter ToParameter(Node node) => new WktParameter { Name = node.Text(0), Value = node.Text(1) };

		/// <summary>
		/// Passes null through, so a system without UNIT gets a null Unit and writes no UNIT.
		/// </summary>
		private static WktUnit ToUnit(Node node) => node == null ? null : new WktUnit { Name = node.Text(0), ConversionFactor = node.Number(1) };

		private static void SkipSeparators(string s, ref int pos)
		{
			// Commas are skipped like whitespace, so a run such as ", ," between values counts as
			// one separator.
			while (pos < s.Length && (char.IsWhiteSpace(s[pos]) || s[pos] == ','))
				pos++;
		}

		/// <summary>
		/// Reads one element from its keyword and leaves pos just past its closing bracket, calling
		/// itself for each nested element.
		/// </summary>
		private static Node ReadNode(string s, ref int pos)
		{
			int start = pos;
			while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_'))
				pos++;
			var node = new Node { Keyword = s.Substring(start, pos - start) };
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
				pos++;
			// Both [ and ( open an element, and whitespace may stand between the keyword and the
			// bracket.
			if (pos >= s.Length || (s[pos] != '[' && s[pos] != '('))
				throw new FormatException("WKT: '[' expected after " + node.Keyword + " at " + pos);
			// The element only ends at the closer that matches its own opener.
			char close = s[pos] == '[' ? ']' : ')';
			pos++;
			while (true)
			{
				SkipSeparators(s, ref pos);
				// Reaching the end inside an element throws, so Parse returns nothing for
				// unbalanced text.
				if (pos >= s.Length)
					throw new FormatException("WKT: '" + close + "' missing for " + node.Keyword);
				char c = s[pos];
				if (c == close)
				{
					pos++;
					return node;
				}
				if (c == '"')
				{
					// Quoted text runs to the next quote mark and is stored without its quotes.
					int end = s.IndexOf('"', pos + 1);
					if (end < 0)
						throw new FormatException("WKT: unterminated text at " + pos);
					node.Values.Add(s.Substring(pos + 1, end - pos - 1));
					pos = end + 1;
				}
				else if (char.IsLetter(c))
				{
					// a keyword with brackets is a child; a bare word (e.g. an axis direction) is a value
					int save = pos;
					while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '_'))
						pos++;
					int after = pos;
					while (after < s.Length && char.IsWhiteSpace(s[after]))
						after++;
					// A word is a child only when a bracket follows it after optional whitespace.
					// In that case pos is rewound so that ReadNode reads the keyword again.
					if (after < s.Length && (s[after] == '[' || s[after] == '('))
					{
						pos = save;
						node.Values.Add(ReadNode(s, ref pos));
					}
					else
						node.Values.Add(s.Substring(save, pos - save));
				}
				else
				{
					// Any other token, such as a number, runs until a comma, whitespace or the
					// closer. It takes at least one character, because separators and the closer
					// were ruled out above, so the loop always advances.
					int begin = pos;
					while (pos < s.Length && s[pos] != ',' && s[pos] != close && !char.IsWhiteSpace(s[pos]))
						pos++;
					node.Values.Add(s.Substring(begin, pos - begin));
				}
			}
		}
	}
}
