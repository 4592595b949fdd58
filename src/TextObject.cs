/*
 * Wraps a native text object: its string, font and size, its lines with their offsets, and its
 * glyphs with their code bytes and geometry. Plain values cross through out-parameters. Glyph text
 * and code bytes cross through unmanaged buffers from Marshal, which GetMetrics and AddGlyph
 * release in finally blocks. Glyph and GlyphMetrics clone or copy values on get and set.
 * AlignMethod values reach native code only through mapAlignMethod.
 */
using System.Runtime.InteropServices;
using System;

public partial class PDFLibrary
{
	public class TextObject : PathObject
	{
		internal TextObject(IntPtr handle) : base(handle) { }

		/// <summary>
		/// The getter converts a native string pointer with ToString; the setter passes the managed
		/// string directly.
		/// </summary>
		public string Text
		{
			get
			{
				IntPtr result = IntPtr.Zero;
				Exception.Test(PLSTextObjectGetText(handle, ref result));
				return ToString(result);
			}
			set
			{
				Exception.Test(PLSTextObjectSetText(handle, value));
			}
		}

		public PDFFont PDFFont
		{
			get
			{
				IntPtr result = IntPtr.Zero;
				Exception.Test(PLSTextObjectGetPDFFont(handle, ref result));
				return new PDFFont(result);
			}
			set
			{
				Exception.Test(PLSTextObjectSetPDFFont(handle, value.handle));
			}
		}

		public double FontSize
		{
			get
			{
				double result = 0;
				Exception.Test(PLSTextObjectGetFontSize(handle, ref result));
				return result;
			}
			set
			{
				Exception.Test(PLSTextObjectSetFontSize(handle, value));
			}
		}

		/// <summary>
		/// The native count is an int and is widened to double on return.
		/// </summary>
		public double GetNumOfLines()
		{
			int result = 0;
			Exception.Test(PLSTextObjectGetNumOfLines(handle, ref result));
			return result;
		}

		public void AddLine(int lineNo)
		{
			Exception.Test(PLSTextObjectAddLine(handle, lineNo));
		}

		public void RemoveLine(int lineNo)
		{
			Exception.Test(PLSTextObjectRemoveLine(handle, lineNo));
		}

		public string GetLineText(int lineNo)
		{
			IntPtr result = IntPtr.Zero;
			Exception.Test(PLSTextObjectGetLineText(handle, lineNo, ref result));
			return ToString(result);
		}

		public void SetLineText(int lineNo, string text)
		{
			Exception.Test(PLSTextObjectSetLineText(handle, lineNo, text));
		}

		public Offset<ContentSpace> GetLineOffset(int lineNo)
		{
			double dx = 0;
			double dy = 0;
			Exception.Test(PLSTextObjectGetLineOffset(handle, lineNo, ref dx, ref dy));
			return new Offset<ContentSpace>(dx, dy);
		}

		public void SetLineOffset(int lineNo, Offset<ContentSpace> offset)
		{
			Exception.Test(PLSTextObjectSetLineOffset(handle, lineNo, offset.DX, offset.DY));
		}

		public int GetNumOfGlyphs(int lineNo)
		{
			int result = 0;
			Exception.Test(PLSTextObjectGetNumOfGlyphs(handle, lineNo, ref result));
			return result;
		}

		/// <summary>
		/// Native code writes the glyph text into a 10-byte buffer and the code bytes into a 4-byte
		/// buffer, and textLength gives how many code bytes are copied out. Rect is built from x1,
		/// y1, x2, y2, and the baseline is a horizontal line from x1B to x2B at height yB.
		/// </summary>
		public GlyphMetrics GetMetrics(int lineNo, int glyphNo)
		{
			IntPtr pText = Marshal.AllocHGlobal(10);
			IntPtr pCode = Marshal.AllocHGlobal(4);

			int textLength = 0;
			double x1 = 0d, y1 = 0d, x2 = 0d, y2 = 0d;
			double x1B = 0d, x2B = 0d, yB = 0d;

			GlyphMetrics result = new GlyphMetrics();
			try
			{
				Exception.Test(PLSTextObjectGetGlyph(handle,
														lineNo,
														glyphNo,
														pText,
														pCode,
														ref textLength,
														ref x1, ref y1, ref x2, ref y2,
														ref x1B, ref x2B, ref yB));

				// Reads a null-terminated UTF-16 string starting at pText.
				result.Text = Marshal.PtrToStringUni(pText);

				byte[] code = new byte[textLength];
				Marshal.Copy(pCode, code, 0, textLength);
				result.Code = code;
			}
			finally
			{
				// Each buffer is freed after it has been read, and also when Exception.Test throws.
				Marshal.FreeHGlobal(pText);
				Marshal.FreeHGlobal(pCode);
			}

			result.Rect = new Rectangle<ContentSpace>(x1, y1, x2, y2);
			// Both baseline ends share yB. For example, x1B 2, x2B 9 and yB 4 give a line from
			// (2,4) to (9,4).
			result.BaseLine = new Line<ContentSpace>(x1B, yB, x2B, yB);

			return result;
		}

