using System;

public abstract partial class PDFLibrary
{
	/// <summary>
	/// Represents a PDFLibrary page.
	/// </summary>
	public partial class Page : Object
	{

		/// <summary>
		/// Gets or sets the art box.
		/// <para>The art box defines the extent of the page's meaningful content</para>
		/// </summary>
		public Rectangle<PageSpace> ArtBox
		{
			get
			{
				// The four values are filled by reference from the native call. The zero
				// initialisation is only needed because ref arguments must be assigned first.
				double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
				Exception.Test(PDFLibrary.PLSPageGetArtBox(handle, ref x1, ref y1, ref x2, ref y2));

				return new Rectangle<PageSpace>(x1, y1, x2, y2);
			}
			set
			{
				// The corners are passed in X1, Y1, X2, Y2 order, matching the order the getter
				// reads back.
				Exception.Test(PDFLibrary.PLSPageSetArtBox(handle, value.X1, value.Y1, value.X2, value.Y2));
			}
		}

		/// <summary>
		/// Scales the page with the specified scales.
		/// </summary>
		/// <param name="sx">The scale for x-axis.</param>
		/// <param name="sy">The scale for y-axis.</param>
		public void Scale(double sx, double sy)
		{
			// Both factors go to the native side unchanged, and any failure code is raised through
			// Exception.Test.
			Exception.Test(PDFLibrary.PLSPageScale(handle, sx, sy));
		}

		/// <summary>
		/// Gets or sets the rotation.
		/// </summary>
		public RightAngle<Degs> Rotation
		{
			get
			{
				int cwDegs = 0;
				Exception.Test(PDFLibrary.PLSPageGetRotation(handle, ref cwDegs));

				// The native getter reports the angle clockwise, as the setter sends it, and the
				// second constructor argument marks the value as clockwise.
				return new RightAngle<Degs>(cwDegs, true);
			}
			set
			{
				// The setter sends the clockwise value truncated to an int. A right angle is whole
				// degrees, so the cast drops nothing for valid values.
				Exception.Test(PDFLibrary.PLSPageSetRotation(handle, (int)value.CW));
			}
		}


		/// <summary>
		/// Renders the page to bitmap.
		/// </summary>
		/// <param name="bitmapWidth">The width of bitmap.</param>
		/// <param name="bitmapHeight">The height of bitmap.</param>
		/// <param name="colorModel">The <see cref="ColorModel"/> of rendering. Only <see cref="ColorModel.Bitonal"/>,
		/// <see cref="ColorModel.Grayscale"/>, <see cref="ColorModel.RGBColor"/>, <see cref="ColorModel.RGBTrans"/>,
		/// <see cref="ColorModel.RGBAColor"/>, and <see cref="ColorModel.XMYK"/> are supported.</param>
		/// <param name="colorSpace">The <see cref="ColorSpace"/> of rendering.</param>
		/// <param name="mediaColor">The media color.</param>
		/// <param name="bitmapRect">The target rectangle of bitmap.</param>
		/// <param name="clipRect">The clipping rectangle.</param>
		/// <param name="rotation">The rotation.</param>
		/// <param name="clipRectAdjustment">The clip rectangle adjustment parameter.</param>
		/// <param name="renderFieldsAndAnnots">if set to <c>true</c> [render fields and annots].</param>
		/// <param name="progressMon">The progress monitor.</param>
		/// <returns><see cref="Bitmap"/></returns>
		public Bitmap Render(int bitmapWidth, int bitmapHeight, ColorModel colorModel, ColorSpace colorSpace, double[] mediaColor,
		                     Rectangle<PageSpace> bitmapRect, Rectangle<PageSpace> clipRect,
		                     RightAngle<Degs> rotation, ClipRectAdjustment clipRectAdjustment, bool renderFieldsAndAnnots,
		                     IProgressMonitor progressMon = null)
		{
			IntPtr bitmapHandle = IntPtr.Zero;
			// The adapter and delegate are created only when a monitor is given. With no monitor,
			// a null callback is passed and the native side renders without progress reports.
			ProgressMonitorAdapter adapter = (progressMon == null ? null : new ProgressMonitorAdapter(progressMon));
			// The delegate is held in a local that is passed to the native call, so it stays
			// referenced for the duration of that call.
			ProgressMonitorDelegate callback = (progressMon == null ? null : new ProgressMonitorDelegate(adapter.Callback));

			// Enum values are translated through the map objects rather than cast. This keeps the
			// managed enum order independent of the native numbering. The boolean is converted to
			// a 16-bit 0 or 1.
			Exception.Test(PDFLibrary.PLSPageRender(handle,
			                                        bitmapWidth, bitmapHeight, mapColorModel.Map(colorModel), mapColorSpace.Map(colorSpace),
			                                        mediaColor,
			                                        bitmapRect.X1, bitmapRect.Y1, bitmapRect.X2, bitmapRect.Y2,
			                                        clipRect.X1, clipRect.Y1, clipRect.X2, clipRect.Y2,
			                                        (int)rotation.CW,
			                                        mapClipRectAdjustment.Map(clipRectAdjustment), Convert.ToInt16(renderFieldsAndAnnots),
			                                        ref bitmapHandle, callback, IntPtr.Zero));

			// The returned Bitmap wraps the handle the native render produced.
			return new Bitmap(bitmapHandle);
		}

		/// <summary>
		/// Remove all the target strings in the clipRect.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		public void Redact(Rectangle<PageSpace> rect)
		{
			// The rectangle is given in page space as two corners.
			Exception.Test(PDFLibrary.PLSPageRedactContent(handle,
			                                               rect.X1, rect.Y1, rect.X2, rect.Y2));
		}

