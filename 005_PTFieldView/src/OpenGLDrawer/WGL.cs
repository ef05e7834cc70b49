/*
 * Declares the Win32 and OpenGL entry points and constants needed to attach an OpenGL rendering
 * context to a window and to build bitmap fonts. InitializeContext drives the setup in a fixed
 * order: it gets the window's device context, describes the wanted pixel format, asks GDI for the
 * closest match, applies it, and then creates and activates a rendering context. Each step's
 * failure returns a distinct nonzero code, and the device and context handles are handed back
 * through ref parameters for the caller to keep. The font imports and LOGFONT-style constants are
 * declared for use by other code that builds display lists.
 */
using System;
using System.Runtime.InteropServices;


namespace OpenGLDrawer {
	class WGL {
		
		private const string Lib_User32 = "user32";
		private const string Lib_OpenGL32 = "opengl32";
		private const string Lib_Gdi32 = "gdi32";
		
		#region PIXELFORMATDESCRIPTOR pfd flags
		/// <summary>
		/// PFD_TYPE_* and the plane values are single choices for iPixelType and iLayerType, not
		/// bits.
		/// </summary>
		public const UInt32 PFD_TYPE_RGBA				= (0);
		public const UInt32 PFD_TYPE_COLORINDEX			= (1);
		
		public const UInt32 PFD_MAIN_PLANE				= (0);
		public const UInt32 PFD_OVERLAY_PLANE			= (1);
		public const UInt32 PFD_UNDERLAY_PLANE			= (0xFF);
		
		/// <summary>
		/// These flags are single bits, meant to be OR-ed together into dwFlags.
		/// </summary>
		public const UInt32 PFD_DOUBLEBUFFER			= (0x00000001);
		public const UInt32 PFD_STEREO					= (0x00000002);
		public const UInt32 PFD_DRAW_TO_WINDOW			= (0x00000004);
		public const UInt32 PFD_DRAW_TO_BITMAP			= (0x00000008);
		public const UInt32 PFD_SUPPORT_GDI				= (0x00000010);
		public const UInt32 PFD_SUPPORT_OPENGL			= (0x00000020);
		public const UInt32 PFD_GENERIC_FORMAT			= (0x00000040);
		public const UInt32 PFD_NEED_PALETTE			= (0x00000080);
		public const UInt32 PFD_NEED_SYSTEM_PALETTE		= (0x00000100);
		public const UInt32 PFD_SWAP_EXCHANGE			= (0x00000200);
		public const UInt32 PFD_SWAP_COPY				= (0x00000400);
		public const UInt32 PFD_SWAP_LAYER_BUFFERS		= (0x00000800);
		public const UInt32 PFD_GENERIC_ACCELERATED		= (0x00001000);
		public const UInt32 PFD_SUPPORT_DIRECTDRAW		= (0x00002000);
		public const UInt32 PFD_DEPTH_DONTCARE			= (0x20000000);
		public const UInt32 PFD_DOUBLEBUFFER_DONTCARE	= (0x40000000);
		public const UInt32 PFD_STEREO_DONTCARE			= (0x80000000);
		#endregion

		#region logfont flags
		/// <summary>
		/// These values are passed straight to the matching CreateFont parameters below.
		/// </summary>
		public const UInt32 DEFAULT_PITCH						= ( 0);
		public const UInt32 FIXED_PITCH							= ( 1);
		public const UInt32 VARIABLE_PITCH						= ( 2);

		public const UInt32 DEFAULT_QUALITY						= ( 0);
		public const UInt32 DRAFT_QUALITY						= ( 1);
		public const UInt32 PROOF_QUALITY						= ( 2);
		public const UInt32 NONANTIALIASED_QUALITY				= ( 3);
		public const UInt32 ANTIALIASED_QUALITY					= ( 4);
		public const UInt32 CLEARTYPE_QUALITY					= ( 5);
		public const UInt32 CLEARTYPE_NATURAL_QUALITY			= ( 6);

