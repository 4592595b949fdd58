using System;
using System.Linq;
using System.Collections.Generic;

public abstract partial class PDFLibrary
{
    public partial class Document : Object
    {
        #region constructors
        /// <summary>
        /// Boolean flags are passed to the native side as 16-bit integers, 0 or 1.
        /// </summary>
        public Document (string creator, int maxNumOfSnapshots, bool textBlocksEnabled) : base (IntPtr.Zero) {
            Exception.Test (PLSDocCreate(creator, maxNumOfSnapshots, System.Convert.ToInt16(textBlocksEnabled), ref handle));
        }

        public Document (string inFilePath, bool asReadOnly, int maxNumOfSnapshots, bool textBlocksEnabled, string password = "", IProgressMonitor progressMon = null) : base (IntPtr.Zero) {
            // The adapter and delegate are created only when a monitor is given; otherwise a null
            // callback is passed.
            var monitor = progressMon == null ? null : new ProgressMonitorAdapter (progressMon);
            var callback = progressMon == null ? null : new ProgressMonitorDelegate (monitor.Callback);
            Exception.Test (PLSDocOpenFromFile(inFilePath, System.Convert.ToInt16(asReadOnly), maxNumOfSnapshots, System.Convert.ToInt16(textBlocksEnabled), password, ref handle, callback, IntPtr.Zero));
        }

        public Document (byte[] memory, bool asReadOnly, int maxNumOfSnapshots, bool textBlocksEnabled, string password = "", IProgressMonitor progressMon = null) : base (IntPtr.Zero) {
            var monitor = progressMon == null ? null : new ProgressMonitorAdapter (progressMon);
            var callback = progressMon == null ? null : new ProgressMonitorDelegate (monitor.Callback);
            // The whole array length is passed, and memory must not be null.
            Exception.Test (PLSDocOpenFromMemory(memory, memory.Length, System.Convert.ToInt16(asReadOnly), maxNumOfSnapshots, System.Convert.ToInt16(textBlocksEnabled), password, ref handle, callback, IntPtr.Zero));
        }
        #endregion

        #region public methods
        public bool IsModified () {
            // Any nonzero value the native call writes back is read as true.
            int b = 1;
            Exception.Test (PLSDocIsModified(handle, ref b));
            return b != 0;
        }

        public void Save (string outFilePath, IProgressMonitor progressMon = null) {
            var monitor = progressMon == null ? null : new ProgressMonitorAdapter (progressMon);
            var callback = progressMon == null ? null : new ProgressMonitorDelegate (monitor.Callback);
            // An empty path saves through PLSDocSave instead of writing to a named file; a null
            // path throws before any native call.
            if (outFilePath.Length == 0) {
                Exception.Test (PLSDocSave(handle, callback, IntPtr.Zero));
            } else {
                Exception.Test (PLSDocSaveToFile(handle, outFilePath, callback, IntPtr.Zero));
            }
        }

        /// <summary>
        /// save to memory
        /// </summary>
        /// <returns>save data</returns>
        /// <param name="progressMon">Progress mon.</param>
        public byte[] Save (IProgressMonitor progressMon = null) {
            IntPtr outMemory = IntPtr.Zero;
            var monitor = progressMon == null ? null : new ProgressMonitorAdapter (progressMon);
            var callback = progressMon == null ? null : new ProgressMonitorDelegate (monitor.Callback);
            Exception.Test (PLSDocSaveToMemory(handle, ref outMemory, callback, IntPtr.Zero));
            // The native memory handle is closed inside ToBytes.
            return ToBytes (outMemory);
        }

        public void TakeSnapshot () {
            Exception.Test (PLSDocTakeSnapshot(handle));
        }

        /// <summary>
        /// saveCurrentState is passed through to PLSDocUndo as a 0 or 1 flag.
        /// </summary>
        public void Undo (bool saveCurrentState) {
            Exception.Test (PLSDocUndo(handle, System.Convert.ToInt16(saveCurrentState)));
        }

        public int GetNumOfUndoSteps () {
            int numOfSteps = 0;
            Exception.Test (PLSDocGetNumOfUndoSteps(handle, ref numOfSteps));
            return numOfSteps;
        }

