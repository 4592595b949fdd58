using System;

public abstract partial class PDFLibrary
{
	public abstract partial class PathObject : ContentObject
	{
		/// <summary>
		/// Path-specific wrapper; the constructor only passes the handle to ContentObject.
		/// </summary>
		protected internal PathObject(IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// Gets or sets the stroke mode. 
		/// </summary>
		/// 
		/// <returns>The stroke mode.</returns>
		/// 
		public StrokeModeType StrokeMode
		{
			get
			{
				int mode = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetStrokeMode(
						handle,
						ref mode
					)
				);
				// mapStrokeModeType turns the engine's integer code into StrokeModeType; the
				// setter below maps the other way.
				return mapStrokeModeType.Map(mode);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetStrokeMode(
						handle,
						mapStrokeModeType.Map(value)
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the stroke color (RGB mode).
		/// </summary>
		/// 
		/// <returns>The stroke color value.</returns>
		/// 
		public RGB StrokeColorRGB
		{
			get
			{
				double r = 0, g = 0, b = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetStrokeColorRGB(
						handle,
						ref r,
						ref g,
						ref b
					)
				);
				return new RGB(r, g, b);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetStrokeColorRGB(
						handle,
						value.R,
						value.G,
						value.B
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the fill mode. 
		/// </summary>
		/// 
		/// <returns>The fill mode.</returns>
		/// 
		public FillModeType FillMode
		{
			get
			{
				int mode = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetFillMode(
						handle,
						ref mode
					)
				);
				return mapFillModeType.Map(mode);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetFillMode(
						handle,
						mapFillModeType.Map(value)
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the fill color (RGB mode).
		/// </summary>
		/// 
		/// <returns>The fill color value.</returns>
		/// 
		public RGB FillColorRGB
		{
			get
			{
				double r = 0, g = 0, b = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetFillColorRGB(
						handle,
						ref r,
						ref g,
						ref b
					)
				);
				return new RGB(r, g, b);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetFillColorRGB(
						handle,
						value.R,
						value.G,
						value.B
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the line width of stroking.
		/// </summary>
		/// 
		/// <returns>The line width.</returns>
		/// 
		public double LineWidth
		{
			get
			{
				double lineWidth = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetLineWidth(
						handle,
						ref lineWidth
					)
				);
				return lineWidth;
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetLineWidth(
						handle,
						value
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the line cap style.
		/// </summary>
		/// 
		/// <returns>The line cap style.</returns>
		/// 
		public LineCapType LineCap
		{
			get
			{
				int type = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetLineCap(
						handle,
						ref type
					)
				);
				return mapLineCapType.Map(type);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetLineCap(
						handle,
						mapLineCapType.Map(value)
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the line join style.
		/// </summary>
		/// 
		/// <returns>The line join style.</returns>
		/// 
		public LineJoinType LineJoin
		{
			get
			{
				int type = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetLineJoin(
						handle,
						ref type
					)
				);
				return mapLineJoinType.Map(type);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetLineJoin(
						handle,
						mapLineJoinType.Map(value)
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the miter limit to determine when a miter join is converted to a bevel join.
		/// </summary>
		/// 
		/// <returns>The miter limit.</returns>
		/// 
		public double MiterLimit
		{
			get
			{
				double limit = 0;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetMiterLimit(
						handle,
						ref limit
					)
				);
				return limit;
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSPathObjectSetMiterLimit(
						handle,
						value
					)
				);
			}
		}

		/// <summary>
		/// Gets or sets the line dash pattern.
		/// </summary>
		/// 
		/// <returns>The line dash pattern.</returns>
		/// 
		public LineDashPattern LineDashPattern
		{
			get
			{
				// The dash pattern comes back as a separate native handle, which
				// Object.ToDashPattern turns into a LineDashPattern.
				IntPtr pattern = System.IntPtr.Zero;
				Exception.Test(
					PDFLibrary.PLSPathObjectGetLineDashPattern(
						handle,
						ref pattern
					)
				);
				return Object.ToDashPattern(pattern);
			}
			set
			{
				// The engine takes phase and pattern in one flat array: phase first, then the dash
				// lengths. Example: phase 2 with pattern {3, 1} sends {2, 3, 1} with length 3. An
				// empty pattern still sends one element, the phase.
				double[] pattern = value.Pattern;
				double phase = value.Phase;
				double[] p = new double[pattern.Length + 1];
				p[0] = phase;
				for (int i = 0; i < pattern.Length; ++i)
				{
					p[i + 1] = pattern[i];
				}
				Exception.Test(
					PDFLibrary.PLSPathObjectSetLineDashPattern(
						this.handle,
						p,
						p.Length
					)
				);
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException unless this instance really is a TextObject.
		/// </summary>
		private TextObject AsTextObject()
		{
			return (TextObject)this;
		}

		private ShapeObject AsShapeObject()
		{
			return (ShapeObject)this;
		}
	}
}