		public const UInt32 CLIP_DEFAULT_PRECIS					= (0);
		public const UInt32 CLIP_CHARACTER_PRECIS				= (1);
		public const UInt32 CLIP_STROKE_PRECIS					= (2);
		public const UInt32 CLIP_MASK							= (0xf);

		public const UInt32 OUT_DEFAULT_PRECIS					= (0);
		public const UInt32 OUT_STRING_PRECIS					= (1);
		public const UInt32 OUT_CHARACTER_PRECIS				= (2);
		public const UInt32 OUT_STROKE_PRECIS					= (3);
		public const UInt32 OUT_TT_PRECIS						= (4);
		public const UInt32 OUT_DEVICE_PRECIS					= (5);
		public const UInt32 OUT_RASTER_PRECIS					= (6);
		public const UInt32 OUT_TT_ONLY_PRECIS					= (7);
		public const UInt32 OUT_OUTLINE_PRECIS					= (8);
		public const UInt32 OUT_SCREEN_OUTLINE_PRECIS			= (9);
		public const UInt32 OUT_PS_ONLY_PRECIS					= (10);

		public const UInt32 ANSI_CHARSET						= ( 0);
		public const UInt32 DEFAULT_CHARSET						= ( 1);
		public const UInt32 SYMBOL_CHARSET						= ( 2);

		/// <summary>
		/// Weights run from 100 to 900 in steps of 100, and 0 means any weight.
		/// </summary>
		public const UInt32 FW_DONTCARE							= ( 0);
		public const UInt32 FW_THIN							= (100);
		public const UInt32 FW_EXTRALIGHT						= (200);
		public const UInt32 FW_LIGHT							= (300);
		public const UInt32 FW_NORMAL							= (400);
		public const UInt32 FW_MEDIUM							= (500);
		public const UInt32 FW_SEMIBOLD							= (600);
		public const UInt32 FW_BOLD							= (700);
		public const UInt32 FW_EXTRABOLD						= (800);
		public const UInt32 FW_HEAVY							= (900);
		#endregion