        public void Redo () {
            Exception.Test (PLSDocRedo(handle));
        }

        public int GetNumOfRedoSteps () {
            int numOfSteps = 0;
            Exception.Test (PLSDocGetNumOfRedoSteps(handle, ref numOfSteps));
            return numOfSteps;
        }

        /// <summary>
        /// Gets the document ID from original(Item1) and current(Item2).
        /// </summary>
        /// <returns>The ID.</returns>
        public Tuple<byte[], byte[]> GetID () {
            // Both IDs are 16-byte buffers that the native call fills in place.
            var ret = new Tuple<byte[], byte[]>(new byte[16], new byte[16]);
            Exception.Test (PLSDocGetID(handle, ret.Item1, ret.Item2));
            return ret;
        }

        #region utility methods
        public string Title {
            get {
                IntPtr p = IntPtr.Zero;
                Exception.Test (PLSDocGetTitle(handle, ref p));
                // A zero pointer gives an empty string rather than null.
                return ToString (p);
            }
            set {
                Exception.Test (PLSDocSetTitle(handle, value));
            }
        }

        public string Author {
            get {
                IntPtr p = IntPtr.Zero;
                Exception.Test (PLSDocGetAuthor(handle, ref p));
                return ToString (p);
            }
            set {
                Exception.Test (PLSDocSetAuthor(handle, value));
            }
        }

        public string Subject {
            get {
                IntPtr p = IntPtr.Zero;
                Exception.Test (PLSDocGetSubject(handle, ref p));
                return ToString (p);
            }
            set {
                Exception.Test (PLSDocSetSubject(handle, value));
            }
        }

        public string Keywords {
            get {
                IntPtr p = IntPtr.Zero;
                Exception.Test (PLSDocGetKeywords(handle, ref p));
                return ToString (p);
            }
            set {
                Exception.Test (PLSDocSetKeywords(handle, value));
            }
        }

        public string GetCreator () {
            IntPtr p = IntPtr.Zero;
            Exception.Test (PLSDocGetCreator(handle, ref p));
            return ToString (p);
        }

        /// <summary>
        /// Either part of the tuple may be null when the native side returns no destination or no
        /// action.
        /// </summary>
        public Tuple<Destination, Action> OpenAction {
            get {
                IntPtr d = IntPtr.Zero;
                IntPtr a = IntPtr.Zero;
                Exception.Test (PLSDocGetOpenAction(handle, ref d, ref a));

                Destination destination = null;
                Action action = null;

                if (d != IntPtr.Zero) {
                    destination = new Destination (d);
                }

                if (a != IntPtr.Zero) {
                    action = Action.Create (a);
                }

                return new Tuple<Destination, Action> (destination, action);
            }
            set {
                // The destination wins when both are set; the action is then ignored.
                if (value.Item1 != null) {
                    Exception.Test (PLSDocSetOpenAction(handle, value.Item1.handle, IntPtr.Zero));
                } else if (value.Item2 != null) {
                    Exception.Test (PLSDocSetOpenAction(handle, IntPtr.Zero, value.Item2.handle));
                } else {
                    // A tuple with two nulls clears the open action, the same as RemoveOpenAction.
                    Exception.Test (PLSDocSetOpenAction(handle, IntPtr.Zero, IntPtr.Zero));
                }
            }
        }

        public void RemoveOpenAction () {
            Exception.Test (PLSDocSetOpenAction(handle, IntPtr.Zero, IntPtr.Zero));
        }
        #endregion
        #endregion

        #region encryption
        /// <summary>
        /// is encrypted
        /// </summary>
        /// <returns><c>true</c>, if encrypted, <c>false</c> otherwise.</returns>
        public bool IsEncrypted () {
            int n = 1;
            Exception.Test (PLSDocIsEncrypted(handle, ref n));
            return n != 0;
        }

        /// <summary>
        /// obtains Permission# value
        /// </summary>
        /// <returns>permissions when encrypted with Document#Permission</returns>
        public HashSet<Permission> GetPermissions () {
            int n = 0;
            Exception.Test (PLSDocGetPermissions(handle, ref n));

            HashSet<Permission> ret = new HashSet<Permission>();
            // Each Permission member is tested against its native bit from mapPermission, so a
            // member with no bit in n is left out.
            foreach (Permission p in Enum.GetValues(typeof(Permission))) {
                if ((n & mapPermission.Map(p)) != 0) {
                    ret.Add (p);
                }
            }

            return ret;
        }

