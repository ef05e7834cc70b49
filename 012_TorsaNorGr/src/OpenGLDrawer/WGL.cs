/*
 * Declares the Win32 GDI, user32 and WGL entry points and the WinGDI constants needed to put
 * OpenGL on a window. InitializeContext uses them in order: it takes the window's device context,
 * chooses and sets a double-buffered pixel format with 32-bit colour and depth, creates a
 * rendering context and makes it current. The caller keeps the two handles returned through ref
 * parameters and reads an integer result code that names the step that failed. The font constants,
 * CreateFont, SelectObject, wglUseFontBitmaps and DeleteObject serve bitmap-font text drawn
 * through display lists.
 */
using System;
using System.Runtime.InteropServices;

namespace OpenGLDrawer
{
    internal class WGL
    {
        // Constants for exceptionally partial API required
        private const string Lib_User32 = "user32";
        /// <summary>
        /// Library names are given without an extension; the loader resolves them to the system
        /// DLLs.
        /// </summary>
        private const string Lib_OpenGL32 = "opengl32";
        private const string Lib_Gdi32 = "gdi32";

        // From WinGDI.h
        #region PIXELFORMAT

        [StructLayout(LayoutKind.Sequential)]
        public struct PIXELFORMATDESCRIPTOR
        {
            /// <summary>
            /// Field order and widths must match the native struct exactly, because it is passed by
            /// ref to gdi32; the sequential layout totals 40 bytes, which is the value nSize must
            /// hold.
            /// </summary>
            public ushort nSize;
            public ushort nVersion;
            public uint dwFlags;
            public byte iPixelType;
            public byte cColorBits;
            public byte cRedBits;
            public byte cRedShift;
            public byte cGreenBits;
            public byte cGreenShift;
            public byte cBlueBits;
            public byte cBlueShift;
            public byte cAlphaBits;
            public byte cAlphaShift;
            public byte cAccumBits;
            public byte cAccumRedBits;
            public byte cAccumGreenBits;
            public byte cAccumBlueBits;
            public byte cAccumAlphaBits;
            public byte cDepthBits;
            public byte cStencilBits;
            public byte cAuxBuffers;
            public byte iLayerType;
            public byte bReserved;
            public uint dwLayerMask;
            public uint dwVisibleMask;
            public uint dwDamageMask;
        }

        /* pixel types */
        public const uint PFD_TYPE_RGBA = 0;
        public const uint PFD_TYPE_COLORINDEX = 1;

        /* layer types */
        public const uint PFD_MAIN_PLANE = 0;
        public const uint PFD_OVERLAY_PLANE = 1;
        public const uint PFD_UNDERLAY_PLANE = (0xFF);

        /* PIXELFORMATDESCRIPTOR flags */
        public const uint PFD_DOUBLEBUFFER = 0x00000001;
        public const uint PFD_STEREO = 0x00000002;
        public const uint PFD_DRAW_TO_WINDOW = 0x00000004;
        public const uint PFD_DRAW_TO_BITMAP = 0x00000008;
        public const uint PFD_SUPPORT_GDI = 0x00000010;
        public const uint PFD_SUPPORT_OPENGL = 0x00000020;
        public const uint PFD_GENERIC_FORMAT = 0x00000040;
        public const uint PFD_NEED_PALETTE = 0x00000080;
        public const uint PFD_NEED_SYSTEM_PALETTE = 0x00000100;
        public const uint PFD_SWAP_EXCHANGE = 0x00000200;
        public const uint PFD_SWAP_COPY = 0x00000400;
        public const uint PFD_SWAP_LAYER_BUFFERS = 0x00000800;
        public const uint PFD_GENERIC_ACCELERATED = 0x00001000;
        public const uint PFD_SUPPORT_DIRECTDRAW = 0x00002000;
        public const uint PFD_DEPTH_DONTCARE = 0x20000000;
        public const uint PFD_DOUBLEBUFFER_DONTCARE = 0x40000000;
        public const uint PFD_STEREO_DONTCARE = 0x80000000;

        #endregion PIXELFORMAT

        #region Font definition from Windows

        /// <summary>
        /// Pitch values go in the low bits of CreateFont's fdwPitchAndFamily.
        /// </summary>
        public const uint DEFAULT_PITCH = 0x0;
        public const uint FIXED_PITCH = 0x1;
        public const uint VARIABLE_PITCH = 0x2;

