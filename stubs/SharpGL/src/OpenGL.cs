// Stand-in for SharpGL.OpenGL (the SharpGL renderer is not served here). A plain stand-in: it draws
// nothing. It keeps only the state a caller reads back: the projection and model-view matrices set
// by MatrixMode/LoadIdentity/Ortho/Translate/Rotate and the viewport, so UnProject gives the real
// window-to-model mapping. ReadPixels leaves the buffer as it is.
using System;
using SharpGL.Enumerations;

namespace SharpGL
{
    public class OpenGL
    {
        public const uint GL_LINES = 0x0001;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_QUADS = 0x0007;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_FRONT = 0x0404;
        public const uint GL_BACK = 0x0405;
        public const uint GL_FRONT_AND_BACK = 0x0408;
        public const uint GL_CULL_FACE = 0x0B44;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_AMBIENT = 0x1200;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_SPECULAR = 0x1202;
        public const uint GL_POSITION = 0x1203;
        public const uint GL_SHININESS = 0x1601;
        public const uint GL_AMBIENT_AND_DIFFUSE = 0x1602;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_CLIP_PLANE0 = 0x3000;
        public const uint GL_LIGHT0 = 0x4000;
        public const uint GL_LIGHT1 = 0x4001;
        public const uint GL_BGR_EXT = 0x80E0;
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;

        private readonly double[] modelview = Identity();
        private readonly double[] projection = Identity();
        private double[] current;
        private readonly int[] viewport = new int[4];

        public OpenGL() { current = modelview; }

        internal void SetViewport(int width, int height) { viewport[2] = width; viewport[3] = height; }

        /// <summary>
        /// Begin through DrawText are empty here. In SharpGL each issues the matching OpenGL call,
        /// so this stub keeps no colour, lighting, blending, culling or clipping state and nothing
        /// reaches a framebuffer.
        /// </summary>
        public void Begin(uint mode) { }
        public void Begin(BeginMode mode) { }
        public void End() { }
        public void Vertex(float x, float y, float z) { }
        public void Normal(float nx, float ny, float nz) { }
        public void Color(float red, float green, float blue) { }
        public void Color(float red, float green, float blue, float alpha) { }
        public void Color(float[] v) { }
        public void Enable(uint cap) { }
        public void Disable(uint cap) { }
        public void BlendFunc(uint sfactor, uint dfactor) { }
        public void BlendFunc(BlendingSourceFactor sfactor, BlendingDestinationFactor dfactor) { }
        public void LineWidth(float width) { }
        public void ClearColor(float red, float green, float blue, float alpha) { }
        public void Clear(uint mask) { }
        public void Flush() { }
        public void Finish() { }
        public void ClipPlane(ClipPlaneName plane, double[] equation) { }
        public void Light(uint light, uint pname, float[] parameters) { }
        public void LightModel(uint pname, int param) { }
        public void Material(uint face, uint pname, float[] parameters) { }
        public void Material(uint face, uint pname, int param) { }
        public void ReadPixels(int x, int y, int width, int height, uint format, uint type, IntPtr pixels) { }
        public void DrawText(int x, int y, float r, float g, float b, string faceName, float fontSize, string text) { }

        /// <summary>
        /// Any mode other than GL_PROJECTION selects the model-view matrix here, GL_TEXTURE
        /// included, whereas OpenGL keeps a separate texture matrix for that mode.
        /// </summary>
        public void MatrixMode(uint mode) { current = mode == GL_PROJECTION ? projection : modelview; }

        public void LoadIdentity() { Array.Copy(Identity(), current, 16); }

        public void Ortho(double left, double right, double bottom, double top, double zNear, double zFar)
        {
            var m = Identity();
            m[0] = 2 / (right - left);
            m[5] = 2 / (top - bottom);
            m[10] = -2 / (zFar - zNear);
            m[12] = -(right + left) / (right - left);
            m[13] = -(top + bottom) / (top - bottom);
            m[14] = -(zFar + zNear) / (zFar - zNear);
            MultCurrent(m);
        }

        public void Translate(double x, double y, double z)
        {
            var m = Identity();
            m[12] = x; m[13] = y; m[14] = z;
            MultCurrent(m);
        }

        public void Rotate(double angle, double x, double y, double z)
        {
            double len = Math.Sqrt(x * x + y * y + z * z);
            if (len == 0) return;
            x /= len; y /= len; z /= len;
            double a = angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a), t = 1 - c;
            var m = Identity(); // column-major, as glRotate
            m[0] = t * x * x + c; m[4] = t * x * y - s * z; m[8] = t * x * z + s * y;
            m[1] = t * x * y + s * z; m[5] = t * y * y + c; m[9] = t * y * z - s * x;
            m[2] = t * x * z - s * y; m[6] = t * y * z + s * x; m[10] = t * z * z + c;
            MultCurrent(m);
        }

        /// <summary>As gluUnProject: window coordinates (depth 0..1) to model coordinates.</summary>
        public double[] UnProject(double winx, double winy, double winz)
        {
            double[] inv = Invert(Mult(projection, modelview));
            double[] p = {
                (winx - viewport[0]) / Math.Max(1, viewport[2]) * 2 - 1,
                (winy - viewport[1]) / Math.Max(1, viewport[3]) * 2 - 1,
                winz * 2 - 1, 1 };
            double[] o = new double[4];
            for (int r = 0; r < 4; r++)
                o[r] = inv[r] * p[0] + inv[4 + r] * p[1] + inv[8 + r] * p[2] + inv[12 + r] * p[3];
            if (o[3] == 0) return new double[3];
            return new[] { o[0] / o[3], o[1] / o[3], o[2] / o[3] };
        }

        private void MultCurrent(double[] m) { Array.Copy(Mult(current, m), current, 16); }

        private static double[] Identity() { return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }; }

        private static double[] Mult(double[] a, double[] b)
        {
            var r = new double[16];
            for (int c = 0; c < 4; c++)
                for (int row = 0; row < 4; row++)
                    for (int k = 0; k < 4; k++)
                        r[c * 4 + row] += a[k * 4 + row] * b[c * 4 + k];
            return r;
        }

        // Gauss-Jordan inverse of a 4x4 matrix; a singular matrix gives zeros.
        private static double[] Invert(double[] m)
        {
            var a = (double[])m.Clone();
            var inv = Identity();
            for (int col = 0; col < 4; col++)
            {
                int piv = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[col * 4 + r]) > Math.Abs(a[col * 4 + piv])) piv = r;
                if (a[col * 4 + piv] == 0) return new double[16];
                for (int c = 0; c < 4; c++)
                {
                    double t = a[c * 4 + col]; a[c * 4 + col] = a[c * 4 + piv]; a[c * 4 + piv] = t;
                    t = inv[c * 4 + col]; inv[c * 4 + col] = inv[c * 4 + piv]; inv[c * 4 + piv] = t;
                }
                double d = a[col * 4 + col];
                for (int c = 0; c < 4; c++) { a[c * 4 + col] /= d; inv[c * 4 + col] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == col) continue;
                    double f = a[col * 4 + r];
                    for (int c = 0; c < 4; c++) { a[c * 4 + r] -= f * a[c * 4 + col]; inv[c * 4 + r] -= f * inv[c * 4 + col]; }
                }
            }
            return inv;
        }
    }
}