		/// <summary>
		/// Returns the number of all the content objects in the page.
		/// </summary>
		/// <returns>The number of all the content objects in the page.</returns>
		public int GetNumOfContentObjects()
		{
			// The count is filled by reference, and a failing status throws before the value is
			// returned.
			int numOfContentObjects = 0;
			Exception.Test(PDFLibrary.PLSPageGetNumOfContentObjects(handle, ref numOfContentObjects));

			return numOfContentObjects;
		}

		/// <summary>
		/// Gets the <see cref="ContentObject"/> in the specified index.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <returns><see cref="ContentObject"/></returns>
		public ContentObject GetContentObject(int contentObjNo)
		{
			// The single-element buffer is filled by the range call with a count of 1. This keeps
			// one native entry point for both the single and the range lookups.
			IntPtr[] handles = new IntPtr[1];
			handles[0] = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetContentObjects(handle, contentObjNo, 1, handles));

			return ContentObject.Create(handles[0]);
		}

		/// <summary>
		/// Gets the <see cref="ContentObject"/> array in the specified range.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <param name="numOfContentObjects">The number of <see cref="ContentObject"/> to return</param>
		/// <returns>If specified numOfContentObjects is out of range of "all objects" array, fewer items are returned.</returns>
		public ContentObject[] GetContentObjects(int contentObjNo, int numOfContentObjects)
		{
			// The managed array always has the requested length. If the native side fills fewer
			// handles, the remaining slots keep IntPtr.Zero and are still passed to
			// ContentObject.Create.
			ContentObject[] contentObjectArray = new ContentObject[numOfContentObjects];
			IntPtr[] handles = new IntPtr[numOfContentObjects];

			// The zeroing makes unfilled slots recognisable as IntPtr.Zero after the native call.
			// A new IntPtr array is already zero, so the loop only restates that.
			for(int i = 0; i < numOfContentObjects; ++i)
			{
				handles[i] = IntPtr.Zero;
			}

			Exception.Test(PDFLibrary.PLSPageGetContentObjects(handle, contentObjNo, numOfContentObjects, handles));

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				contentObjectArray[i] = ContentObject.Create(handles[i]);
			}

