using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace OpenGLDrawer {
    /// <summary>
    /// Summary description for OpenGLControl.
    /// </summary>
    public class OpenGLCon : System.Windows.Forms.UserControl {

        public event EventHandler OpenGLInit;
        protected virtual void DoOpenGLInit() {
            if (OpenGLInit != null) {
                OpenGLInit(this, null);
            }
        }

        public event EventHandler OpenGLDraw;
        protected virtual void DoOpenGLDraw() {
            if (OpenGLDraw != null) {
                OpenGLDraw(this, null);
            }
            else {
                // Fallback when no host handler is attached, so the surface is still cleared.
                GL.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);
                GL.glMatrixMode(GL.GL_PROJECTION);
                GL.glLoadIdentity();
            }
        }

        private IntPtr handleDC = IntPtr.Zero;  // where the OpenGL app draws
        private IntPtr handleRC = IntPtr.Zero;  // the OpenGL object

        private int errorCode = 0;
        public int ErrorCode { get => errorCode; }

        private readonly List<FontBitmapEntry> fontBitmapEntries = new List<FontBitmapEntry>();

        const string textFontName = "Courier";
        const float textFontSize = 14F;
        const float textColorR = 0.2F;
        const float textColorG = 0.4F;
        const float textColorB = 0.6F;

        public OpenGLCon() {
            InitializeComponent();
            // OpenGLInit and OpenGLDraw are implemented by classes using this control. Set up calling routines when the control loads
            this.Load += OpenGLCon_Load;
        }

        protected override void Dispose(bool disposing) {
            // When overiding Dispose clean our own resources; always finish off with a call to base.Dispose();
            if (disposing && handleRC != IntPtr.Zero) {
                WGL.wglDeleteContext(handleRC);
                handleRC = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        private void OpenGLCon_Load(object sender, EventArgs e) {
            errorCode = InitializeOpenGL();
            // Runs even when setup failed, so handlers should check ErrorCode.
            DoOpenGLInit();

            FontBitmapEntry fbe = CreateFontBitmapEntry(textFontName, textFontSize);
            fontBitmapEntries.Add(fbe);
        }

        private int InitializeOpenGL() {
            int iRetVal = WGL.InitializeContext(this.Handle, ref handleDC, ref handleRC);
            if (iRetVal == 0) {
                GL.glShadeModel(GL.GL_SMOOTH);			        // Enable Smooth Shading
                GL.glClearColor(0.0F, 0.0F, 0.0F, 0.0F);	    // Black Background
                GL.glClearDepth(1.0);				    		// Depth Buffer Setup
                GL.glEnable(GL.GL_DEPTH_TEST);					// Enables Depth Testing
                GL.glDepthFunc(GL.GL_LEQUAL);					// The Type Of Depth Testing To Do
                GL.glHint(GL.GL_PERSPECTIVE_CORRECTION_HINT, GL.GL_NICEST);	// Really Nice Perspective Calculations
            }
            return iRetVal;
        }

        private void InitializeComponent() {
            // 
            // OpenGLCon
            // 
            this.Name = "OpenGLCon";
            this.Size = new System.Drawing.Size(300, 300);
        }

        /// <summary>
        /// Left empty so Windows does not erase the background before OpenGL draws, which would
        /// flicker.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) { }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            ReDraw();
        }

        private void ReDraw() {
            // No context exists before Load or after a failed setup, so drawing is skipped.
            if (handleDC==IntPtr.Zero || handleRC == IntPtr.Zero) {
                return;
            }
            // A minimised window has zero size. Drawing is skipped then.
            if (this.Width <= 0 || this.Height <= 0) {
                return;
            }
            int iRetVal = WGL.wglMakeCurrent(handleDC, handleRC);
            DoOpenGLDraw();
            GL.glFlush();
            WGL.wglSwapBuffers(handleDC);
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            ReSize();
        }

        private void ReSize() {
            if (handleDC == IntPtr.Zero || handleRC == IntPtr.Zero) {
                return;
            }
            if (this.Width <= 0 || this.Height <= 0) {
                return;
            }
            // Set up the viewport
            WGL.wglMakeCurrent(handleDC, handleRC);
            GL.glViewport(0, 0, this.Width, this.Height);
            // Forces a repaint so the new viewport is used straight away.
            this.Invalidate();
        }

        /// <summary>
        /// Uses whatever matrices and viewport are current, so call it with this context current.
        /// winy is measured from the bottom edge, not the top.
        /// </summary>
        public double[] UnProject(double winx, double winy, double winz) {
            double[] model = new double[16];
            double[] proj = new double[16];
            int[] viewport = new int[4];

            GL.glGetDoublev(GL.GL_MODELVIEW_MATRIX, model);
            GL.glGetDoublev(GL.GL_PROJECTION_MATRIX, proj);
            GL.glGetIntegerv(GL.GL_VIEWPORT, viewport);

            double[] obj = new double[3];
            GLU.gluUnProject(winx, winy, winz, model, proj, viewport, ref obj[0], ref obj[1], ref obj[2]);
            return obj;
        }

        /// <summary>
        /// Save the contents of the OpenGL windows as a RGB bitmap.
        /// </summary>
        /// <param name="filename">The file to save the bitmap to.</param>
        public void SaveToPngBitmap(string filename) {
            int width = this.Width;
            if (width == 0)
                return;
            int height = this.Height;
            if (height == 0)
                return;
            using (Bitmap bmp = new Bitmap(width, height)) {
                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                // GL_BGR matches the in-memory byte order of Format24bppRgb. Both GDI+ rows and
                // OpenGL's default pack alignment pad to 4 bytes, so with width 301 each row is
                // 903 bytes padded to 904 on both sides.
                GL.glReadPixels(0, 0, width, height, GL.GL_BGR, GL.GL_UNSIGNED_BYTE, bmpData.Scan0);
                bmp.UnlockBits(bmpData);
                // glReadPixels fills rows from the bottom up. Rotate180FlipX equals a vertical
                // flip, which puts the top row first.
                bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
                bmp.Save(filename, ImageFormat.Png);
            }
        }

        private FontBitmapEntry CreateFontBitmapEntry(string faceName, float fontSize) {
            // Converts points to pixels at 96 DPI, truncating: 14 pt gives 14 * 96 / 72 = 18.67,
            // so the height is 18.
            int fontHeight = (int)(fontSize * (96F / 72f));
            IntPtr hFont = WGL.CreateFont(fontHeight, 0, 0, 0, 0, 0, 0, 0, 1 /* DEFAULT_CHARSET */, 8 /* OUT_OUTLINE_PRECIS */, 0 /* CLIP_DEFAULT_PRECIS */, 5 /* CLEARTYPE_QUALITY */, 2 /* VARIABLE_PITCH */, faceName);
            IntPtr hOldFont = WGL.SelectObject(handleDC, hFont);
            uint fontListBase = GL.glGenLists(255);
            // Builds bitmap display lists for character codes 0 to 254, so code c is drawn by list
            // ListBase + c.
            WGL.wglUseFontBitmaps(handleDC, 0, 255, fontListBase);
            WGL.SelectObject(handleDC, hOldFont);
            WGL.DeleteObject(hFont);

            return new FontBitmapEntry { HDC = handleDC, HRC = handleRC, FaceName = faceName, Height = fontHeight, ListBase = fontListBase, ListCount = 255 };
        }

        /// <summary>
        /// Display a string on the screen at the specified location.
        /// This function should not be called in the middle of a glBegin()-glEnd() sequence
        /// </summary>
        /// <param name="x">x position on screen</param>
        /// <param name="y">y position on screen</param>
        /// <param name="text">Text to display</param>
        public void DrawText(int x, int y, string text) {
            // Only exists after Load has run. Calling this earlier throws.
            FontBitmapEntry fbe = fontBitmapEntries[0];
            double wd = this.Width;
            double hi = this.Height;
            // Disable anything that effects the text rendering
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glPushMatrix();
            GL.glLoadIdentity();
            int[] viewport = new int[4];
            GL.glGetIntegerv(GL.GL_VIEWPORT, viewport);
            // One unit equals one pixel with the origin at the bottom-left, so y counts up from
            // the bottom edge.
            GL.glOrtho(0.0, wd, 0.0, hi, -1.0, 1.0);
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glPushMatrix();
            GL.glLoadIdentity();
            GL.glColor3f(textColorR, textColorG, textColorB);
            GL.glRasterPos2i(x, y);
            // Saves the list base, colour, raster position and enable flags; glPopAttrib undoes
            // the disables below.
            GL.glPushAttrib(GL.GL_LIST_BIT | GL.GL_CURRENT_BIT | GL.GL_ENABLE_BIT | GL.GL_TRANSFORM_BIT);
            {
                GL.glColor3f(textColorR, textColorG, textColorB);
                GL.glDisable(GL.GL_LIGHTING);
                GL.glDisable(GL.GL_TEXTURE_2D);
                GL.glDisable(GL.GL_DEPTH_TEST);
                // Position the text
                GL.glRasterPos2i(x, y);
                // Tell OpenGL which display list is to be used for the characters
                GL.glListBase(fbe.ListBase);
                // Write the character strings to the buffer
                byte[] chars = System.Text.Encoding.ASCII.GetBytes(text);
                // Each byte is added to the list base set by glListBase, so a byte selects its
                // character's list.
                GL.glCallLists(chars.Length, GL.GL_UNSIGNED_BYTE, chars);
                GL.glFlush();
            }
            // Pops run in reverse push order and leave the matrix mode as MODELVIEW.
            GL.glPopAttrib();
            GL.glPopMatrix();
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glPopMatrix();
            GL.glMatrixMode(GL.GL_MODELVIEW);
        }

        internal class FontBitmapEntry {
            public nint HDC { get; set; }
            public nint HRC { get; set; }
            public string FaceName { get; set; }
            public int Height { get; set; }
            public uint ListBase { get; set; }
            public uint ListCount { get; set; }
        }
    }
}