        /// <summary>
        /// Values for CreateFont's fdwQuality, which controls antialiasing of the rendered glyphs.
        /// </summary>
        public const uint DEFAULT_QUALITY = 0x0;
        public const uint DRAFT_QUALITY = 0x1;
        public const uint PROOF_QUALITY = 0x2;
        public const uint NONANTIALIASED_QUALITY = 0x3;
        public const uint ANTIALIASED_QUALITY = 0x4;
        public const uint CLEARTYPE_QUALITY = 0x5;
        public const uint CLEARTYPE_NATURAL_QUALITY = 0x6;

        public const uint CLIP_DEFAULT_PRECIS = 0x0;
        public const uint CLIP_CHARACTER_PRECIS = 0x1;
        public const uint CLIP_STROKE_PRECIS = 0x2;
        public const uint CLIP_MASK = 0xf;

        public const uint OUT_DEFAULT_PRECIS = 0x0;
        public const uint OUT_STRING_PRECIS = 0x1;
        public const uint OUT_CHARACTER_PRECIS = 0x2;
        public const uint OUT_STROKE_PRECIS = 0x3;
        public const uint OUT_TT_PRECIS = 0x4;
        public const uint OUT_DEVICE_PRECIS = 0x5;
        public const uint OUT_RASTER_PRECIS = 0x6;
        public const uint OUT_TT_ONLY_PRECIS = 0x7;
        public const uint OUT_OUTLINE_PRECIS = 0x8;
        public const uint OUT_SCREEN_OUTLINE_PRECIS = 0x9;
        public const uint OUT_PS_ONLY_PRECIS = 0xa;

        public const uint ANSI_CHARSET = 0x0;
        public const uint DEFAULT_CHARSET = 0x1;
        public const uint SYMBOL_CHARSET = 0x2;

        /// <summary>
        /// Weights for CreateFont's fnWeight, where 400 is regular and 700 is bold.
        /// </summary>
        public const uint FW_DONTCARE = 0;
        public const uint FW_THIN = 100;
        public const uint FW_EXTRALIGHT = 200;
        public const uint FW_LIGHT = 300;
        public const uint FW_NORMAL = 400;
        public const uint FW_MEDIUM = 500;
        public const uint FW_SEMIBOLD = 600;
        public const uint FW_BOLD = 700;
        public const uint FW_EXTRABOLD = 800;
        public const uint FW_HEAVY = 900;

        #endregion

        // Imported functions from gdi32
        [DllImport(Lib_Gdi32, EntryPoint = "ChoosePixelFormat")]
        public static extern int ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR p_pfd);

        /// <summary>
        /// InitializeContext treats a return of 0 as failure.
        /// </summary>
        [DllImport(Lib_Gdi32, EntryPoint = "SetPixelFormat")]
        public static extern int SetPixelFormat(IntPtr hdc, int iPixelFormat, ref PIXELFORMATDESCRIPTOR p_pfd);

        /// <summary>
        /// Returns a font handle to select into a device context; it is released with DeleteObject.
        /// </summary>
        [DllImport(Lib_Gdi32, EntryPoint = "CreateFont")]
        public static extern IntPtr CreateFont(
            int nHeight, 
            int nWidth, 
            int nEscapement, 
            int nOrientation, 
            uint fnWeight, 
            uint fdwItalic, 
            uint fdwUnderline, 
            uint fdwStrikeOut, 
            uint fdwCharSet, 
            uint fdwOutputPrecision, 
            uint fdwClipPrecision, 
            uint fdwQuality, 
            uint fdwPitchAndFamily, 
            string lpszFace
            );

