/*
 * Document methods here create or look up fonts, bitmaps, destinations, actions and form fields in
 * a native PDF document, and delete fonts, bitmaps and fields. Each method turns its managed
 * arguments into native values: enums go through static map objects, bools become 1 or 0 through
 * Convert.ToInt16, and arrays of wrapper objects become arrays of their handles. The native call
 * then fills a ref IntPtr, its status goes to Exception.Test, and only after that is the handle
 * wrapped in a managed object. Objects made here are passed back by handle into later calls; for
 * example, a Destination from CreateNamedDest feeds SetDest or CreateGoToAction.
 */
using System;

public abstract partial class PDFLibrary {
	public partial class Document : Object {
        /* Font */
        public PDFFont AddFont(PDFFont.StandardFont font) {
            // Starts as IntPtr.Zero and is filled by the native call through ref.
            // PDFFont.mapStandardFont first turns the font enum into the value the native side
            // expects. The handle is wrapped only after Exception.Test has seen the status.
            IntPtr	pdfFont = System.IntPtr.Zero;

            Exception.Test(PLSDocAddFontStandard(this.handle, PDFFont.mapStandardFont.Map(font), ref pdfFont));

            return new PDFFont(pdfFont);
        }
		/// <summary>
		/// Loads a font from a file path. embed is sent as 1 or 0, because Convert.ToInt16 maps
		/// true to 1 and false to 0.
		/// </summary>
		public PDFFont AddFont(string filePath, bool embed) {
			IntPtr	pdfFont = System.IntPtr.Zero;

            Exception.Test(PLSDocAddFontFromFile(this.handle, filePath, System.Convert.ToInt16(embed), ref pdfFont));

            return new PDFFont(pdfFont);
		}

		/// <summary>
		/// Same as the file overload, but reads the font from a byte array and passes its length
		/// with it. A null memory throws NullReferenceException at memory.Length, before the native
		/// call.
		/// </summary>
		public PDFFont AddFont(byte[] memory, bool embed) {
            IntPtr	pdfFont = System.IntPtr.Zero;

            Exception.Test(PLSDocAddFontFromMemory(this.handle, memory, memory.Length, System.Convert.ToInt16(embed), ref pdfFont));

            return new PDFFont(pdfFont);
		}

		/// <summary>
		/// Passes the font's handle to the native side along with this document's handle. The
		/// managed PDFFont object is not changed by this method.
		/// </summary>
		public void DeletePDFFont(PDFFont pdfFont) {
			Exception.Test(PLSDocDeletePDFFont(this.handle, pdfFont.handle));
		}
        /* Font */

        /* Bitmap */
		public PDFBitmap AddBitmap(string filePath) {
			// Loads an image file by path and wraps the returned bitmap handle.
			IntPtr	pdfBitmap = System.IntPtr.Zero;

            Exception.Test(PLSDocAddBitmapFromFile(this.handle, filePath, ref pdfBitmap));

            return new PDFBitmap(pdfBitmap);
		}
		
		/// <summary>
		/// Sends only the data and its length. Width, stride, height and bpc are zero, the mask and
		/// ICC arrays are null with zero lengths, and the color model and space are fixed to
		/// GrayScale and Gamma_1_8. Its second argument is 1 where the raw-pixel overload passes 0.
		/// </summary>
		public PDFBitmap AddBitmap(byte[] memory) {
			IntPtr	pdfBitmap = System.IntPtr.Zero;

			Exception.Test(
				PLSDocAddBitmapFromMemory(
					this.handle, 
					1,
					memory, 
					memory.Length,
					0,
					0,
					0,
					mapColorModel.Map(ColorModel.GrayScale),
					mapColorSpace.Map(ColorSpace.Gamma_1_8),
					0,
					null,
					0,
					0,
					0,
					0,
					0,
					null,
					0,
					ref pdfBitmap
				)
			);

            return new PDFBitmap(pdfBitmap);
		}
		
