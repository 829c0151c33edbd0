using System;
using System.IO;
using System.Runtime.InteropServices;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// A string handed out by RemoteSettings.dll: <c>data</c> is a NUL-terminated UTF-16 string allocated by the library,
    /// <c>length</c> its length in UTF-16 code units without the terminator. Passed [In, Out] to the Sett_* functions,
    /// which fill it; disposing frees a pointer still held with Sett_FreeMem.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal sealed class UnicodeBuffer : IDisposable
    {
        /// <summary>
        /// The native side fills these fields in this order (Sequential layout), so do not reorder
        /// them or add fields.
        /// </summary>
        private IntPtr data;
        private uint length;

        /// <summary>
        /// The string the library returned, or null when it returned none.
        /// </summary>
        public string AsString()
        {
            // A null pointer gives null, which is not the same as a returned string of length 0;
            // length limits the read, so the terminator is not copied.
            return data == IntPtr.Zero ? null : Marshal.PtrToStringUni(data, (int)length);
        }

        /// <summary>
        /// A reader over the string, for XmlDocument.Load.
        /// </summary>
        public TextReader CreateStream()
        {
            // A missing string becomes an empty reader, so the caller never receives null.
            return new StringReader(AsString() ?? string.Empty);
        }

        /// <summary>
        /// Hands the native pointer to the caller (who passes it back to the library later) and forgets it.
        /// </summary>
        public IntPtr Release()
        {
            // The fields are cleared before returning so a later Dispose cannot free the same
            // pointer a second time.
            IntPtr pointer = data;
            data = IntPtr.Zero;
            length = 0;
            return pointer;
        }

        public void Dispose()
        {
            // This does nothing after Release or when the library returned no string, so a second
            // Dispose is harmless.
            if (data != IntPtr.Zero)
                NativeMethods.Sett_FreeMem(Release());
        }
    }
}