        /// <summary>
        /// Returns the previously selected object, which can be selected again to restore the
        /// device context.
        /// </summary>
        [DllImport(Lib_Gdi32, EntryPoint = "SelectObject")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport(Lib_Gdi32, EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        // Imported functions from opengl32
        [DllImport(Lib_OpenGL32, EntryPoint = "wglCreateContext")]
        public static extern IntPtr wglCreateContext(IntPtr hdc);

        /// <summary>
        /// Passing IntPtr.Zero as hglrc releases the current context from the calling thread.
        /// </summary>
        [DllImport(Lib_OpenGL32, EntryPoint = "wglMakeCurrent")]
        public static extern int wglMakeCurrent(IntPtr hdc, IntPtr hglrc);

        /// <summary>
        /// Builds count display lists starting at listBase from glyphs first through first+count-1
        /// of the font selected into hDC; SetLastError lets callers read the failure reason through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport(Lib_OpenGL32, EntryPoint = "wglUseFontBitmaps", SetLastError = true)]
        public static extern bool wglUseFontBitmaps(IntPtr hDC, uint first, uint count, uint listBase);

        [DllImport(Lib_OpenGL32, EntryPoint = "wglDeleteContext")]
        public static extern int wglDeleteContext(IntPtr hglrc);

        /// <summary>
        /// Presents the back buffer of a double-buffered pixel format.
        /// </summary>
        [DllImport(Lib_OpenGL32, EntryPoint = "wglSwapBuffers")]
        public static extern int wglSwapBuffers(IntPtr hdc);

        // Imported functions from user32
        [DllImport(Lib_User32, EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hwnd);

        // Own functions
        private static void ZeroPixelDescriptor(ref PIXELFORMATDESCRIPTOR pfd)
        {
            // 40 is the struct's byte size: 2 + 2 + 4 bytes, then twenty one-byte fields, then
            // three 4-byte masks.
            pfd.nSize = 40;
            pfd.nVersion = 0;
            pfd.dwFlags = 0;
            pfd.iPixelType = 0;
            pfd.cColorBits = 0;
            pfd.cRedBits = 0;
            pfd.cRedShift = 0;
            pfd.cGreenBits = 0;
            pfd.cGreenShift = 0;
            pfd.cBlueBits = 0;
            pfd.cBlueShift = 0;
            pfd.cAlphaBits = 0;
            pfd.cAlphaShift = 0;
            pfd.cAccumBits = 0;
            pfd.cAccumRedBits = 0;
            pfd.cAccumGreenBits = 0;
            pfd.cAccumBlueBits = 0;
            pfd.cAccumAlphaBits = 0;
            pfd.cDepthBits = 0;
            pfd.cStencilBits = 0;
            pfd.cAuxBuffers = 0;
            pfd.iLayerType = 0;
            pfd.bReserved = 0;
            pfd.dwLayerMask = 0;
            pfd.dwVisibleMask = 0;
            pfd.dwDamageMask = 0;
        }

        /// <summary>
        /// Returns 0 on success, 1 when no pixel format matches, 2 when the format cannot be set, 3
        /// when context creation fails and 4 when the context cannot be made current. handleDc
        /// holds the GetDC result in every outcome, and handleRc is non-zero only on success.
        /// </summary>
        public static int InitializeContext(IntPtr handleWin, ref IntPtr handleDc, ref IntPtr handleRc)
        {
            handleDc = IntPtr.Zero;
            handleRc = IntPtr.Zero;

            handleDc = GetDC(handleWin);
            wglSwapBuffers(handleDc);

            PIXELFORMATDESCRIPTOR pfd = new PIXELFORMATDESCRIPTOR();
            ZeroPixelDescriptor(ref pfd);

            pfd.nVersion = 1;
            // 0x20 | 0x01 | 0x04 = 0x25 requests OpenGL support, a back buffer and a window
            // target.
            pfd.dwFlags = PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER | PFD_DRAW_TO_WINDOW;
            // 0 is PFD_TYPE_RGBA, and the iLayerType of 0 below is PFD_MAIN_PLANE.
            pfd.iPixelType = 0;
            pfd.cColorBits = 32;
            pfd.cDepthBits = 32;
            pfd.iLayerType = 0;

            int iPixelFormat = 0;
            // ChoosePixelFormat returns the index of the closest supported format, which may
            // differ from the request, for example with fewer depth bits; 0 means none matched.
            iPixelFormat = ChoosePixelFormat(handleDc, ref pfd);
            if (iPixelFormat == 0)
            {
                return 1;
            }

            // The same descriptor is passed back with the chosen index.
            if (SetPixelFormat(handleDc, iPixelFormat, ref pfd) == 0)
            {
                return 2;
            }

            handleRc = wglCreateContext(handleDc);
            if (handleRc == IntPtr.Zero)
            {
                return 3;
            }

            if (wglMakeCurrent(handleDc, handleRc) == 0)
            {
                // The context is deleted and its handle cleared before the failure is reported, so
                // the caller gets no handle to a context that was never made current.
                wglDeleteContext(handleRc);
                handleRc = IntPtr.Zero;
                return 4;
            }
            return 0;
        }
    }
}
