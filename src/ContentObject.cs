using System;

public abstract partial class PDFLibrary
{
	/// <summary>
	/// Base wrapper for a native content object; every member forwards the stored handle to the
	/// native engine, and each call's status goes through Exception.Test before any result is used.
	/// </summary>
	public abstract class ContentObject : Object
	{
		/// <summary>
		/// Enumeration of the types of content objects.
		/// </summary>
		public enum Type
		{
			/// <summary>
			/// Text object.
			/// </summary>
			Text,

			/// <summary>
			/// Shape object.
			/// </summary>
			Shape,

			/// <summary>
			/// Image object.
			/// </summary>
			Bitmap,
		};

		/// <summary>
		/// Translates the engine's integer codes to Type: 0 is Text, 1 is Shape, 2 is Bitmap.
		/// Create switches on the result, so a new Type member needs an entry here and a case
		/// there.
		/// </summary>
		private static EnumMap<Type> mapType = new EnumMap<Type>(
			new Tuple<int, Type>(0, Type.Text),
			new Tuple<int, Type>(1, Type.Shape),
			new Tuple<int, Type>(2, Type.Bitmap)
		);

		protected internal ContentObject(IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// Gets the type of the content object.
		/// </summary>
		/// 
		/// <returns>The type of the content object.</returns>
		/// 
		public Type GetObjectType()
		{
			// Overwritten by the native call; the 0 only stays if the call fills nothing and still
			// passes Exception.Test.
			int type = 0;
			Exception.Test(
				PDFLibrary.PLSContentObjectGetType(
					handle,
					ref type
				)
			);
			return mapType.Map(type);
		}

		/// <summary>
		/// Factory that picks the wrapper subclass from the native type code. A zero handle returns
		/// null without calling the engine, so callers must expect null for an absent object.
		/// </summary>
		internal static ContentObject Create(IntPtr handle)
		{
			ContentObject contentObject = null;
			if (handle != IntPtr.Zero)
			{
				// The type is read from the engine rather than trusted from the caller, so the
				// wrapper always matches the native object.
				int type = 0;
				Exception.Test(
					PDFLibrary.PLSContentObjectGetType(
						handle,
						ref type
					)
				);
				// A mapped value with no case below leaves contentObject null, and null is
				// returned.
				switch (mapType.Map(type))
				{
					case Type.Text:
						contentObject = new TextObject(handle);
						break;
					case Type.Shape:
						contentObject = new ShapeObject(handle);
						break;
					case Type.Bitmap:
						contentObject = new BitmapObject(handle);
						break;
				}
			}
			return contentObject;
		}

		/// <summary>
		/// Returns the boundary rectangle of the content object.
		/// </summary>
		/// 
		/// <returns>The boundary rectangle of the content object.</returns>
		/// 
		public Rectangle<ContentSpace> GetRect()
		{
			double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
			Exception.Test(
				PDFLibrary.PLSContentObjectGetRect(
					handle,
					ref x1,
					ref y1,
					ref x2,
					ref y2
				)
			);
			return new Rectangle<ContentSpace>(x1, y1, x2, y2);
		}

		/// <summary>
		/// Gets or sets the transformation matrix.
		/// </summary>
		/// 
		/// <returns>The transformation matrix.</returns>
		/// 
		public Matrix<ContentSpace, PageSpace> Transformation
		{
			get
			{
				// Starts as the identity matrix, so an untouched output still reads as "no
				// transformation".
				double a = 1, b = 0, c = 0, d = 1, e = 0, f = 0;
				Exception.Test(
					PDFLibrary.PLSContentObjectGetTransformation(
						handle,
						ref a,
						ref b,
						ref c,
						ref d,
						ref e,
						ref f
					)
				);
				return new Matrix<ContentSpace, PageSpace>(a, b, c, d, e, f);
			}
			set
			{
				Exception.Test(
					PDFLibrary.PLSContentObjectSetTransformation(
						handle,
						value.A,
						value.B,
						value.C,
						value.D,
						value.E,
						value.F
					)
				);
			}
		}

		/// <summary>
		/// Translates the position by the given offset vector.
		/// </summary>
		/// 
		/// <param name="offset">
		/// The translation vector.
		/// </param>
		/// 
		public void Translate(Offset<ContentSpace> offset)
		{
			Exception.Test(
				PDFLibrary.PLSContentObjectTranslate(
					handle,
					offset.DX,
					offset.DY
				)
			);
		}

		/// <summary>
		/// Rotates the position.
		/// </summary>
		/// 
		/// <param name="angle">
		/// The angle.
		/// </param>
		/// 
		/// <param name="pivotPoint">
		/// The pivot point of rotation.
		/// </param>
		/// 
		public void Rotate(Angle<Degs> angle, Point<ContentSpace> pivotPoint)
		{
			Exception.Test(
				PDFLibrary.PLSContentObjectRotate(
					handle,
					angle.CW,
					pivotPoint.X,
					pivotPoint.Y
				)
			);
		}

		/// <summary>
		/// Scales the size.
		/// </summary>
		/// 
		/// <param name="sx">
		/// The horizontal scale ratio (x'/x).
		/// </param>
		/// 
		/// <param name="sy">
		/// The vertical scale ratio (y'/y).
		/// </param>
		/// 
		/// <param name="pivotPoint">
		/// The pivot point of scaling.
		/// </param>
		/// 
		public void Scale(double sx, double sy, Point<ContentSpace> pivotPoint)
		{
			Exception.Test(
				PDFLibrary.PLSContentObjectScale(
					handle,
					sx,
					sy,
					pivotPoint.X,
					pivotPoint.Y
				)
			);
		}

		/// <summary>
		/// Skews.
		/// </summary>
		/// 
		/// <param name="angleX">
		/// The horizontal skewing angle.
		/// </param>
		/// 
		/// <param name="angleY">
		/// The vertical skewing angle.
		/// </param>
		/// 
		/// <param name="pivotPoint">
		/// The pivot point of skewing.
		/// </param>
		/// 
		public void Skew(Angle<Degs> angleX, Angle<Degs> angleY, Point<ContentSpace> pivotPoint)
		{
			Exception.Test(
				PDFLibrary.PLSContentObjectSkew(
					handle,
					angleX.CW,
					angleY.CW,
					pivotPoint.X,
					pivotPoint.Y
				)
			);
		}

		/// <summary>
		/// Renders the content object.
		/// </summary>
		/// 
		/// <param name="bitmapWidth">
		/// The width of rendered bitmap, in pixels.
		/// </param>
		/// 
		/// <param name="bitmapHeight">
		/// The height of rendered bitmap, in pixels.
		/// </param>
		/// 
		/// <param name="colorModel">
		/// The color model of the rendered bitmap.
		/// </param>
		/// 
		/// <param name="colorSpace">
		/// The color space of the rendered bitmap.
		/// </param>
		/// 
		/// <param name="mediaColor">
		/// The media color value.
		/// </param>
		/// 
		/// <param name="bitmapRect">
		/// The page rectangle of the rendering.
		/// </param>
		/// 
		/// <param name="rotation">
		/// The rotation.
		/// </param>
		/// 
		/// <returns>The rendered bitmap.</returns>
		/// 
		public Bitmap Render(int bitmapWidth, int bitmapHeight, ColorModel colorModel, ColorSpace colorSpace, double[] mediaColor, Rectangle<PageSpace> bitmapRect, RightAngle<Degs> rotation)
		{
			// The engine allocates the bitmap and writes its handle here; the Bitmap wrapper takes
			// that handle as returned.
			IntPtr bitmap = System.IntPtr.Zero;
			Exception.Test(
				PDFLibrary.PLSContentObjectRender(
					handle,
					bitmapWidth,
					bitmapHeight,
					PDFLibrary.mapColorModel.Map(colorModel),
					PDFLibrary.mapColorSpace.Map(colorSpace),
					mediaColor,
					bitmapRect.X1,
					bitmapRect.Y1,
					bitmapRect.X2,
					bitmapRect.Y2,
					(int)rotation.CW,
					ref bitmap
				)
			);
			return new Bitmap(bitmap);
		}

		/// <summary>
		/// The cast throws InvalidCastException unless this instance really is a PathObject.
		/// </summary>
		private PathObject AsPathObject()
		{
			return (PathObject)this;
		}

		private BitmapObject AsBitmapObject()
		{
			return (BitmapObject)this;
		}
	}
}
