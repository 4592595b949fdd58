/*
 * Wraps native annotation handles in one managed class per annotation kind. Annotation.Create asks
 * the native side for a handle's type code, turns it into a Type through mapType and builds the
 * matching subclass around the same handle. The subclasses add nothing but internal constructors,
 * apart from WatermarkAnnot, which also holds the alignment codes for text watermarks.
 * Quadrilateral gives the marked area of link and text markup annotations as three corners of a
 * parallelogram.
 */
using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Holds the handle through the base Object; being abstract, it is created through one of the
	/// subclasses below.
	/// </summary>
	public abstract class Annotation : Object
	{
		internal protected Annotation(IntPtr handle) : base(handle)
		{
		}
		public enum Type
		{
			/// <summary>
			/// Member order happens to follow the native codes 0 to 15, but the explicit pairs in
			/// mapType are what tie each member to its code.
			/// </summary>
			Link,
			Popup,
			Watermark,
			StickyNote,
			Line,
			Square,
			Circle,
			Polygon,
			PolyLine,
			Stamp,
			Ink,
			FileAttachment,
			Highlight,
			Underline,
			Squiggly,
			StrikeOut
		}
		/// <summary>
		/// Private, unlike mapAlignment, and Annotation is not partial, so Create is its only
		/// reader; for example native code 11 becomes FileAttachment.
		/// </summary>
		private static EnumMap<Type> mapType = new EnumMap<Type>(
			new Tuple<int, Type>(0, Type.Link),
			new Tuple<int, Type>(1, Type.Popup),
			new Tuple<int, Type>(2, Type.Watermark),
			new Tuple<int, Type>(3, Type.StickyNote),
			new Tuple<int, Type>(4, Type.Line),
			new Tuple<int, Type>(5, Type.Square),
			new Tuple<int, Type>(6, Type.Circle),
			new Tuple<int, Type>(7, Type.Polygon),
			new Tuple<int, Type>(8, Type.PolyLine),
			new Tuple<int, Type>(9, Type.Stamp),
			new Tuple<int, Type>(10, Type.Ink),
			new Tuple<int, Type>(11, Type.FileAttachment),
			new Tuple<int, Type>(12, Type.Highlight),
			new Tuple<int, Type>(13, Type.Underline),
			new Tuple<int, Type>(14, Type.Squiggly),
			new Tuple<int, Type>(15, Type.StrikeOut)
		);
		/// <summary>
		/// Builds the subclass that matches the native annotation type; a zero handle gives null.
		/// </summary>
		internal static Annotation Create(IntPtr handle)
		{
			Annotation result = null;
			if (handle != IntPtr.Zero)
			{
				// Must be assigned before the call because it goes by ref; 0 is what remains if
				// the native side leaves it unwritten, and 0 maps to Link.
				int type = 0;
				Exception.Test(PLSAnnotGetType(handle, ref type));
				// There is a case for each of the sixteen Type members, so a nonzero handle yields
				// a subclass whenever Map returns one of them; code 11 gives a FileAttachmentAnnot
				// on the same handle.
				switch (mapType.Map(type))
				{
					case Type.Link:
						result = new LinkAnnot(handle);
						break;
					case Type.Popup:
						result = new PopupAnnot(handle);
						break;
					case Type.Watermark:
						result = new WatermarkAnnot(handle);
						break;
					case Type.StickyNote:
						result = new StickyNoteAnnot(handle);
						break;
					case Type.Line:
						result = new LineAnnot(handle);
						break;
					case Type.Square:
						result = new SquareAnnot(handle);
						break;
					case Type.Circle:
						result = new CircleAnnot(handle);
						break;
					case Type.Polygon:
						result = new PolygonAnnot(handle);
						break;
					case Type.PolyLine:
						result = new PolyLineAnnot(handle);
						break;
					case Type.Stamp:
						result = new StampAnnot(handle);
						break;
					case Type.Ink:
						result = new InkAnnot(handle);
						break;
					case Type.FileAttachment:
						result = new FileAttachmentAnnot(handle);
						break;
					case Type.Highlight:
						result = new HighlightAnnot(handle);
						break;
					case Type.Underline:
						result = new UnderlineAnnot(handle);
						break;
					case Type.Squiggly:
						result = new SquigglyAnnot(handle);
						break;
					case Type.StrikeOut:
						result = new StrikeOutAnnot(handle);
						break;
				}
			}
			// null here means the handle was zero, so callers must check before use.
			return result;
		}
		/// <summary>
		/// Area marked by a link or text markup annotation; the fourth corner P4 is opposite P2.
		/// </summary>
		public class Quadrilateral : Parallelogram<PageSpace>
		{
			/// <summary>
			/// The corners go straight to Parallelogram; with p1 (0,0), p2 (10,0) and p3 (10,5),
			/// the corner opposite p2 is p1 + p3 − p2 = (0,5).
			/// </summary>
			public Quadrilateral(Point<PageSpace> p1, Point<PageSpace> p2, Point<PageSpace> p3) : base(p1, p2, p3)
			{
			}
		}
	}
	/// <summary>
	/// Like the other subclasses below, it adds only an internal constructor, so code outside the
	/// assembly gets instances from the library rather than with new.
	/// </summary>
	public class LinkAnnot : Annotation
	{
		internal LinkAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class PopupAnnot : Annotation
	{
		internal PopupAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class WatermarkAnnot : Annotation
	{
		internal WatermarkAnnot(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// Horizontal alignment of the lines of a text watermark.
		/// </summary>
		public enum Alignment
		{
			Left,
			Center,
			Right
		}
		/// <summary>
		/// Codes 0, 1 and 2 stand for Left, Center and Right; internal, so other code in the
		/// assembly can convert alignments to and from native ints.
		/// </summary>
		internal static EnumMap<Alignment> mapAlignment = new EnumMap<Alignment>(
			new Tuple<int, Alignment>(0, Alignment.Left),
			new Tuple<int, Alignment>(1, Alignment.Center),
			new Tuple<int, Alignment>(2, Alignment.Right)
		);
	}
	public class StickyNoteAnnot : Annotation
	{
		internal StickyNoteAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class LineAnnot : Annotation
	{
		internal LineAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class SquareAnnot : Annotation
	{
		internal SquareAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class CircleAnnot : Annotation
	{
		internal CircleAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class PolygonAnnot : Annotation
	{
		internal PolygonAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class PolyLineAnnot : Annotation
	{
		internal PolyLineAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class StampAnnot : Annotation
	{
		internal StampAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class InkAnnot : Annotation
	{
		internal InkAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class FileAttachmentAnnot : Annotation
	{
		internal FileAttachmentAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class HighlightAnnot : Annotation
	{
		internal HighlightAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class UnderlineAnnot : Annotation
	{
		internal UnderlineAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class SquigglyAnnot : Annotation
	{
		internal SquigglyAnnot(IntPtr handle) : base(handle)
		{
		}
	}
	public class StrikeOutAnnot : Annotation
	{
		internal StrikeOutAnnot(IntPtr handle) : base(handle)
		{
		}
	}
}