		/// <summary>
		/// The caller supplies dimensions, stride, color model, color space and bits per component
		/// for the main image, plus an optional mask and an optional ICC profile. maskMemory and
		/// iccMemory may be null, and then a length of 0 is sent. memory must not be null, because
		/// its Length is read unconditionally.
		/// </summary>
		public PDFBitmap AddBitmap(
			byte[] memory,
			int width, 
			int stride, 
			int height, 
			ColorModel colorModel, 
			ColorSpace colorSpace, 
			int bpc,
			byte[] maskMemory,
			int maskWidth, 
			int maskStride, 
			int maskHeight, 
			int maskBPC, 
			byte[] iccMemory
		) {
            IntPtr	pdfBitmap = System.IntPtr.Zero;

			Exception.Test(
				PLSDocAddBitmapFromMemory(
					this.handle,
					0,
					memory, 
					memory.Length,
					width, 
					stride, 
					height, 
					mapColorModel.Map(colorModel),
					mapColorSpace.Map(colorSpace),
					bpc,
					maskMemory,
					(maskMemory != null) ? maskMemory.Length : 0,
					maskWidth,
					maskStride,
					maskHeight,
					maskBPC,
					iccMemory,
					(iccMemory != null) ? iccMemory.Length : 0,
					ref pdfBitmap
				)
			);

            return new PDFBitmap(pdfBitmap);
		}
		
		/// <summary>
		/// Sends the bitmap's handle with the document's handle; the managed wrapper is not
		/// altered.
		/// </summary>
		public void DeletePDFBitmap(PDFBitmap pdfBitmap) {
			Exception.Test(PLSDocDeletePDFBitmap(this.handle, pdfBitmap.handle));
		}
        /* Bitmap */

        /* Destination, Action */
        public Destination CreateExplicitRemoteDest(int pageNo, Destination.Type type, double left, double bottom, double right, double top, double zoom) {
            // Builds a destination from a page number, a fit type, four coordinates and a zoom.
            // Destination.mapType translates the type enum, and all five doubles are forwarded
            // unchanged.
            IntPtr  dest = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateExplicitRemoteDest(this.handle, pageNo, Destination.mapType.Map(type), left, bottom, right, top, zoom, ref dest));

            return new Destination(dest);
        }

        /// <summary>
        /// The native call returns a single pointer, which ToStrings turns into a managed string
        /// array.
        /// </summary>
        public string[] GetDestsNames() {
            IntPtr  names = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllDestsNames(this.handle, ref names));