        /// <summary>
        /// encrypt
        /// </summary>
        /// <param name="ownerPassword">Owner password.</param>
        /// <param name="userPassword">User password.</param>
        /// <param name="permissions">Permissions.</param>
        /// <param name="encryptStrings">If set to <c>true</c> encrypt strings.</param>
        /// <param name="encryptStreams">If set to <c>true</c> encrypt streams.</param>
        public void Encrypt (string ownerPassword, string userPassword, HashSet<Permission> permissions, bool encryptStrings, bool encryptStreams) {
            var n = 0;
            // The set is folded into one bit mask. Members of the set that are not Permission enum
            // values add no bits.
            foreach (Permission p in Enum.GetValues(typeof(Permission))) {
                if (permissions.Contains (p)) {
                    n = n|mapPermission.Map (p);
                }
            }

            Exception.Test (PLSDocEncrypt(handle, ownerPassword, userPassword, n, System.Convert.ToInt16(encryptStrings), System.Convert.ToInt16(encryptStreams)));
        }

        /// <summary>
        /// decrypt
        /// </summary>
        public void Decrypt () {
            Exception.Test (PLSDocDecrypt(handle));
        }
        #endregion

        #region digital signature
        /// <summary>
        /// gets certificates
        /// </summary>
        /// <returns>the serial numbers of the certificates, or null when there are none</returns>
        public string[] GetCertificates () {
            int n = 0;
            Exception.Test (PLSDocGetNumOfCertificates(handle, ref n));

            // No certificates gives null, not an empty array.
            if (n == 0) {
                return null;
            } else {
                var ret = new string [n];
                // The native call fills exactly n slots, so n must come from the count call just
                // above.
                var handles = new IntPtr[n];
                for(int i = 0 ; i < n ; i++) {
                    handles[i] = IntPtr.Zero;
                }

                Exception.Test (PLSDocGetCertificates(handle, handles));

                for (int i = 0; i < n; i++) {
                    // Each slot is converted and closed by ToString; a zero slot gives an empty
                    // string.
                    ret [i] = ToString (handles[i]);
                }

                return ret;
            }
        }

        /// <summary>
        /// sign by digital signature
        /// </summary>
        /// <param name="bitmap">Bitmap to draw a sign</param>
        /// <param name="pageNo">draw page. start number is 1</param>
        /// <param name="rect">place to draw</param>
        /// <param name="certSerialNo">Serial number of the certificate to use for the signature</param>
        /// <returns>the SignatureField represents a form signature field</returns>
        public SignatureField Sign (PDFBitmap bitmap, int pageNo, Rectangle<PageSpace> rect, string certSerialNo) {
            IntPtr outSignature = IntPtr.Zero;
            // The rectangle is passed as its two corner points, X1/Y1 and X2/Y2.
            Exception.Test (PLSDocSign(handle, bitmap.handle, pageNo, rect.X1, rect.Y1, rect.X2, rect.Y2, certSerialNo, ref outSignature));
            return new SignatureField(outSignature);
        }
        #endregion

        #region PDF page
        /// <summary>
        /// gets the number of the pages
        /// </summary>
        /// <returns>the number of the pages</returns>
        public int GetNumOfPages () {
            int numOfPages = 0;
            Exception.Test (PLSDocGetNumOfPages(handle, ref numOfPages));
            return numOfPages;
        }

        /// <summary>
        /// gets a page
        /// </summary>
        /// <returns>PDF page object</returns>
        /// <param name="pageNo">Page number</param>
        public Page GetPage (int pageNo) {
            // One page is fetched through the range call and the only element is returned.
            return GetPages(pageNo, 1)[0];
        }