		/// <summary>
		/// Code bytes are cloned on both get and set, so editing a returned array leaves the glyph
		/// unchanged. Both fields start null, so reading a property before setting it throws
		/// NullReferenceException.
		/// </summary>
		public class Glyph
		{
			private string text;
			private byte[] code;

			public string Text
			{
				get
				{
					return (string)text.Clone();
				}
				set
				{
					text = (string)value.Clone();
				}
			}

			public byte[] Code
			{
				get
				{
					return (byte[])code.Clone();
				}
				set
				{
					code = (byte[])value.Clone();
				}
			}
		}

		/// <summary>
		/// Rect and BaseLine store and return new instances made by the copy constructors, so
		/// callers never share the stored geometry.
		/// </summary>
		public class GlyphMetrics : Glyph
		{
			private Rectangle<ContentSpace> rect;
			private Line<ContentSpace> baseLine;

			public Rectangle<ContentSpace> Rect
			{
				get
				{
					return new Rectangle<ContentSpace>(rect);
				}
				set
				{
					rect = new Rectangle<ContentSpace>(value);
				}
			}

			public Line<ContentSpace> BaseLine
			{
				get
				{
					return new Line<ContentSpace>(baseLine);
				}
				set
				{
					baseLine = new Line<ContentSpace>(value);
				}
			}
		}

		/// <summary>
		/// Copies the glyph's code bytes into an unmanaged buffer and its text into an unmanaged
		/// UTF-16 string, then passes both pointers to the native add call for glyphNo in line
		/// lineNo.
		/// </summary>
		public void AddGlyph(int lineNo, int glyphNo, Glyph glyph)
		{
			string text = glyph.Text;
			byte[] code = glyph.Code;
			IntPtr pCode = Marshal.AllocHGlobal(code.Length);
			Marshal.Copy(code, 0, pCode, code.Length);
			IntPtr pText = Marshal.StringToHGlobalUni(text);
			try
			{
				Exception.Test(PLSTextObjectAddGlyph(handle,
														lineNo,
														glyphNo,
														pText,
														pCode));
			}
			finally
			{
				// Both buffers are freed after the call returns, also when Exception.Test throws.
				Marshal.FreeHGlobal(pCode);
				Marshal.FreeHGlobal(pText);
			}
		}

		public void RemoveGlyph(int lineNo, int glyphNo)
		{
			Exception.Test(PLSTextObjectRemoveGlyph(handle, lineNo, glyphNo));
		}

		public double GetGlyphOffset(int lineNo, int glyphNo)
		{
			double result = 0;
			Exception.Test(PLSTextObjectGetGlyphOffset(handle, lineNo, glyphNo, ref result));
			return result;
		}

		/// <summary>
		/// moveFollowingGlyphs is sent as 1 or 0.
		/// </summary>
		public void SetGlyphOffset(int lineNo, int glyphNo, double offset, bool moveFollowingGlyphs)
		{
			Exception.Test(PLSTextObjectSetGlyphOffset(handle, lineNo, glyphNo, offset, Convert.ToInt16(moveFollowingGlyphs)));
		}
		
		public enum AlignMethod
		{
			Left,
			Right,
			Center,
			Justify
		}

		private static EnumMap<AlignMethod> mapAlignMethod = new EnumMap<AlignMethod>(
			Tuple.Create(0, AlignMethod.Left),
			Tuple.Create(1, AlignMethod.Right),
			Tuple.Create(2, AlignMethod.Center),
			Tuple.Create(3, AlignMethod.Justify)
			);

		/// <summary>
		/// Converts the method through mapAlignMethod before the native call.
		/// </summary>
		public void Align(AlignMethod method)
		{
			Exception.Test(PLSTextObjectAlign(handle, mapAlignMethod.Map(method)));
		}

		public void SetLineSpacing(double lineSpacing)
		{
			Exception.Test(PLSTextObjectSetLineSpacing(handle, lineSpacing));
		}
	}
}
