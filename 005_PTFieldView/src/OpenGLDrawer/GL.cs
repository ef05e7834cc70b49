/*
 * Declares, as static extern methods, the OpenGL fixed-function entry points in opengl32 and one
 * GLU function in glu32, plus the enum values those calls take. Each call goes straight into the
 * native library with no checks of its own, so an OpenGL context must be current on the calling
 * thread. GEngine draws through these calls by wrapping glVertex3f calls in glBegin/glEnd and
 * switching colours with glMaterialfv. gluUnProject turns a window position into object
 * coordinates, using the matrices and viewport that glGetDoublev and glGetIntegerv read back.
 */
using System;
using System.Runtime.InteropServices;


namespace OpenGLDrawer {
	/// <summary>
	/// P/Invoke wrapper over opengl32 with the gl entry points and constants the viewer calls.
	/// </summary>
	class GL {

		/// <summary>
		/// The name has no extension, so on Windows it resolves to opengl32.dll when a declared
		/// function is first called.
		/// </summary>
		private const string Lib_OpenGL32 = "opengl32";

		/// <summary>
		/// These are int values for integer boolean parameters, as in
		/// glLightModeli(GL_LIGHT_MODEL_TWO_SIDE, GL_TRUE).
		/// </summary>
		public const int GL_FALSE						= 0;
		public const int GL_TRUE						= 1;

		/// <summary>
		/// Single-bit masks meant to be ORed together: GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT
		/// gives 0x4100, which clears both buffers in one glClear call. glPushAttrib takes the same
		/// kind of mask.
		/// </summary>
		public const UInt32 GL_CURRENT_BIT				= 0x00000001;
		public const UInt32 GL_DEPTH_BUFFER_BIT			= 0x00000100;
		public const UInt32 GL_ENABLE_BIT				= 0x00002000;
		public const UInt32 GL_COLOR_BUFFER_BIT			= 0x00004000;
		public const UInt32 GL_TRANSFORM_BIT			= 0x00001000;
		public const UInt32 GL_LIST_BIT					= 0x00020000;

		/// <summary>
		/// Primitive modes for glBegin; GEngine uses points, lines and triangles.
		/// </summary>
		public const UInt32 GL_POINTS					= 0x0000;
		public const UInt32 GL_LINES					= 0x0001;
		public const UInt32 GL_TRIANGLES				= 0x0004;
		public const UInt32 GL_QUADS					= 0x0007;

		public const UInt32 GL_LEQUAL					= 0x0203;
		public const UInt32 GL_SRC_ALPHA				= 0x0302;
		public const UInt32 GL_ONE_MINUS_SRC_ALPHA		= 0x0303;
		public const UInt32 GL_FRONT					= 0x0404;
		public const UInt32 GL_BACK						= 0x0405;
		public const UInt32 GL_FRONT_AND_BACK			= 0x0408;

		/// <summary>
		/// Most of these are capabilities for glEnable and glDisable. GL_VIEWPORT and the two
		/// matrix names are query names for glGetIntegerv and glGetDoublev.
		/// </summary>
		public const UInt32 GL_CULL_FACE				= 0x0B44;
		public const UInt32 GL_LIGHTING					= 0x0B50;
		public const UInt32 GL_LIGHT_MODEL_TWO_SIDE		= 0x0B52;
		public const UInt32 GL_DEPTH_TEST				= 0x0B71;
		public const UInt32 GL_VIEWPORT					= 0x0BA2;
		public const UInt32 GL_MODELVIEW_MATRIX			= 0x0BA6;
		public const UInt32 GL_PROJECTION_MATRIX		= 0x0BA7;
		public const UInt32 GL_BLEND					= 0x0BE2;
		public const UInt32 GL_PERSPECTIVE_CORRECTION_HINT	= 0x0C50;
		public const UInt32 GL_TEXTURE_2D				= 0x0DE1;
		public const UInt32 GL_NICEST					= 0x1102;

		/// <summary>
		/// With glMaterialfv, GL_AMBIENT_AND_DIFFUSE sets both colours in one call; GEngine makes
		/// that call each time the region colour changes.
		/// </summary>
		public const UInt32 GL_AMBIENT					= 0x1200;
		public const UInt32 GL_DIFFUSE					= 0x1201;
		public const UInt32 GL_SPECULAR					= 0x1202;
		public const UInt32 GL_POSITION					= 0x1203;
		public const UInt32 GL_UNSIGNED_BYTE			= 0x1401;
		public const UInt32 GL_SHININESS				= 0x1601;
		public const UInt32 GL_AMBIENT_AND_DIFFUSE		= 0x1602;
		public const UInt32 GL_MODELVIEW				= 0x1700;
		public const UInt32 GL_PROJECTION				= 0x1701;
		public const UInt32 GL_SMOOTH					= 0x1D01;
		public const UInt32 GL_CLIP_PLANE0				= 0x3000;
		public const UInt32 GL_LIGHT0					= 0x4000;
		public const UInt32 GL_LIGHT1					= 0x4001;
		/// <summary>
		/// A glReadPixels format whose byte order matches 24-bit GDI bitmaps.
		/// </summary>
		public const UInt32 GL_BGR						= 0x80E0;