        /// <summary>
        /// gets the pages
        /// </summary>
        /// <returns>PDF page object array</returns>
        /// <param name="pageNo">Start page number</param>
        /// <param name="numOfPages">Number of pages to be retrieved</param>
        public Page[] GetPages (int pageNo, int numOfPages) {
            // The array length sets how many slots the native call may fill, and it must equal
            // numOfPages.
            IntPtr[] handles = new IntPtr[numOfPages];
            for (int i = 0; i < numOfPages; i++) {
                handles [i] = IntPtr.Zero;
            }

            Exception.Test (PLSDocGetPages(handle, pageNo, numOfPages, handles));

            Page[] ret = new Page[numOfPages];
            for (int i = 0; i < numOfPages; i++) {
                // Every slot is wrapped, even one the native call left zero.
                ret [i] = new Page(handles [i]);
            }

            return ret;
        }

        /// <summary>
        /// gets all pages
        /// </summary>
        /// <returns>PDF page object array</returns>
        public Page[] GetPages () {
            IntPtr pt = IntPtr.Zero;
            Exception.Test (PLSDocGetAllPages(handle, ref pt));
            // The handle list comes back as packed pointers, which ToHandles decodes.
            var handles = ToHandles (pt);

            Page[] ret = new Page[handles.Length];
            for (int i = 0; i < handles.Length; i++) {
                ret [i] = new Page (handles [i]);
            }

            return ret;
        }

        /// <summary>
        /// create a page
        /// </summary>
        /// <returns>the created page</returns>
        /// <param name="beforePageNo">Page number to insert an empty page. specify 0 for the end</param>
        public Page CreatePage (int beforePageNo) {
            IntPtr p = IntPtr.Zero;
            Exception.Test (PLSDocCreatePage(handle, beforePageNo, ref p));
            return new Page(p);
        }

        /// <summary>
        /// delete pages
        /// </summary>
        /// <param name="pageNo">page number</param>
        /// <param name="numOfPages">number of pages</param>
        /// <param name="wipeOut">if it is set to True, a deleted pages space is filled with pages</param>
        public void DeletePages (int pageNo, int numOfPages, bool wipeOut) {
            Exception.Test (PLSDocDeletePages(handle, pageNo, numOfPages, System.Convert.ToInt16(wipeOut)));
        }

        /// <summary>
        /// move pages
        /// </summary>
        /// <param name="fromPageNo">page number</param>
        /// <param name="numOfPages">number of pages</param>
        /// <param name="toPageNo">destination page number</param>
        public void MovePages (int fromPageNo, int numOfPages, int toPageNo) {
            Exception.Test (PLSDocMovePages(handle, fromPageNo, numOfPages, toPageNo));
        }

        /// <summary>
        /// copy pages
        /// </summary>
        /// <param name="fromDoc">Source document</param>
        /// <param name="fromPageNo">source page number</param>
        /// <param name="numOfPages">number of pages</param>
        /// <param name="beforePageNo">destination page number. before this number</param>
        /// <param name="progressMon">Progress mon.</param>
        public void CopyPages (Document fromDoc, int fromPageNo, int numOfPages, int beforePageNo, IProgressMonitor progressMon = null) {
            var monitor = progressMon == null ? null : new ProgressMonitorAdapter (progressMon);
            var callback = progressMon == null ? null : new ProgressMonitorDelegate (monitor.Callback);
            // Copying goes from fromDoc into this document, so the source handle is passed first.
            Exception.Test (PLSDocCopyPages(fromDoc.handle, fromPageNo, numOfPages, handle, beforePageNo, callback, IntPtr.Zero));
        }
        #endregion

        #region get fonts in this document
        /// <summary>
        /// gets the number of the fonts
        /// </summary>
        /// <returns>The number of the fonts.</returns>
        public int GetNumOfFonts () {
            int numOfFonts = 0;
            Exception.Test (PLSDocGetNumOfFonts(handle, ref numOfFonts));
            return numOfFonts;
        }

        /// <summary>
        /// gets the font
        /// </summary>
        /// <returns>the PDF font</returns>
        /// <param name="fontNo">Font number</param>
        public PDFFont GetPDFFont (int fontNo) {
            IntPtr p = IntPtr.Zero;
            Exception.Test (PLSDocGetPDFFont(handle, fontNo, ref p));
            return new PDFFont (p);
        }
        #endregion
    }
}
