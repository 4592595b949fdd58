/*
 * Wraps a native handle in a managed object that closes the handle when finalized. It also
 * supplies static helpers that read native memory and string handles into managed bytes, strings,
 * handle arrays, ints, dash patterns and dates. Each reading helper closes the handle it is given,
 * so the handle must not be used afterwards. A zero handle yields null, except in ToString, which
 * returns the empty string.
 */
using System;
using System.Runtime.InteropServices;

public abstract partial class PDFLibrary
{
    public class Object
    {
        /// <summary>
        /// Asks for the byte count first, allocates that many bytes of unmanaged memory, then
        /// fetches the bytes through data and copies length of them into a new managed array.
        /// </summary>
        internal static byte[] ToBytes (IntPtr handle) {
            byte[] ret = null;

            if (handle != IntPtr.Zero) {
                int length = 0;
                IntPtr data = IntPtr.Zero;
                try {
                    Exception.Test (PLSMemGetLen (handle, ref length));
                    data = Marshal.AllocHGlobal (length);
                    Exception.Test (PLSMemGetBytes (handle, ref data));

                    ret = new byte [length];
                    Marshal.Copy (data, ret, 0, length);
                } finally {
                    // The buffer is freed and the handle closed here, also when a native call
                    // fails, so a caller must not use the handle after this call.
                    Marshal.FreeHGlobal (data);
                    PLSCloseHandle (handle);
                }
            }

            return ret;
        }

        internal static string ToString (IntPtr handle) {
            string ret = "";

            // A zero handle leaves the result as the empty string rather than null.
            if (handle != IntPtr.Zero) {
                int length = 0;
                IntPtr data = IntPtr.Zero;
                PLSStrGetLen (handle, ref length);
                PLSStrGetChars (handle, ref data);

                // length counts UTF-16 characters, not bytes, so the string is read as Unicode.
                ret = Marshal.PtrToStringUni (data, length);
                PLSCloseHandle (handle);
            }

            return ret;
        }

        /// <summary>
        /// Splits the bytes into pointer-sized values of 4 or 8 bytes, chosen by IntPtr.Size. For
        /// example, 24 bytes in a 64-bit process give 3 handles. Trailing bytes too few for a whole
        /// pointer are dropped.
        /// </summary>
        internal static IntPtr[] ToHandles (IntPtr handle) {
            IntPtr[] ret = null;

            if (handle != IntPtr.Zero) {
                byte[] bytes = ToBytes (handle);
                int size = IntPtr.Size;
                int count = bytes.Length / size;
                ret = new IntPtr [count];

                for (int i = 0; i < count; i++) {
                    if (size == 4) {
                        ret [i] = new IntPtr (BitConverter.ToUInt32 (bytes, i * size));
                    } else {
                        ret [i] = new IntPtr ((long)BitConverter.ToUInt64 (bytes, i * size));
                    }
                }
            }

            return ret;
        }

        internal static string[] ToStrings (IntPtr handle) {
            string[] ret = null;

            if (handle != IntPtr.Zero) {
                // The array handle is closed inside ToBytes, and each element handle is closed by
                // its own ToString call.
                IntPtr[] handles = ToHandles (handle);
                ret = new string[handles.Length];

                for (int i = 0; i < handles.Length; i++) {
                    ret [i] = ToString (handles [i]);
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads 4-byte ints in machine byte order, so 12 bytes give 3 values and any leftover
        /// bytes are ignored.
        /// </summary>
        internal static int[] ToInts (IntPtr handle) {
            int[] ret = null;

            if (handle != IntPtr.Zero) {
                byte[] bytes = ToBytes (handle);
                int count = bytes.Length / 4;
                ret = new int[count];

                for (int i = 0; i < count; i++) {
                    ret [i] = BitConverter.ToInt32 (bytes, i * 4);
                }
            }

            return ret;
        }

        /// <summary>
        /// The buffer holds doubles, and the first one is passed to LineDashPattern as a separate
        /// value. For example, 24 bytes give 3 doubles: the first goes to phase and the other two
        /// fill pattern.
        /// </summary>
        internal static LineDashPattern ToDashPattern (IntPtr handle) {
            LineDashPattern ret = null;

            if (handle != IntPtr.Zero) {
                byte[] bytes = ToBytes (handle);
                double[] values = new double[bytes.Length / 8];
                double[] pattern = new double[bytes.Length / 8 - 1];
                double phase = 0;

                for (int i = 0; i < values.Length; i++) {
                    values [i] = BitConverter.ToDouble (bytes, i * 8);
                }

                for (int i = 0; i < bytes.Length / 8; i++) {
                    if (i == 0) {
                        phase = values [i];
                    } else {
                        pattern [i - 1] = values [i];
                    }
                }

                ret = new LineDashPattern (pattern, phase);
            }

            return ret;
        }

        #region for DateTimeOffset
        /// <summary>
        /// The DateTime gets Unspecified kind, and the offset is built from whole hours and
        /// minutes. DateTimeOffset throws ArgumentOutOfRangeException for an out-of-range date
        /// field or for an offset beyond 14 hours.
        /// </summary>
        internal static DateTimeOffset ToDateTimeOffset (int year, int month, int day, int hour, int minute, int second, int offsetHours, int offsetMinutes) {
            return new DateTimeOffset(
                new DateTime (year, month, day, hour, minute, second, DateTimeKind.Unspecified),
                new TimeSpan (offsetHours, offsetMinutes, 0)
            );
        }
        #endregion

        /// <summary>
        /// Stays zero until a native call fills it. The Document constructors pass zero to this
        /// base constructor and then set the handle through ref handle.
        /// </summary>
        internal IntPtr handle = IntPtr.Zero;

        internal Object (IntPtr handle) {
            this.handle = handle;
        }

        /// <summary>
        /// Closes the handle when the garbage collector finalizes the object, so each wrapper is
        /// tied to the lifetime of the handle it holds.
        /// </summary>
        ~Object () {
            PLSCloseHandle (handle);
        }
    }
}