		/// <summary>
		/// Arrays are passed as pointers to their first element, so each one must hold as many
		/// items as the call reads. For example, glLightfv with GL_POSITION reads 4 floats.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern void glBegin(UInt32 mode);
		[DllImport(Lib_OpenGL32)] public static extern void glBlendFunc(UInt32 sfactor, UInt32 dfactor);
		/// <summary>
		/// With type GL_UNSIGNED_BYTE, each byte is one list offset, which is added to the base set
		/// by glListBase.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern void glCallLists(Int32 n, UInt32 type, byte[] lists);
		[DllImport(Lib_OpenGL32)] public static extern void glClear(UInt32 mask);
		[DllImport(Lib_OpenGL32)] public static extern void glClearColor(float red, float green, float blue, float alpha);
		[DllImport(Lib_OpenGL32)] public static extern void glClearDepth(double depth);
		[DllImport(Lib_OpenGL32)] public static extern void glClipPlane(UInt32 plane, double[] equation);
		[DllImport(Lib_OpenGL32)] public static extern void glColor3f(float red, float green, float blue);
		[DllImport(Lib_OpenGL32)] public static extern void glColor3fv(float[] v);
		[DllImport(Lib_OpenGL32)] public static extern void glColor4fv(float[] v);
		[DllImport(Lib_OpenGL32)] public static extern void glDepthFunc(UInt32 func);
		[DllImport(Lib_OpenGL32)] public static extern void glDisable(UInt32 cap);
		[DllImport(Lib_OpenGL32)] public static extern void glEnable(UInt32 cap);
		[DllImport(Lib_OpenGL32)] public static extern void glEnd();
		[DllImport(Lib_OpenGL32)] public static extern void glFlush();
		/// <summary>
		/// Returns the first of range consecutive list names, or 0 when none could be allocated.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern UInt32 glGenLists(Int32 range);
		/// <summary>
		/// The caller allocates the output array: a matrix query fills 16 doubles and GL_VIEWPORT
		/// fills 4 ints.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern void glGetDoublev(UInt32 pname, double[] parameters);
		[DllImport(Lib_OpenGL32)] public static extern void glGetIntegerv(UInt32 pname, Int32[] parameters);
		[DllImport(Lib_OpenGL32)] public static extern void glHint(UInt32 target, UInt32 mode);
		[DllImport(Lib_OpenGL32)] public static extern void glLightModeli(UInt32 pname, Int32 param);
		[DllImport(Lib_OpenGL32)] public static extern void glLightfv(UInt32 light, UInt32 pname, float[] parameters);
		[DllImport(Lib_OpenGL32)] public static extern void glLineWidth(float width);
		[DllImport(Lib_OpenGL32)] public static extern void glListBase(UInt32 listbase);
		[DllImport(Lib_OpenGL32)] public static extern void glLoadIdentity();
		[DllImport(Lib_OpenGL32)] public static extern void glMaterialfv(UInt32 face, UInt32 pname, float[] parameters);
		[DllImport(Lib_OpenGL32)] public static extern void glMateriali(UInt32 face, UInt32 pname, Int32 param);
		[DllImport(Lib_OpenGL32)] public static extern void glMatrixMode(UInt32 mode);
		[DllImport(Lib_OpenGL32)] public static extern void glNormal3f(float nx, float ny, float nz);
		[DllImport(Lib_OpenGL32)] public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
		[DllImport(Lib_OpenGL32)] public static extern void glPointSize(float size);
		[DllImport(Lib_OpenGL32)] public static extern void glPopAttrib();
		[DllImport(Lib_OpenGL32)] public static extern void glPopMatrix();
		/// <summary>
		/// Each push must be matched by its pop, because the attribute and matrix stacks are only a
		/// few levels deep.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern void glPushAttrib(UInt32 mask);
		[DllImport(Lib_OpenGL32)] public static extern void glPushMatrix();
		[DllImport(Lib_OpenGL32)] public static extern void glRasterPos2i(Int32 x, Int32 y);
		/// <summary>
		/// pixels must point to pinned memory large enough for the image. With GL_BGR and
		/// GL_UNSIGNED_BYTE, a row is width*3 bytes padded to 4 by default, so width 101 gives 304
		/// bytes per row.
		/// </summary>
		[DllImport(Lib_OpenGL32)] public static extern void glReadPixels(Int32 x, Int32 y, Int32 width, Int32 height, UInt32 format, UInt32 type, IntPtr pixels);
		[DllImport(Lib_OpenGL32)] public static extern void glRotated(double angle, double x, double y, double z);
		[DllImport(Lib_OpenGL32)] public static extern void glShadeModel(UInt32 mode);
		[DllImport(Lib_OpenGL32)] public static extern void glTranslated(double x, double y, double z);
		[DllImport(Lib_OpenGL32)] public static extern void glTranslatef(float x, float y, float z);
		[DllImport(Lib_OpenGL32)] public static extern void glVertex3f(float x, float y, float z);
		[DllImport(Lib_OpenGL32)] public static extern void glViewport(Int32 x, Int32 y, Int32 width, Int32 height);
	}

	/// <summary>
	/// P/Invoke wrapper over glu32 (window to object coordinates for the pick).
	/// </summary>
	class GLU {

		private const string Lib_Glu32 = "glu32";

		/// <summary>
		/// Returns 1 on success and 0 when the combined matrix has no inverse. model and proj are
		/// the 16 column-major values from glGetDoublev, and view holds the 4 viewport ints. winY
		/// counts from the bottom edge, so a window y measured from the top must be flipped first.
		/// </summary>
		[DllImport(Lib_Glu32)]
		public static extern Int32 gluUnProject(double winX, double winY, double winZ, double[] model, double[] proj, Int32[] view, ref double objX, ref double objY, ref double objZ);
	}
}