	    /// <summary>
	    /// Sequential layout keeps the native field order. The sizes add up to 40 bytes: two 2-byte
	    /// fields and one 4-byte field (8), twenty single bytes (28), then three 4-byte masks (40).
	    /// </summary>
	    [StructLayout(LayoutKind.Sequential)]
	    public struct PIXELFORMATDESCRIPTOR
	    {
	        public UInt16 nSize;
	        public UInt16 nVersion;
	        public UInt32 dwFlags;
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
	        public UInt32 dwLayerMask;
	        public UInt32 dwVisibleMask;
	        public UInt32 dwDamageMask;
	    }

		
		[DllImport(Lib_User32, EntryPoint = "GetDC")]
		public static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport(Lib_Gdi32, EntryPoint = "ChoosePixelFormat")]
		public static extern int ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR p_pfd);
		
		[DllImport(Lib_Gdi32, EntryPoint = "SetPixelFormat")]
		public static extern System.Int32 SetPixelFormat(IntPtr hdc, Int32 iPixelFormat, ref PIXELFORMATDESCRIPTOR p_pfd);
		
		[DllImport(Lib_OpenGL32, EntryPoint = "wglCreateContext")]
		public static extern IntPtr wglCreateContext(IntPtr hdc);
		
		[DllImport(Lib_OpenGL32, EntryPoint="wglMakeCurrent")]
		public static extern System.Int32 wglMakeCurrent(IntPtr hdc, IntPtr hglrc);
		
		[DllImport(Lib_OpenGL32, EntryPoint = "wglDeleteContext")]
		public static extern System.Int32 wglDeleteContext(IntPtr hglrc);
		
		[DllImport(Lib_OpenGL32, EntryPoint = "wglSwapBuffers")]
		public static extern System.Int32 wglSwapBuffers(IntPtr hdc);
		
		/// <summary>
		/// The pitch, quality, precision, charset and weight arguments take the constants declared
		/// above, and lpszFace is marshalled as a string.
		/// </summary>
		[DllImport(Lib_Gdi32, EntryPoint="CreateFont")]
		public static extern IntPtr CreateFont (Int32 nHeight, Int32 nWidth, Int32 nEscapement, Int32 nOrientation, UInt32 fnWeight, UInt32 fdwItalic, UInt32 fdwUnderline, UInt32 fdwStrikeOut, UInt32 fdwCharSet, UInt32 fdwOutputPrecision, UInt32 fdwClipPrecision, UInt32 fdwQuality, UInt32 fdwPitchAndFamily, String lpszFace);

		/// <summary>
		/// The handle returned is the object that was previously selected into the DC.
		/// </summary>
		[DllImport(Lib_Gdi32, EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
		
		[DllImport(Lib_Gdi32, EntryPoint = "DeleteObject")]
		public static extern bool DeleteObject(IntPtr hObject);

		/* wglUseFontBitmaps() is used to build font display lists */
		[DllImport(Lib_OpenGL32, SetLastError=true)]
		public static extern bool wglUseFontBitmaps(IntPtr hDC, UInt32 first, UInt32 count, /* GLuint */ UInt32  listBase);


		/// <summary>
		/// Sets nSize to 40, the byte count of the struct, and clears every other field so that
		/// only the values set afterwards reach ChoosePixelFormat.
		/// </summary>
		private static void ZeroPixelDescriptor(ref PIXELFORMATDESCRIPTOR pfd)
		{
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
		/// Returns 0 on success, or 1 to 4 to name the step that failed: choosing the format,
		/// setting the format, creating the context, or making it current. handleDc is filled as
		/// soon as GetDC runs, so on codes 1 to 4 the caller still holds a device context.
		/// </summary>
		public static int InitializeContext(IntPtr handleWin, ref IntPtr handleDc, ref IntPtr handleRc)
		{
			// Clearing both outputs first means an early return leaves handleRc at IntPtr.Zero
			// rather than holding a stale value.
			handleDc = System.IntPtr.Zero;
			handleRc = System.IntPtr.Zero;
			
			
			// Get the device context for our window:
			handleDc = GetDC(handleWin);
			wglSwapBuffers(handleDc);

			// Set the pixel format for the device context:
			PIXELFORMATDESCRIPTOR pfd = new PIXELFORMATDESCRIPTOR();
			ZeroPixelDescriptor(ref pfd);
	        pfd.nVersion = 1;
	        // The OR gives 0x4 | 0x20 | 0x1 = 0x25: a window target that supports OpenGL and has
	        // front and back buffers.
	        pfd.dwFlags = (WGL.PFD_DRAW_TO_WINDOW | WGL.PFD_SUPPORT_OPENGL | WGL.PFD_DOUBLEBUFFER);
	        pfd.iPixelType = (byte) WGL.PFD_TYPE_RGBA;
	        pfd.cColorBits = 32;
	        pfd.cDepthBits = 32;
	        pfd.iLayerType = (byte) WGL.PFD_MAIN_PLANE;

			int iFormat = 0;
			// ChoosePixelFormat returns a 1-based index to the closest supported format, so 0
			// means no match.
			iFormat = ChoosePixelFormat(handleDc, ref pfd);
			if (iFormat == 0) {
				return 1;
			}

			// The format chosen above must be applied to the DC before wglCreateContext can build
			// a context for it.
			if (SetPixelFormat(handleDc, iFormat, ref pfd) == 0) {
				return 2;
			}

			// Create the OpenGL rendering context:
			handleRc = wglCreateContext(handleDc);
			// A zero handle means no context was created, and nothing has to be released at this
			// point.
			if (handleRc == IntPtr.Zero) {
				return 3;
			}

			// Now make it current:
			if (wglMakeCurrent(handleDc, handleRc) == 0) {
				// Deleting the context and zeroing the handle means the caller never gets back a
				// context that is not current.
				wglDeleteContext(handleRc);
				handleRc = System.IntPtr.Zero;
				return 4;
			}

			// On success the new context is current on the calling thread, and both handles are
			// set.
			return 0;
		}

	}
}
