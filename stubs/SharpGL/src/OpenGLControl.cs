// Stand-in for SharpGL.OpenGLControl, RenderEventHandler and RenderEventArgs (SharpGL.WinForms,
// not served here). A plain stand-in: it raises OpenGLInitialized once initialised and OpenGLDraw
// on each paint, and shows only its background, since nothing is rendered.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SharpGL
{
    public delegate void RenderEventHandler(object sender, RenderEventArgs args);

    public class RenderEventArgs : EventArgs { }

    public class OpenGLControl : UserControl, ISupportInitialize
    {
        private readonly OpenGL gl = new OpenGL();

        public event EventHandler OpenGLInitialized;
        public event RenderEventHandler OpenGLDraw;

        [Browsable(false)]
        public OpenGL OpenGL { get { return gl; } }
        public bool DrawFPS { get; set; }
        public int FrameRate { get; set; }
        public Version.OpenGLVersion OpenGLVersion { get; set; }
        public RenderContextType RenderContextType { get; set; }
        public RenderTrigger RenderTrigger { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            gl.SetViewport(Width, Height);
            OpenGLInitialized?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            gl.SetViewport(Width, Height);
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            OpenGLDraw?.Invoke(this, new RenderEventArgs());
            base.OnPaint(e);
        }
    }
}
