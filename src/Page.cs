/*
 * Exposes a page's media, crop, bleed and trim boxes as read-write rectangle properties. Each get
 * and each set goes straight to a native call on the page handle, with nothing cached, so two
 * reads make two native calls.
 */
using System;

public abstract partial class PDFLibrary {
	public partial class Page : Object {

		/// <summary>
		/// Being internal, only code in this assembly can wrap a native page handle.
		/// </summary>
		internal Page(IntPtr handle) : base(handle) {}

        /* Page */
        public Rectangle<PageSpace> MediaBox
        {
            // Four doubles start at 0, are filled through ref, go through the Exception.Test
            // status check, and are then built into a rectangle in x1, y1, x2, y2 order.
            get {
                Double  x1 = 0;
                Double  y1 = 0;
                Double  x2 = 0;
                Double  y2 = 0;
                Exception.Test(PLSPageGetMediaBox(this.handle, ref x1, ref y1, ref x2, ref y2));
                return new Rectangle<PageSpace>(x1, y1, x2, y2);
            }
            // Sends the rectangle's corners in the same order the getter reads them.
            set {
                Exception.Test(PLSPageSetMediaBox(this.handle, value.X1, value.Y1, value.X2, value.Y2));
            }
        }

        /// <summary>
        /// CropBox repeats the MediaBox pattern with its own native getter and setter.
        /// </summary>
        public Rectangle<PageSpace> CropBox
        {
            get {
                Double  x1 = 0;
                Double  y1 = 0;
                Double  x2 = 0;
                Double  y2 = 0;
                Exception.Test(PLSPageGetCropBox(this.handle, ref x1, ref y1, ref x2, ref y2));
                return new Rectangle<PageSpace>(x1, y1, x2, y2);
            }
            set {
                Exception.Test(PLSPageSetCropBox(this.handle, value.X1, value.Y1, value.X2, value.Y2));
            }
        }

        /// <summary>
        /// BleedBox follows the same read-through and write-through pattern.
        /// </summary>
        public Rectangle<PageSpace> BleedBox
        {
            get {
                Double  x1 = 0;
                Double  y1 = 0;
                Double  x2 = 0;
                Double  y2 = 0;
                Exception.Test(PLSPageGetBleedBox(this.handle, ref x1, ref y1, ref x2, ref y2));
                return new Rectangle<PageSpace>(x1, y1, x2, y2);
            }
            set {
                Exception.Test(PLSPageSetBleedBox(this.handle, value.X1, value.Y1, value.X2, value.Y2));
            }
        }

        /// <summary>
        /// TrimBox follows the same pattern, sending X1, Y1, X2, Y2 in order.
        /// </summary>
        public Rectangle<PageSpace> TrimBox
        {
            get {
                Double  x1 = 0;
                Double  y1 = 0;
                Double  x2 = 0;
                Double  y2 = 0;
                Exception.Test(PLSPageGetTrimBox(this.handle, ref x1, ref y1, ref x2, ref y2));
                return new Rectangle<PageSpace>(x1, y1, x2, y2);
            }
            set {
                Exception.Test(PLSPageSetTrimBox(this.handle, value.X1, value.Y1, value.X2, value.Y2));
            }
        }
        /* Page */
    }
}