			return contentObjectArray;
		}
		/// <summary>
		/// Gets all the <see cref="ContentObject"/>s in the page.
		/// </summary>
		/// <returns>An array of <see cref="ContentObject"/></returns>
		public ContentObject[] GetContentObjects()
		{
			IntPtr arrayPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAllContentObjects(handle, ref arrayPtr));

			// The native side returns one pointer to a whole list. ToHandles turns it into a
			// managed handle array whose length decides the result size, so an empty page yields
			// an empty array.
			IntPtr[] handles = ToHandles(arrayPtr);

			ContentObject[] contentObjectArray = new ContentObject[handles.Length];

			for(int i = 0; i < handles.Length; ++i)
			{
				// ContentObject.Create is used here instead of a constructor, so the concrete
				// wrapper type is chosen from the handle.
				contentObjectArray[i] = ContentObject.Create(handles[i]);
			}

			return contentObjectArray;

		}

		/// <summary>
		/// Returns the number of all the text objects (actually <see cref="TextObject"/>) in the page.
		/// </summary>
		/// <returns>The number of all the text objects in the page.</returns>
		public int GetNumOfTextObjects()
		{
			int numOfTextObject = 0;
			Exception.Test(PDFLibrary.PLSPageGetNumOfTextObjects(handle, ref numOfTextObject));

			return numOfTextObject;
		}
		/// <summary>
		/// Gets the text object in the specified index.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <returns><see cref="TextObject"/></returns>
		public TextObject GetTextObject(int contentObjNo)
		{
			IntPtr[] handles = new IntPtr[1];
			handles[0] = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetTextObjects(handle, contentObjNo, 1, handles));

			return new TextObject(handles[0]);
		}

		/// <summary>
		/// Gets the text object array in the specified range.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <param name="numOfContentObjects">The number of <see cref="TextObject"/> to return</param>
		/// <returns>If specified numOfContentObjects is out of range of "all objects" array, fewer items are returned.</returns>
		public TextObject[] GetTextObjects(int contentObjNo, int numOfContentObjects)
		{
			// The result always has numOfContentObjects entries. Entries the native side did not
			// fill wrap IntPtr.Zero.
			TextObject[] textObjectArray = new TextObject[numOfContentObjects];
			IntPtr[] handles = new IntPtr[numOfContentObjects];

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				handles[i] = IntPtr.Zero;
			}

			Exception.Test(PDFLibrary.PLSPageGetTextObjects(handle, contentObjNo, numOfContentObjects, handles));

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				// Text objects are wrapped directly with the TextObject constructor, unlike the
				// generic content list, which goes through a factory.
				textObjectArray[i] = new TextObject(handles[i]);
			}

			return textObjectArray;
		}
		/// <summary>
		/// Gets all the <see cref="TextObject"/>s in the page.
		/// </summary>
		/// <returns>An array of <see cref="TextObject"/></returns>
		public TextObject[] GetTextObjects()
		{
			IntPtr arrayPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAllTextObjects(handle, ref arrayPtr));

			IntPtr[] handles = ToHandles(arrayPtr);

			TextObject[] textObjectArray = new TextObject[handles.Length];

			for(int i = 0; i < handles.Length; ++i)
			{
				textObjectArray[i] = new TextObject(handles[i]);
			}

			return textObjectArray;

		}

		/// <summary>
		/// Creates a <see cref="TextObject"/>.
		/// </summary>
		/// <param name="nextContentObj">The next content object. 
		/// If non-<code>null</code>, the content stream of page is manipulated to have a relationship 
		/// in which the content object <param name="nextContentObj"></param> comes next to 
		/// the content object <see cref="TextObject"/> to be created.
		/// Otherwise, the new text object is stored at the end of the content stream of page.</param>
		/// <param name="transMatrix">The transformation matrix, called text matrix, transforming the content space
		/// into the page space.</param>
		/// <param name="text">The string</param>
		/// <param name="font">The <see cref="PDFFont"/> to represent the string</param>
		/// <param name="fontSize">The size of the font</param>
		/// <returns><see cref="TextObject"/></returns>
		public TextObject CreateTextObject(ContentObject nextContentObj, Matrix<ContentSpace, PageSpace> transMatrix, string text, PDFFont font, double fontSize)
		{
			IntPtr textObjectPtr = IntPtr.Zero;
			IntPtr nextObjectPtr = IntPtr.Zero;

			// A null nextContentObj leaves IntPtr.Zero, which asks for the new object to be
			// appended at the end of the content stream. Otherwise the new object is inserted
			// before the given one.
			if(nextContentObj != null)
			{
				nextObjectPtr = nextContentObj.handle;
			}

			// The matrix is passed as its six components A to F, in that order. The font is passed
			// by handle, so font must not be null.
			Exception.Test(PDFLibrary.PLSPageCreateTextObject(handle, nextObjectPtr,
															  transMatrix.A, transMatrix.B, transMatrix.C,
															  transMatrix.D, transMatrix.E, transMatrix.F,
															  text, font.handle, fontSize, ref textObjectPtr));

			return new TextObject(textObjectPtr);
		}

		/// <summary>
		/// Returns the number of all the shape objects (actually <see cref="ShapeObject"/>) in the page.
		/// </summary>
		/// <returns>The number of all the shape objects in the page.</returns>
		public int GetNumOfShapeObjects()
		{
			int numOfShapeObject = 0;
			Exception.Test(PDFLibrary.PLSPageGetNumOfShapeObjects(handle, ref numOfShapeObject));

			return numOfShapeObject;
		}
		/// <summary>
		/// Gets the shape object in the specified index.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <returns><see cref="ShapeObject"/></returns>
		public ShapeObject GetShapeObject(int contentObjNo)
		{
			IntPtr[] handles = new IntPtr[1];
			handles[0] = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetShapeObjects(handle, contentObjNo, 1, handles));

			return new ShapeObject(handles[0]);
		}

		/// <summary>
		/// Gets the shape object array in the specified range.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <param name="numOfContentObjects">The number of <see cref="ShapeObject"/> to return</param>
		/// <returns>If specified numOfContentObjects is out of range of "all objects" array, fewer items are returned.</returns>
		public ShapeObject[] GetShapeObjects(int contentObjNo, int numOfContentObjects)
		{
			// The result always has numOfContentObjects entries. Entries the native side did not
			// fill wrap IntPtr.Zero.
			ShapeObject[] shapeObjectArray = new ShapeObject[numOfContentObjects];
			IntPtr[] handles = new IntPtr[numOfContentObjects];

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				handles[i] = IntPtr.Zero;
			}

			Exception.Test(PDFLibrary.PLSPageGetShapeObjects(handle, contentObjNo, numOfContentObjects, handles));

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				shapeObjectArray[i] = new ShapeObject(handles[i]);
			}

			return shapeObjectArray;
		}
		/// <summary>
		/// Gets all the <see cref="ShapeObject"/>s in the page.
		/// </summary>
		/// <returns>An array of <see cref="ShapeObject"/></returns>
		public ShapeObject[] GetShapeObjects()
		{
			IntPtr arrayPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAllShapeObjects(handle, ref arrayPtr));

			IntPtr[] handles = ToHandles(arrayPtr);

			ShapeObject[] shapeObjectArray = new ShapeObject[handles.Length];

			for(int i = 0; i < handles.Length; ++i)
			{
				shapeObjectArray[i] = new ShapeObject(handles[i]);
			}

			return shapeObjectArray;

		}

		/// <summary>
		/// Creates a <see cref="ShapeObject"/>.
		/// </summary>
		/// <param name="nextContentObj">The next content object. 
		/// If non-<code>null</code>, the content stream of page is manipulated to have a relationship 
		/// in which the content object <param name="nextContentObj"></param> comes next to 
		/// the content object <see cref="ShapeObject"/> to be created.
		/// Otherwise, the new shape object is stored at the end of the content stream of page.</param>
		/// <param name="transMatrix">The transformation matrix, called current transformation matrix(CTM), transforming
		/// the content space into the page space.</param>
		/// <param name="curves">The array of <see cref="Curve"/>, which represents a path</param>
		/// <returns><see cref="ShapeObject"/></returns>
		public ShapeObject CreateShapeObject(ContentObject nextContentObj, Matrix<ContentSpace, PageSpace> transMatrix, Curve<PageSpace>[] curves, PathObject.StrokeModeType strokeMode, PathObject.FillModeType fillMode)
		{
			// Only a non-null one-dimensional array is accepted. An empty array passes this check
			// and reaches the native call with a segment count of zero.
			if(curves == null || curves.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}

			// Four points of two coordinates each per curve, so 3 curves need 3 * 4 * 2 = 24
			// doubles. The count passed to the native call is curves.Length, not the array length.
			double[] controlPoints = new double[curves.Length * 4 * 2];

			for(int i = 0; i < curves.Length; ++i)
			{
				// Each curve takes eight doubles in the order P1, C1, C2, P2, each as an X then Y
				// pair. For curve 1 the block starts at index 8, so C2.Y lands at 8 + 2*2 + 1 =
				// 13.
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = curves[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = curves[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = curves[i].C1.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = curves[i].C1.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = curves[i].C2.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = curves[i].C2.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = curves[i].P2.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = curves[i].P2.Y;
			}

			IntPtr shapeObjectPtr = IntPtr.Zero;
			IntPtr nextObjectPtr = IntPtr.Zero;

			// A null nextContentObj leaves IntPtr.Zero, which appends the shape. Otherwise it is
			// placed before the given object.
			if(nextContentObj != null)
			{
				nextObjectPtr = nextContentObj.handle;
			}

			Exception.Test(PDFLibrary.PLSPageCreateShapeObject(handle, nextObjectPtr,
															   transMatrix.A, transMatrix.B, transMatrix.C,
															   transMatrix.D, transMatrix.E, transMatrix.F,
															   controlPoints, curves.Length,
															   PathObject.mapStrokeModeType.Map(strokeMode), PathObject.mapFillModeType.Map(fillMode),
															   ref shapeObjectPtr));

			return new ShapeObject(shapeObjectPtr);
		}

		/// <summary>
		/// Creates a <see cref="ShapeObject"/>.
		/// </summary>
		/// <param name="nextContentObj">The next content object. 
		/// If non-<code>null</code>, the content stream of page is manipulated to have a relationship 
		/// in which the content object <param name="nextContentObj"></param> comes next to 
		/// the content object <see cref="ShapeObject"/> to be created.
		/// Otherwise, the new shape object is stored at the end of the content stream of page.</param>
		/// <param name="transMatrix">The transformation matrix, called current transformation matrix(CTM), transforming
		/// the content space into the page space.</param>
		/// <param name="lines">The array of <see cref="Line"/>, which represents a path</param>
		/// <returns><see cref="ShapeObject"/></returns>
		public ShapeObject CreateShapeObject(ContentObject nextContentObj, Matrix<ContentSpace, PageSpace> transMatrix, Line<PageSpace>[] lines, PathObject.StrokeModeType strokeMode, PathObject.FillModeType fillMode)
		{
			// Only a non-null one-dimensional array is accepted. An empty array passes this check
			// and reaches the native call with a segment count of zero.
			if(lines == null || lines.Rank != 1)
			{
				throw new ArgumentException("Wrong argument value");
			}

			// Same layout as the curve overload: 3 lines give 24 doubles, and lines.Length is
			// passed as the segment count.
			double[] controlPoints = new double[lines.Length * 4 * 2];

			for(int i = 0; i < lines.Length; ++i)
			{
				// A line is sent as a cubic curve whose first control point equals P1 and whose
				// second equals P2. That makes the curve a straight segment from P1 to P2, so the
				// native call can use the same eight-doubles-per-segment layout as curves.
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = lines[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = lines[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = lines[i].P1.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = lines[i].P1.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = lines[i].P2.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = lines[i].P2.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = lines[i].P2.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = lines[i].P2.Y;
			}

			IntPtr shapeObjectPtr = IntPtr.Zero;
			IntPtr nextObjectPtr = IntPtr.Zero;

			if(nextContentObj != null)
			{
				nextObjectPtr = nextContentObj.handle;
			}

			Exception.Test(PDFLibrary.PLSPageCreateShapeObject(handle, nextObjectPtr,
															   transMatrix.A, transMatrix.B, transMatrix.C,
															   transMatrix.D, transMatrix.E, transMatrix.F,
															   controlPoints, lines.Length,
															   PathObject.mapStrokeModeType.Map(strokeMode), PathObject.mapFillModeType.Map(fillMode),
															   ref shapeObjectPtr));

			return new ShapeObject(shapeObjectPtr);
		}

		/// <summary>
		/// Returns the number of all the bitmap objects (actually <see cref="BitmapObject"/>) in the page.
		/// </summary>
		/// <returns>The number of all the bitmap objects in the page.</returns>
		public int GetNumOfBitmapObjects()
		{
			int numOfBitmapObject = 0;
			Exception.Test(PDFLibrary.PLSPageGetNumOfBitmapObjects(handle, ref numOfBitmapObject));

			return numOfBitmapObject;
		}
		/// <summary>
		/// Gets the bitmap object in the specified index.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <returns><see cref="BitmapObject"/></returns>
		public BitmapObject GetBitmapObject(int contentObjNo)
		{
			IntPtr[] handles = new IntPtr[1];
			handles[0] = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetBitmapObjects(handle, contentObjNo, 1, handles));

			return new BitmapObject(handles[0]);
		}

		/// <summary>
		/// Gets the bitmap object array in the specified range.
		/// </summary>
		/// <param name="contentObjNo">The index from which to start (the first index is 0)</param>
		/// <param name="numOfContentObjects">The number of <see cref="BitmapObject"/> to return</param>
		/// <returns>If specified numOfContentObjects is out of range of "all objects" array, fewer items are returned.</returns>
		public BitmapObject[] GetBitmapObjects(int contentObjNo, int numOfContentObjects)
		{
			// The result always has numOfContentObjects entries. Entries the native side did not
			// fill wrap IntPtr.Zero.
			BitmapObject[] bitmapObjectArray = new BitmapObject[numOfContentObjects];
			IntPtr[] handles = new IntPtr[numOfContentObjects];

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				handles[i] = IntPtr.Zero;
			}

			Exception.Test(PDFLibrary.PLSPageGetBitmapObjects(handle, contentObjNo, numOfContentObjects, handles));

			for(int i = 0; i < numOfContentObjects; ++i)
			{
				bitmapObjectArray[i] = new BitmapObject(handles[i]);
			}

			return bitmapObjectArray;
		}
		/// <summary>
		/// Gets all the <see cref="BitmapObject"/>s in the page.
		/// </summary>
		/// <returns>An array of <see cref="BitmapObject"/></returns>
		public BitmapObject[] GetBitmapObjects()
		{
			IntPtr arrayPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAllBitmapObjects(handle, ref arrayPtr));

			IntPtr[] handles = ToHandles(arrayPtr);

			BitmapObject[] bitmapObjectArray = new BitmapObject[handles.Length];

			for(int i = 0; i < handles.Length; ++i)
			{
				bitmapObjectArray[i] = new BitmapObject(handles[i]);
			}

			return bitmapObjectArray;

		}

		/// <summary>
		/// Creates a <see cref="BitmapObject"/>.
		/// </summary>
		/// <param name="nextContentObj">The next content object. 
		/// If non-<code>null</code>, the content stream of page is manipulated to have a relationship 
		/// in which the content object <param name="nextContentObj"></param> comes next to 
		/// the content object <see cref="BitmapObject"/> to be created.
		/// Otherwise, the new bitmap object is stored at the end of the content stream of page.</param>
		/// <param name="transMatrix">The transformation matrix, called current transformation matrix(CTM), transforming
		/// the content space into the page space.</param>
		/// <param name="bitmap">The <see cref="PDFBitmap"/> to represent the bitmap</param>
		/// <returns><see cref="BitmapObject"/></returns>
		public BitmapObject CreateBitmapObject(ContentObject nextContentObj, Matrix<ContentSpace, PageSpace> transMatrix, PDFBitmap bitmap)
		{
			IntPtr bitmapObjectPtr = IntPtr.Zero;
			IntPtr nextObjectPtr = IntPtr.Zero;

			// A null nextContentObj leaves IntPtr.Zero, which appends the bitmap object. Otherwise
			// it is placed before the given object.
			if(nextContentObj != null)
			{
				nextObjectPtr = nextContentObj.handle;
			}

			// The matrix is passed as its six components A to F. The bitmap is passed by handle,
			// so bitmap must not be null.
			Exception.Test(PDFLibrary.PLSPageCreateBitmapObject(handle, nextObjectPtr,
																transMatrix.A, transMatrix.B, transMatrix.C,
																transMatrix.D, transMatrix.E, transMatrix.F,
																bitmap.handle, ref bitmapObjectPtr));

			return new BitmapObject(bitmapObjectPtr);
		}

		/// <summary>
		/// Deletes the content object.
		/// </summary>
		/// <param name="contentObject"><see cref="ContentObject"/> to delete</param>
		public void DeleteObject(ContentObject contentObject)
		{
			// Deletion goes through the batch call with a one-element handle array. The page
			// handle is not passed, so the object is identified only by its own handle.
			Exception.Test(PDFLibrary.PLSDeleteContentObjects(new IntPtr[1]{contentObject.handle}, 1));
		}

		/// <summary> 
		/// Deletes the content objects.
		/// </summary>
		/// <param name="contentObjects">An array of <see cref="ContentObject"/> to be deleted</param>
		public void DeleteObjects(ContentObject[] contentObjects)
		{
			// Handles are copied out in array order. A null element throws before anything is
			// deleted, and an empty array sends a count of zero.
			int num = contentObjects.Length;
			IntPtr[] handles = new IntPtr[num];

			for(int i = 0; i < num; ++i)
			{
				handles[i] = contentObjects[i].handle;
			}

			Exception.Test(PDFLibrary.PLSDeleteContentObjects(handles, num));
		}

		/// <summary>
		/// Creates a <see cref="Destination"/>.
		/// </summary>
		/// <param name="type">The <see cref="Destination.Type"/> of destination. Note that this method supports
		/// only two types: <see cref="Destination.Type.XYZ"/> and <see cref="Destination.Type.FitR"/>.</param>
		/// <param name="left">The left parameter</param>
		/// <param name="bottom">The bottom parameter</param>
		/// <param name="right">The right parameter. Only used for <see cref="Destination.Type.FitR"/></param>
		/// <param name="top">The top parameter</param>
		/// <param name="zoom">The zoom parameter. Only used for <see cref="Destination.Type.XYZ"/></param>
		/// <returns><see cref="Destination"/></returns>
		public Destination CreateExplicitDest(Destination.Type type, double left, double bottom, double right, double top, double zoom)
		{
			IntPtr destinationPtr = IntPtr.Zero;

			// The type is translated through the map. All five numbers are always sent, and the
			// native side reads the ones that match the destination type.
			Exception.Test(PDFLibrary.PLSPageCreateExplicitDest(handle, Destination.mapType.Map(type),
																left, bottom,
																right, top,
																zoom,
																ref destinationPtr));

			return new Destination(destinationPtr);
		}

		/// <summary>
		/// Returns the number of all the annotation objects in the page.
		/// </summary>
		/// <returns>The number of all the annotation objects in the page.</returns>
		public int GetNumOfAnnots()
		{
			int numOfAnnots = 0;
			Exception.Test(PDFLibrary.PLSPageGetNumOfAnnots(handle, ref numOfAnnots));

			return numOfAnnots;
		}

		/// <summary>
		/// Gets the annotation object in the specified index.
		/// </summary>
		/// <param name="annotNo">The index from which to start (the first index is 0)</param>
		/// <returns><see cref="Annotation"/></returns>
		public Annotation GetAnnot(int annotNo)
		{
			IntPtr[] handles = new IntPtr[1];
			handles[0] = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAnnots(handle, annotNo, 1, handles));

			// Annotation.Create picks the annotation wrapper type from the handle.
			return Annotation.Create(handles[0]);
		}

		/// <summary>
		/// Gets the annotation object array in the specified range.
		/// </summary>
		/// <param name="annotNo">The index from which to start (the first index is 0)</param>
		/// <param name="numOfAnnots">The number of <see cref="Annotation"/> to return</param>
		/// <returns>If specified numOfAnnots is out of range of "all annotations" array, fewer items are returned.</returns>
		public Annotation[] GetAnnots(int annotNo, int numOfAnnots)
		{
			// The result always has numOfAnnots entries. Entries the native side did not fill wrap
			// IntPtr.Zero through Annotation.Create.
			Annotation[] annotArray = new Annotation[numOfAnnots];
			IntPtr[] handles = new IntPtr[numOfAnnots];

			for(int i = 0; i < numOfAnnots; ++i)
			{
				handles[i] = IntPtr.Zero;
			}

			Exception.Test(PDFLibrary.PLSPageGetAnnots(handle, annotNo, numOfAnnots, handles));

			for(int i = 0; i < numOfAnnots; ++i)
			{
				annotArray[i] = Annotation.Create(handles[i]);
			}

			return annotArray;
		}

		/// <summary>
		/// Gets all the <see cref="Annotation"/>s in the page.
		/// </summary>
		/// <returns>An array of <see cref="Annotation"/></returns>
		public Annotation[] GetAnnots()
		{
			IntPtr arrayPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageGetAllAnnots(handle, ref arrayPtr));

			IntPtr[] handles = ToHandles(arrayPtr);

			Annotation[] annotArray = new Annotation[handles.Length];

			for(int i = 0; i < handles.Length; ++i)
			{
				annotArray[i] = Annotation.Create(handles[i]);
			}

			return annotArray;

		}

		/// <summary>
		/// Creates a <see cref="LinkAnnot"/>.
		/// </summary>
		/// <param name="quadrilaterals">The array of <see cref="Annotation.Quadrilateral"/>. The size of array could be greater than or equal to 1.</param>
		/// <param name="dest"><see cref="Destination"/></param>
		/// <param name="name">The name of annotation. Note that the name should be unique in the document.</param>
		/// <returns><see cref="LinkAnnot"/></returns>
		public LinkAnnot CreateRootLinkAnnot(Annotation.Quadrilateral[] quadrilaterals, Destination dest, string name)
		{
			IntPtr linkAnnotPtr = IntPtr.Zero;
			// Each quadrilateral is packed as P1, P2, P3, P4 with X before Y, eight doubles per
			// quadrilateral. Two quadrilaterals give 16 doubles, and the second starts at index 8.
			double[] controlPoints = new double[quadrilaterals.Length * 4 * 2];

			for(int i = 0; i < quadrilaterals.Length; ++i)
			{
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = quadrilaterals[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = quadrilaterals[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = quadrilaterals[i].P2.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = quadrilaterals[i].P2.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = quadrilaterals[i].P3.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = quadrilaterals[i].P3.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = quadrilaterals[i].P4.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = quadrilaterals[i].P4.Y;
			}

			// The destination handle goes in the destination slot and the action slot gets
			// IntPtr.Zero. The action overload below fills the slots the other way round, so
			// exactly one of the two is set.
			Exception.Test(PDFLibrary.PLSPageCreateRootLinkAnnot(handle, controlPoints,
																 quadrilaterals.Length,
																 dest.handle, IntPtr.Zero, name,
																 ref linkAnnotPtr));

			return new LinkAnnot(linkAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="LinkAnnot"/>.
		/// </summary>
		/// <param name="quadrilaterals">The array of <see cref="Annotation.Quadrilateral"/>. The size of array could be greater than or equal to 1.</param>
		/// <param name="action"><see cref="Action"/></param>
		/// <param name="name">The name of annotation. Note that the name should be unique in the document.</param>
		/// <returns><see cref="LinkAnnot"/></returns>
		public LinkAnnot CreateRootLinkAnnot(Annotation.Quadrilateral[] quadrilaterals, Action action, string name)
		{
			IntPtr linkAnnotPtr = IntPtr.Zero;
			double[] controlPoints = new double[quadrilaterals.Length * 4 * 2];

			for(int i = 0; i < quadrilaterals.Length; ++i)
			{
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = quadrilaterals[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = quadrilaterals[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = quadrilaterals[i].P2.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = quadrilaterals[i].P2.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = quadrilaterals[i].P3.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = quadrilaterals[i].P3.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = quadrilaterals[i].P4.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = quadrilaterals[i].P4.Y;
			}

			// The destination slot gets IntPtr.Zero and the action handle goes in the action slot,
			// mirroring the destination overload.
			Exception.Test(PDFLibrary.PLSPageCreateRootLinkAnnot(handle, controlPoints,
																 quadrilaterals.Length,
																 IntPtr.Zero, action.handle,  name,
																 ref linkAnnotPtr));

			return new LinkAnnot(linkAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="PopupAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="PopupAnnot"/></returns>
		public PopupAnnot CreateRootPopupAnnot(Rectangle<PageSpace> rect, string name)
		{
			IntPtr popupAnnotPtr = IntPtr.Zero;

			// The rectangle is passed as two corners in page space, followed by the annotation
			// name.
			Exception.Test(PDFLibrary.PLSPageCreateRootPopupAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																  name,
																  ref popupAnnotPtr));

			return new PopupAnnot(popupAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="WatermarkAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="pdfBitmap"><see cref="PDFBitmap"/></param>
		/// <param name="bitmapWidth">The width of bitmap</param>
		/// <param name="bitmapHeight">The height of bitmap</param>
		/// <param name="angle"><see cref="Angle"/></param>
		/// <param name="opacity">The opacity</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="WatermarkAnnot"/></returns>
		public WatermarkAnnot CreateRootWatermarkAnnot(Rectangle<PageSpace> rect, PDFBitmap pdfBitmap, double bitmapWidth, double bitmapHeight, Angle<Degs> angle, double opacity, string name)
		{
			IntPtr watermarkAnnotPtr = IntPtr.Zero;

			// The angle is sent in clockwise degrees. The bitmap is passed by handle, so pdfBitmap
			// must not be null.
			Exception.Test(PDFLibrary.PLSPageCreateRootWatermarkAnnotFromPDFBitmap(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																				   pdfBitmap.handle,
																				   bitmapWidth, bitmapHeight,
																				   angle.CW,
																				   opacity,
																				   name,
																				   ref watermarkAnnotPtr));

			return new WatermarkAnnot(watermarkAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="WatermarkAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="text">The string to place in the watermark.</param>
		/// <param name="font">The font</param>
		/// <param name="fontSize">The font size</param>
		/// <param name="color"><see cref="RGB"/></param>
		/// <param name="alignment">The <see cref="WatermarkAnnot.Alignment"/></param>
		/// <param name="lineSpacing">The linespacing</param>
		/// <param name="angle"><see cref="Angle"/></param>
		/// <param name="opacity">The opacity.</param>
		/// <param name="name">The name of annotation</param>
		/// <returns><see cref="WatermarkAnnot"/></returns>
		public WatermarkAnnot CreateRootWatermarkAnnot(Rectangle<PageSpace> rect, string text, PDFFont font, double fontSize, RGB color, WatermarkAnnot.Alignment alignment, double lineSpacing, Angle<Degs> angle, double opacity, string name)
		{
			IntPtr watermarkAnnotPtr = IntPtr.Zero;

			// The colour is sent as three separate R, G, B components, the alignment goes through
			// its map, and the angle is sent clockwise.
			Exception.Test(PDFLibrary.PLSPageCreateRootWatermarkAnnotFromText(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																			  text,
																			  font.handle, fontSize,
																			  color.R, color.G, color.B,
																			  WatermarkAnnot.mapAlignment.Map(alignment),
																			  lineSpacing, angle.CW,
																			  opacity,
																			  name,
																			  ref watermarkAnnotPtr));

			return new WatermarkAnnot(watermarkAnnotPtr);
		}



		/// <summary>
		/// Creates a <see cref="StickyNoteAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="StickyNoteAnnot"/></returns>
		public StickyNoteAnnot CreateRootStickyNoteAnnot(PDFLibrary.Rectangle<PageSpace> rect, string name)
		{
			IntPtr stickyNoteAnnotPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageCreateRootStickyNoteAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2, 
																	   name,
																	   ref stickyNoteAnnotPtr));

			return new StickyNoteAnnot(stickyNoteAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="LineAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="LineAnnot"/></returns>
		public LineAnnot CreateRootLineAnnot(PDFLibrary.Rectangle<PageSpace> rect, string name)
		{
			IntPtr lineAnnotPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageCreateRootLineAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																 name,
																 ref lineAnnotPtr));

			return new LineAnnot(lineAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="SquareAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="SquareAnnot"/></returns>
		public SquareAnnot CreateRootSquareAnnot(PDFLibrary.Rectangle<PageSpace> rect, string name)
		{
			IntPtr squareAnnotPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageCreateRootSquareAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																   name,
																   ref squareAnnotPtr));

			return new SquareAnnot(squareAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="CircleAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="name">The name of annotation</param>
		/// <returns><see cref="CircleAnnot"/></returns>
		public CircleAnnot CreateRootCircleAnnot(PDFLibrary.Rectangle<PageSpace> rect, string name)
		{
			IntPtr circleAnnotPtr = IntPtr.Zero;

			Exception.Test(PDFLibrary.PLSPageCreateRootCircleAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																   name,
																   ref circleAnnotPtr));

			return new CircleAnnot(circleAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="PolygonAnnot"/>.
		/// </summary>
		/// <param name="points">The array of <see cref="Point"/>, whose length should be greater than or equal to 3.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="PolygonAnnot"/></returns>
		public PolygonAnnot CreateRootPolygonAnnot(Point<PageSpace>[] points, string name)
		{
			IntPtr polygonAnnotPtr = IntPtr.Zero;

			int count = points.Length;
			// Vertices are flattened as X, Y pairs, so point i sits at 2*i and 2*i+1. Three points
			// give six doubles, and the count passed is the point count, not the array length.
			double[] verticesArray = new double[count * 2];
			for(int i = 0; i < count; ++i)
			{
				verticesArray[2 * i] = points[i].X;
				verticesArray[2 * i + 1] = points[i].Y;
			}

			Exception.Test(PDFLibrary.PLSPageCreateRootPolygonAnnot(handle, verticesArray, count,
																	name,
																	ref polygonAnnotPtr));

			return new PolygonAnnot(polygonAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="PolyLineAnnot"/>.
		/// </summary>
		/// <param name="points">The array of <see cref="Point"/>, whose length should be greater than or equal to 3.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="PolyLineAnnot"/></returns>
		public PolyLineAnnot CreateRootPolyLineAnnot(Point<PageSpace>[] points, string name)
		{
			IntPtr polyLineAnnotPtr = IntPtr.Zero;

			int count = points.Length;
			// Vertices are flattened as X, Y pairs, so point i sits at 2*i and 2*i+1. The count
			// passed is the number of points.
			double[] verticesArray = new double[count * 2];
			for(int i = 0; i < count; ++i)
			{
				verticesArray[2 * i] = points[i].X;
				verticesArray[2 * i + 1] = points[i].Y;
			}

			Exception.Test(PDFLibrary.PLSPageCreateRootPolyLineAnnot(handle, verticesArray, count,
																	 name,
																	 ref polyLineAnnotPtr));

			return new PolyLineAnnot(polyLineAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="StampAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="iconName">The name of icon that shall be used in displaying the annotation. The name should be one of "Approved", "AsIs", "Confidential", "Departmental", "Draft", "Experimental", "Expired", "Final", "ForComment", "ForPublicRelease", "NotApproved", "NotForPublicRelease", "Sold", "TopSecret".</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="StampAnnot"/></returns>
		public StampAnnot CreateRootStampAnnot(PDFLibrary.Rectangle<PageSpace> rect, string iconName, string name)
		{
			IntPtr stampAnnotPtr = IntPtr.Zero;

			// The icon name is passed to the native side as given, with no check here.
			Exception.Test(PDFLibrary.PLSPageCreateRootStampAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																  iconName,
																  name,
																  ref stampAnnotPtr));

			return new StampAnnot(stampAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="InkAnnot"/>.
		/// </summary>
		/// <param name="points">The array of <see cref="Point"/>, whose length should be greater than or equal to 3.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="InkAnnot"/></returns>
		public InkAnnot CreateRootInkAnnot(Point<PageSpace>[] points, string name)
		{
			IntPtr inkAnnotPtr = IntPtr.Zero;

			int count = points.Length;
			// Vertices are flattened as X, Y pairs, so point i sits at 2*i and 2*i+1. The count
			// passed is the number of points.
			double[] verticesArray = new double[count * 2];
			for(int i = 0; i < count; ++i)
			{
				verticesArray[2 * i] = points[i].X;
				verticesArray[2 * i + 1] = points[i].Y;
			}

			Exception.Test(PDFLibrary.PLSPageCreateRootInkAnnot(handle, verticesArray, count,
																name,
																ref inkAnnotPtr));

			return new InkAnnot(inkAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="FileAttachmentAnnot"/>.
		/// </summary>
		/// <param name="rect"><see cref="Rectangle"/></param>
		/// <param name="filePath">The path for embedded file stream.</param>
		/// <param name="fileDescription">The description of embedded file stream.</param>
		/// <param name="name">The name of annotation</param>
		/// <returns><see cref="FileAttachmentAnnot"/></returns>
		public FileAttachmentAnnot CreateRootFileAttachmentAnnot(PDFLibrary.Rectangle<PageSpace> rect, string filePath, string fileDescription, string name)
		{
			IntPtr fileAttachmentAnnotPtr = IntPtr.Zero;

			// The file path is passed to the native side as a string. Reading the file happens on
			// the native side.
			Exception.Test(PDFLibrary.PLSPageCreateRootFileAttachmentAnnot(handle, rect.X1, rect.Y1, rect.X2, rect.Y2,
																		   filePath, fileDescription,
																		   name,
																		   ref fileAttachmentAnnotPtr));

			return new FileAttachmentAnnot(fileAttachmentAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="HighlightAnnot"/>.
		/// </summary>
		/// <param name="quadrilaterals">The array of <see cref="Annotation.Quadrilateral"/>. The size of array could be greater than or equal to 1.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="HighlightAnnot"/></returns>
		public HighlightAnnot CreateRootHighlightAnnot(Annotation.Quadrilateral[] quadrilaterals, string name)
		{
			IntPtr highlightAnnotPtr = IntPtr.Zero;
			// Same eight-doubles-per-quadrilateral layout as the link annotations, in P1..P4
			// order.
			double[] controlPoints = new double[quadrilaterals.Length * 4 * 2];

			for(int i = 0; i < quadrilaterals.Length; ++i)
			{
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = quadrilaterals[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = quadrilaterals[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = quadrilaterals[i].P2.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = quadrilaterals[i].P2.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = quadrilaterals[i].P3.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = quadrilaterals[i].P3.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = quadrilaterals[i].P4.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = quadrilaterals[i].P4.Y;
			}
			Exception.Test(PDFLibrary.PLSPageCreateRootHighlightAnnot(handle, controlPoints,
																	  quadrilaterals.Length,
																	  name,
																	  ref highlightAnnotPtr));

			return new HighlightAnnot(highlightAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="UnderlineAnnot"/>.
		/// </summary>
		/// <param name="quadrilaterals">The array of <see cref="Annotation.Quadrilateral"/>. The size of array could be greater than or equal to 1.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="UnderlineAnnot"/></returns>
		public UnderlineAnnot CreateRootUnderlineAnnot(Annotation.Quadrilateral[] quadrilaterals, string name)
		{
			IntPtr underlineAnnotPtr = IntPtr.Zero;
			// Same eight-doubles-per-quadrilateral layout as the link annotations, in P1..P4
			// order.
			double[] controlPoints = new double[quadrilaterals.Length * 4 * 2];

			for(int i = 0; i < quadrilaterals.Length; ++i)
			{
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = quadrilaterals[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = quadrilaterals[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = quadrilaterals[i].P2.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = quadrilaterals[i].P2.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = quadrilaterals[i].P3.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = quadrilaterals[i].P3.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = quadrilaterals[i].P4.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = quadrilaterals[i].P4.Y;
			}
			Exception.Test(PDFLibrary.PLSPageCreateRootUnderlineAnnot(handle, controlPoints,
																	  quadrilaterals.Length,
																	  name,
																	  ref underlineAnnotPtr));

			return new UnderlineAnnot(underlineAnnotPtr);
		}

		/// <summary>
		/// Creates a <see cref="SquigglyAnnot"/>.
		/// </summary>
		/// <param name="quadrilaterals">The array of <see cref="Annotation.Quadrilateral"/>. The size of array could be greater than or equal to 1.</param>
		/// <param name="name">The name of annotation.</param>
		/// <returns><see cref="SquigglyAnnot"/></returns>
		public SquigglyAnnot CreateRootSquigglyAnnot(Annotation.Quadrilateral[] quadrilaterals, string name)
		{
			IntPtr squigglyAnnotPtr = IntPtr.Zero;
			// Same eight-doubles-per-quadrilateral layout as the link annotations, in P1..P4
			// order.
			double[] controlPoints = new double[quadrilaterals.Length * 4 * 2];

			for(int i = 0; i < quadrilaterals.Length; ++i)
			{
				controlPoints[i * 4 * 2 + 0 * 2 + 0] = quadrilaterals[i].P1.X;
				controlPoints[i * 4 * 2 + 0 * 2 + 1] = quadrilaterals[i].P1.Y;

				controlPoints[i * 4 * 2 + 1 * 2 + 0] = quadrilaterals[i].P2.X;
				controlPoints[i * 4 * 2 + 1 * 2 + 1] = quadrilaterals[i].P2.Y;

				controlPoints[i * 4 * 2 + 2 * 2 + 0] = quadrilaterals[i].P3.X;
				controlPoints[i * 4 * 2 + 2 * 2 + 1] = quadrilaterals[i].P3.Y;

				controlPoints[i * 4 * 2 + 3 * 2 + 0] = quadrilaterals[i].P4.X;
				controlPoints[i * 4 * 2 + 3 * 2 + 1] = quadrilaterals[i].P4.Y;
			}
			Exception.Test(PDFLibrary.PLSPageCreateRootSquigglyAnnot(handle, controlPoints,
																	 quadrilaterals.Length,
																	 name,
																	 ref squigglyAnnotPtr));

			return new SquigglyAnnot(squigglyAnnotPtr);
		}
	}
}