            return ToStrings(names);
        }

        /// <summary>
        /// A name can come back with a destination, an action, both or neither. Each handle that is
        /// IntPtr.Zero becomes null in the tuple instead of a wrapper, so callers must null-check
        /// both Item1 and Item2. Actions are built through the Action.Create factory; destinations
        /// always use the Destination constructor.
        /// </summary>
        public Tuple<Destination, Action>  GetDest(string name) {
            IntPtr  dest = System.IntPtr.Zero;
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocGetDest(this.handle, name, ref dest, ref action));

            Destination pdfDest = null;
            Action pdfAction = null;

            if (dest != System.IntPtr.Zero) {
                pdfDest = new Destination(dest);
            }
            if (action != System.IntPtr.Zero) {
                pdfAction = Action.Create(action);
            }
    
            return new Tuple<Destination, Action>(pdfDest, pdfAction);
        }

        /// <summary>
        /// One native setter serves three methods. This one sends the destination handle with a
        /// zero action, the next sends a zero destination with the action handle, and RemoveDest
        /// sends zero for both.
        /// </summary>
        public void SetDest(string name, Destination dest) {
            Exception.Test(PLSDocSetDest(this.handle, name, dest.handle, System.IntPtr.Zero));
        }

        public void SetDest(string name, Action action) {
            Exception.Test(PLSDocSetDest(this.handle, name, System.IntPtr.Zero, action.handle));
        }

        /// <summary>
        /// Passing zero for both handles is how removal is expressed to the shared native setter.
        /// </summary>
        public void RemoveDest(string name) {
            Exception.Test(PLSDocSetDest(this.handle, name, System.IntPtr.Zero, System.IntPtr.Zero));
        }

        /// <summary>
        /// Wraps a destination created from a name. The remote variant below differs only in the
        /// native function it calls.
        /// </summary>
        public Destination CreateNamedDest(string name) {
            IntPtr  dest = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateNamedDest(this.handle, name, ref dest));

            return new Destination(dest);
        }

        public Destination CreateNamedRemoteDest(string name) {
            IntPtr  dest = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateNamedRemoteDest(this.handle, name, ref dest));

            return new Destination(dest);
        }

        /// <summary>
        /// Reads dest.handle, so dest must not be null.
        /// </summary>
        public GoToAction CreateGoToAction(Destination dest) {
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateGoToAction(this.handle, dest.handle, ref action));

            return new GoToAction(action);
        }

        /// <summary>
        /// Takes the target file by path; destWindow is translated through
        /// RemoteGoToAction.mapDestinationWindow before the call.
        /// </summary>
        public RemoteGoToAction CreateRemoteToAction(string filePath, Destination dest, RemoteGoToAction.DestinationWindow destWindow) {
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateRemoteGoToAction(this.handle, filePath, dest.handle, RemoteGoToAction.mapDestinationWindow.Map(destWindow), ref action));

            return new RemoteGoToAction(action);
        }

        /// <summary>
        /// Flattens each target into six parallel arrays with the same indexing as targets. The
        /// arrays go to the native side along with their shared count.
        /// </summary>
        public EmbeddedGoToAction CreateEmbeddedGoToAction(string filePath, Destination dest, EmbeddedGoToAction.DestinationWindow destWindow, EmbeddedGoToAction.Target[] targets) {
            // Checked before any native work, so a null or empty targets array throws
            // ArgumentException and nothing is created.
            if (targets == null || targets.Rank != 1 || targets.Length == 0) {
                throw new System.ArgumentException("PDFLibrary.Document.CreateEmbeddedGoToAction: \"targets\" cannot be empty");
            }

            IntPtr  action = System.IntPtr.Zero;

            int[]   targetAnnotType = new int[targets.Length];
            string[]    targetEmbeddedFileName = new string[targets.Length];
            int[]   targetPageNo = new int[targets.Length];
            string[]    targetDestName = new string[targets.Length];
            int[]   targetAnnotNo = new int[targets.Length];
            string[]    targetAnnotName = new string[targets.Length];

            // Every slot starts at a neutral default: type 0, null strings and -1 numbers. Only
            // Child targets get type 1 and carry data. For a child, a non-empty embedded file name
            // wins and nothing else is filled. Otherwise a non-empty dest name is used instead of
            // the page number, and a non-empty annot name instead of the annot number. Example: a
            // Child with embedded name "", dest name "intro", annot name "" and annot number 3
            // yields type 1, page -1, dest "intro", annot number 3 and annot name null.
            for (int i = 0; i < targets.Length; ++i) {
                targetAnnotType[i] = 0;
                targetEmbeddedFileName[i] = null;
                targetPageNo[i] = -1;
                targetDestName[i] = null;
                targetAnnotNo[i] = -1;
                targetAnnotName[i] = null;
                if (targets[i].GetRelationship() == EmbeddedGoToAction.Target.Relationship.Child) {
                    targetAnnotType[i] = 1;
                    if (targets[i].GetEmbeddedFileName().Length != 0) {
                        targetEmbeddedFileName[i] = targets[i].GetEmbeddedFileName();
                    } else {
                        if (targets[i].GetDestName().Length != 0) {
                            targetDestName[i] = targets[i].GetDestName();
                        } else {
                            targetPageNo[i] = targets[i].GetPageNo();
                        }
                        if (targets[i].GetAnnotName().Length != 0) {
                            targetAnnotName[i] = targets[i].GetAnnotName();
                        } else {
                            targetAnnotNo[i] = targets[i].GetAnnotNo();
                        }
                    }
                }
            }
            // The six arrays keep their positions, so index i in each one describes targets[i].
            Exception.Test(PLSDocCreateEmbeddedGoToAction(this.handle, filePath, dest.handle, EmbeddedGoToAction.mapDestinationWindow.Map(destWindow), targets.Length, targetAnnotType, targetEmbeddedFileName, targetPageNo, targetDestName, targetAnnotNo, targetAnnotName, ref action));

            return new EmbeddedGoToAction(action);
        }

        /// <summary>
        /// The window choice and the Windows operation each go through their own enum map. The
        /// path, default directory and parameter strings are passed as given.
        /// </summary>
        public LaunchAction CreateLaunchAction(string filePath, LaunchAction.DestinationWindow destWindow, string winDefDir, LaunchAction.WindowsOperation winOperation, string winAppParams) {
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateLaunchAction(this.handle, filePath, LaunchAction.mapDestinationWindow.Map(destWindow), winDefDir, LaunchAction.mapWindowsOperation.Map(winOperation), winAppParams, ref action));

            return new LaunchAction(action);
        }

        /// <summary>
        /// isMap is sent as 1 or 0.
        /// </summary>
        public URIAction CreateURIActoin(string uri, bool isMap) {
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateURIAction(this.handle, uri, System.Convert.ToInt16(isMap), ref action));

            return new URIAction(action);
        }

        /// <summary>
        /// All three arrays must be non-null, because their Length is read first; empty arrays send
        /// a count of zero. Annotation and field wrappers are reduced to their handles, while field
        /// names go over as strings, each list with its own count. A null element throws when its
        /// handle is read.
        /// </summary>
        public HideAction CreateHideAction(Annotation[] annots, FormField[] formFields, string[] fieldNames, bool isHideOperation) {
            int     annotNum = annots.Length;
            int     fieldNum = formFields.Length;
            int     fieldNameNum = fieldNames.Length;
            IntPtr  action = System.IntPtr.Zero;

            IntPtr[]    annotHandles = new IntPtr[annotNum];
            for (int i = 0; i < annotNum; ++i) {
                annotHandles[i] = annots[i].handle;
            }

            IntPtr[]    fieldHandles = new IntPtr[fieldNum];
            for (int i = 0; i < fieldNum; ++i) {
                fieldHandles[i] = formFields[i].handle;
            }

            // isHideOperation becomes 1 or 0 via Convert.ToInt16.
            Exception.Test(PLSDocCreateHideAction(this.handle, annotNum, annotHandles, fieldNum, fieldHandles, fieldNameNum, fieldNames, System.Convert.ToInt16(isHideOperation), ref action));

            return new HideAction(action);
        }

        public NamedAction CreateNamedAction(string name) {
            IntPtr  action = System.IntPtr.Zero;

            Exception.Test(PLSDocCreateNamedAction(this.handle, name, ref action));

            return new NamedAction(action);
        }

        /// <summary>
        /// Flattens the field list to handles the same way CreateHideAction does. Format and HTML
        /// method go through their enum maps, and each of the nine flags becomes 1 or 0. All the
        /// flags share one type, so the argument order in the native call must match this parameter
        /// list exactly.
        /// </summary>
        public SubmitFormAction CreateSubmitFormAction(string url, FormField[] fields, bool include, bool includeNoValueFields, SubmitFormAction.Format format, SubmitFormAction.HTMLSubmitMethod htmlSubmitMethod, bool htmlSubmitCoordinates, bool fdfIncludeAppendSaves, bool fdfIncludeAnnotations, bool useCanonicalDateFormat, bool fdfExcludeNonUserAnnots, bool fdfExcludeFKey, bool fdfEmbedForm) {
            IntPtr  action = System.IntPtr.Zero;

            int fieldNum = fields.Length;
            IntPtr[]    fieldHandles = new IntPtr[fieldNum];
            for (int i = 0; i < fieldNum; ++i) {
                fieldHandles[i] = fields[i].handle;
            }

            Exception.Test(
                PLSDocCreateSubmitFormAction(
                    this.handle, 
                    url, 
                    fieldNum,
                    fieldHandles, 
                    System.Convert.ToInt16(include), 
                    System.Convert.ToInt16(includeNoValueFields), 
                    SubmitFormAction.mapFormat.Map(format), 
                    SubmitFormAction.mapHTMLSubmitMethod.Map(htmlSubmitMethod), 
                    System.Convert.ToInt16(htmlSubmitCoordinates), 
                    System.Convert.ToInt16(fdfIncludeAppendSaves), 
                    System.Convert.ToInt16(fdfIncludeAnnotations), 
                    System.Convert.ToInt16(useCanonicalDateFormat), 
                    System.Convert.ToInt16(fdfExcludeNonUserAnnots), 
                    System.Convert.ToInt16(fdfExcludeFKey), 
                    System.Convert.ToInt16(fdfEmbedForm), 
                    ref action
                )
            );

            return new SubmitFormAction(action);
        }

        /// <summary>
        /// Uses the same handle flattening as the submit action, with include sent as 1 or 0.
        /// fields must be non-null, and a null element throws when its handle is read.
        /// </summary>
        public ResetFormAction CreateResetFormAction(FormField[] fields, bool include) {
            IntPtr  action = System.IntPtr.Zero;

            int fieldNum = fields.Length;
            IntPtr[]    fieldHandles = new IntPtr[fieldNum];
            for (int i = 0; i < fieldNum; ++i) {
                fieldHandles[i] = fields[i].handle;
            }

            Exception.Test(
                PLSDocCreateResetFormAction(
                    this.handle, 
                    fieldNum,
                    fieldHandles, 
                    System.Convert.ToInt16(include),
                    ref action
                )
            );

            return new ResetFormAction(action);
        }
        /* Destination, Action */

        /* Form Fields */
        public int GetNumOfFields() {
            // The count is filled in through ref by the native call and returned once
            // Exception.Test has seen the status.
            int fieldNum = 0;

            Exception.Test(PLSDocGetNumOfFields(this.handle, ref fieldNum));

            return fieldNum;
        }

        /// <summary>
        /// Calls the range function with a count of one and a one-element buffer, then builds the
        /// wrapper through FormField.Create rather than a constructor.
        /// </summary>
        public FormField GetField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetFields(this.handle, fieldNo, 1, handles));

            return FormField.Create(handles[0]);
        }

        /// <summary>
        /// Fetches numOfFields handles starting at fieldNo in one native call, into a buffer of
        /// that size. A negative count throws OverflowException at allocation, before the native
        /// call; zero sends an empty buffer.
        /// </summary>
        public FormField[] GetFields(int fieldNo, int numOfFields) {
            FormField[] fields = new FormField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = FormField.Create(handles[i]);
            }

            return fields;
        }

        /// <summary>
        /// Here the native side returns the whole list as one pointer. ToHandles turns it into an
        /// IntPtr array, and that array's length sets the result size.
        /// </summary>
        public FormField[] GetFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            FormField[] fields = new FormField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = FormField.Create(intPtrs[i]);
            }

            return fields;
        }
        /* Form Fields */

        /* Interactive Form Fields */
        public Int32 GetNumOfTextBoxFields() {
            // Each field kind from here on repeats the general pattern with its own native
            // functions: a count, a single fetch through a one-element buffer, a range fetch, and
            // a fetch-all via ToHandles. Unlike the general methods, these wrap handles directly
            // in the typed class instead of going through FormField.Create.
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfTextBoxFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        /// <summary>
        /// fieldNo and a count of one go to the text-box range call, and the single returned handle
        /// is wrapped.
        /// </summary>
        public TextBoxField GetTextBoxField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetTextBoxFields(this.handle, fieldNo, 1, handles));

            return new TextBoxField(handles[0]);
        }
        /// <summary>
        /// The buffer size and the count given to the native call are both numOfFields, so the two
        /// cannot disagree.
        /// </summary>
        public TextBoxField[] GetTextBoxFields(int fieldNo, int numOfFields) {
            TextBoxField[] fields = new TextBoxField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetTextBoxFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new TextBoxField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// The result size comes from ToHandles, so no separate call to GetNumOfTextBoxFields is
        /// needed.
        /// </summary>
        public TextBoxField[] GetTextBoxFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllTextBoxFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            TextBoxField[] fields = new TextBoxField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new TextBoxField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Combo box fields follow the same count, single, range and fetch-all pattern as text
        /// boxes.
        /// </summary>
        public Int32 GetNumOfComboBoxFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfComboBoxFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        /// <summary>
        /// Uses a one-element buffer with a count of one, as in GetTextBoxField.
        /// </summary>
        public ComboBoxField GetComboBoxField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetComboBoxFields(this.handle, fieldNo, 1, handles));

            return new ComboBoxField(handles[0]);
        }
        /// <summary>
        /// The buffer is sized by numOfFields, and that value is also the count sent to the native
        /// call.
        /// </summary>
        public ComboBoxField[] GetComboBoxFields(int fieldNo, int numOfFields) {
            ComboBoxField[] fields = new ComboBoxField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetComboBoxFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new ComboBoxField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// The native list is converted by ToHandles, and each handle is wrapped as a
        /// ComboBoxField.
        /// </summary>
        public ComboBoxField[] GetComboBoxFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllComboBoxFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            ComboBoxField[] fields = new ComboBoxField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new ComboBoxField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// List box fields repeat the same four-method pattern with their own native functions.
        /// </summary>
        public Int32 GetNumOfListBoxFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfListBoxFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        /// <summary>
        /// Single fetch through the range call with a count of one.
        /// </summary>
        public ListBoxField GetListBoxField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetListBoxFields(this.handle, fieldNo, 1, handles));

            return new ListBoxField(handles[0]);
        }
        public ListBoxField[] GetListBoxFields(int fieldNo, int numOfFields) {
            ListBoxField[] fields = new ListBoxField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetListBoxFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new ListBoxField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// The result length comes from the native list, not from a separate count call.
        /// </summary>
        public ListBoxField[] GetListBoxFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllListBoxFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            ListBoxField[] fields = new ListBoxField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new ListBoxField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Check box fields repeat the same four-method pattern.
        /// </summary>
        public Int32 GetNumOfCheckBoxFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfCheckBoxFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        public CheckBoxField GetCheckBoxField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetCheckBoxFields(this.handle, fieldNo, 1, handles));

            return new CheckBoxField(handles[0]);
        }
        /// <summary>
        /// A negative numOfFields throws OverflowException at allocation, before the native call.
        /// </summary>
        public CheckBoxField[] GetCheckBoxFields(int fieldNo, int numOfFields) {
            CheckBoxField[] fields = new CheckBoxField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetCheckBoxFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new CheckBoxField(handles[i]);
            }

            return fields;
        }
        public CheckBoxField[] GetCheckBoxFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllCheckBoxFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            CheckBoxField[] fields = new CheckBoxField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new CheckBoxField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Radio button fields repeat the same four-method pattern.
        /// </summary>
        public Int32 GetNumOfRadioButtonFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfRadioButtonFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        public RadioButtonField GetRadioButtonField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetRadioButtonFields(this.handle, fieldNo, 1, handles));

            return new RadioButtonField(handles[0]);
        }
        public RadioButtonField[] GetRadioButtonFields(int fieldNo, int numOfFields) {
            RadioButtonField[] fields = new RadioButtonField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetRadioButtonFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new RadioButtonField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// Each handle from ToHandles is wrapped as a RadioButtonField, in the order the list
        /// gives.
        /// </summary>
        public RadioButtonField[] GetRadioButtonFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllRadioButtonFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            RadioButtonField[] fields = new RadioButtonField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new RadioButtonField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Push button fields repeat the same four-method pattern.
        /// </summary>
        public Int32 GetNumOfPushButtonFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfPushButtonFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        public PushButtonField GetPushButtonField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetPushButtonFields(this.handle, fieldNo, 1, handles));

            return new PushButtonField(handles[0]);
        }
        public PushButtonField[] GetPushButtonFields(int fieldNo, int numOfFields) {
            PushButtonField[] fields = new PushButtonField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetPushButtonFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new PushButtonField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// The result size comes from ToHandles, as with the other fetch-all methods.
        /// </summary>
        public PushButtonField[] GetPushButtonFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllPushButtonFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            PushButtonField[] fields = new PushButtonField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new PushButtonField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Signature fields repeat the same four-method pattern, ending the typed field groups.
        /// </summary>
        public Int32 GetNumOfSignatureFields() {
            Int32   fieldNum = 0;

            Exception.Test(PLSDocGetNumOfSignatureFields(this.handle, ref fieldNum));

            return fieldNum;
        }
        public SignatureField GetSignatureField(int fieldNo) {
            IntPtr[]    handles = new IntPtr[1];
            handles[0] = System.IntPtr.Zero;

            Exception.Test(PLSDocGetSignatureFields(this.handle, fieldNo, 1, handles));

            return new SignatureField(handles[0]);
        }
        public SignatureField[] GetSignatureFields(int fieldNo, int numOfFields) {
            SignatureField[] fields = new SignatureField[numOfFields];
            IntPtr[]    handles = new IntPtr[numOfFields];
            for (int i = 0; i < numOfFields; ++i) {
                handles[i] = System.IntPtr.Zero;
            }

            Exception.Test(PLSDocGetSignatureFields(this.handle, fieldNo, numOfFields, handles));

            for (int i = 0; i < numOfFields; ++i) {
                fields[i] = new SignatureField(handles[i]);
            }

            return fields;
        }
        /// <summary>
        /// Each handle from ToHandles is wrapped as a SignatureField.
        /// </summary>
        public SignatureField[] GetSignatureFields() {
            IntPtr  handles = System.IntPtr.Zero;

            Exception.Test(PLSDocGetAllSignatureFields(this.handle, ref handles));

            IntPtr[]    intPtrs = ToHandles(handles);
            SignatureField[] fields = new SignatureField[intPtrs.Length];

            for (int i = 0; i < intPtrs.Length; ++i) {
                fields[i] = new SignatureField(intPtrs[i]);
            }

            return fields;
        }
        /// <summary>
        /// Wraps the single handle in a one-element array with count 1 for the shared delete call.
        /// Like DeleteFields, and unlike the other methods here, it does not pass the document
        /// handle.
        /// </summary>
        public void DeleteField(FormField field) {
            Exception.Test(PLSDeleteFields(new IntPtr[]{field.handle}, 1));
        }

        /// <summary>
        /// Every element is checked before the native call, so a null anywhere throws
        /// ArgumentException and no handle is sent. A null fields array throws at fields.Length.
        /// </summary>
        public void DeleteFields(FormField[] fields) {
            IntPtr[]    handles = new IntPtr[fields.Length];

            for (int i = 0; i < fields.Length; ++i) {
                if (fields[i] == null) {
                    throw new System.ArgumentException("PDFLibrary.Document.DeleteFields: null pointer in the collection");
                }
                handles[i] = fields[i].handle;
            }
            Exception.Test(PLSDeleteFields(handles, fields.Length));
        }
        /* Interactive Form Fields */
        /* Security */
        private static EnumMap<Permission>  mapPermission = new EnumMap<Permission>(
            new System.Tuple<Int32, Permission>(0x00000001, Permission.Print),
            new System.Tuple<Int32, Permission>(0x00000002, Permission.ModifyContents),
            new System.Tuple<Int32, Permission>(0x00000004, Permission.ExtractTextAndGraphics),
            new System.Tuple<Int32, Permission>(0x00000008, Permission.EditAnnotsFillForms),
            new System.Tuple<Int32, Permission>(0x00000010, Permission.FillForms),
            new System.Tuple<Int32, Permission>(0x00000020, Permission.ExtractForAccessibility),
            new System.Tuple<Int32, Permission>(0x00000040, Permission.AssembleDoc),
            new System.Tuple<Int32, Permission>(0x00000080, Permission.HighQualityPrint)
        );

        /// <summary>
        /// mapPermission pairs each member by name with its own single bit, from 0x01 through 0x80.
        /// Reordering these members therefore does not change the bits. The declaration order
        /// happens to follow the bit order, with Print at 0x01 and HighQualityPrint at 0x80.
        /// </summary>
        public enum Permission {
            Print,
            ModifyContents,
            ExtractTextAndGraphics,
            EditAnnotsFillForms,    // Annotation
            FillForms,  // Form field
            ExtractForAccessibility,
            AssembleDoc,
            HighQualityPrint
        }
        /* Security */
	}
}
