using System;
using System.Collections.Generic;
using OpenGLDrawer;
using TorsaNor.Gr;

namespace PTFieldView.Gr
{
    /// <summary>
    /// Picked vertex: coordinates in model units and its field value (0 without a field).
    /// </summary>
    public class Marker
    {
        public float x, y, z, value;
        internal int index;
    }

    /// <summary>
    /// The viewer's surface: the triangles of one XOBJ file normalised to the view span 2 around the
    /// centre of their bounding box, per-vertex normals, the field with its 12 colour bands, the pick
    /// markers and the view (rotation, zoom, pan) used by DrawerCon.
    /// </summary>
    static class GEngine
    {
        internal static readonly View View = new View();

        private const float NudgeWireEps = 0.002f;
        private const int SparseFaces = 500000;

        private static BodyMetrics metrics = new BodyMetrics();
        private static Vertex[] vtx = new Vertex[0];
        private static ETFace[] faces = new ETFace[0];
        private static float[] values;
        private static readonly List<Marker> markers = new List<Marker>();
        private static int clickedIndex = -1;

        private static readonly float[] markerColor = { 1.0f, 0.0f, 0.0f };

        internal static bool HaveField => values != null;
        internal static float RangeMin { get; private set; }
        internal static float RangeMax { get; private set; }
        internal static float ScaleMin { get; private set; }
        internal static float ScaleMax { get; private set; }

        internal static void Clear()
        {
            markers.Clear();
            vtx = new Vertex[0];
            faces = new ETFace[0];
            values = null;
            metrics.SetDefault();
            RangeMin = RangeMax = ScaleMin = ScaleMax = 0.0f;
            clickedIndex = -1;
            Tracer.Clear();
            View.DefaultView();
        }

        internal static void LoadXobjData(ImporterXobj importer)
        {
            Clear();

            Vertex[] v = importer.Vertices;
            float minx = float.MaxValue, miny = float.MaxValue, minz = float.MaxValue;
            float maxx = float.MinValue, maxy = float.MinValue, maxz = float.MinValue;
            foreach (Vertex p in v)
            {
                minx = Math.Min(minx, p.x); maxx = Math.Max(maxx, p.x);
                miny = Math.Min(miny, p.y); maxy = Math.Max(maxy, p.y);
                minz = Math.Min(minz, p.z); maxz = Math.Max(maxz, p.z);
            }
            BodyMetrics m = new BodyMetrics();
            m.Cx = (minx + maxx) / 2; m.Cy = (miny + maxy) / 2; m.Cz = (minz + maxz) / 2;
            float len = Math.Max(maxx - minx, Math.Max(maxy - miny, maxz - minz));
            m.ScF = len > 0 ? 2.0f / len : 1.0f;

            foreach (Vertex p in v) p.ToNormalized(m);
            Normal n = new Normal();
            foreach (ETFace t in importer.Faces)
            {
                n.Compute(v[t.i1], v[t.i2], v[t.i3]);
                t.SetNormal(n);
                if (float.IsNaN(n.nx)) continue;        // degenerate triangle: no direction to add
                v[t.i1].AddNormal(n.nx, n.ny, n.nz);
                v[t.i2].AddNormal(n.nx, n.ny, n.nz);
                v[t.i3].AddNormal(n.nx, n.ny, n.nz);
            }
            foreach (Vertex p in v) p.Normalize();

            float[] f = importer.Field;
            if (f != null)
            {
                float fmin = float.MaxValue, fmax = float.MinValue;
                foreach (float a in f) { fmin = Math.Min(fmin, a); fmax = Math.Max(fmax, a); }
                RangeMin = ScaleMin = fmin;
                RangeMax = ScaleMax = fmax;
            }

            metrics = m;
            vtx = v;
            faces = importer.Faces;
            values = f;
        }

        internal static void UpdateScaleRange(float min, float max)
        {
            ScaleMin = min;
            ScaleMax = max;
        }

        internal static int NumVtx() => vtx.Length;

        internal static int NumFac() => faces.Length;

        /// <summary>
        /// Colour band of a field value: 0 below the scale, 11 above it, 1 to 10 for the ten equal
        /// steps between ScaleMin and ScaleMax (the legend's values).
        /// </summary>
        internal static int ScaleLevel(float value)
        {
            if (value < ScaleMin) return 0;
            if (value > ScaleMax) return 11;
            if (ScaleMax <= ScaleMin) return 1;
            return Math.Min(10, 1 + (int)((value - ScaleMin) / (ScaleMax - ScaleMin) * 10.0f));
        }

        private static float[] RegionColor(int cls)
        {
            switch (cls)
            {
                case 1: return MColors.SoColorFree;
                case 2: return MColors.SoColorFixed;
                case 3: return MColors.SoColorContact;
                case 4: return MColors.SoColorExcluded;
                case 5: return MColors.SoColorStripped;
                case 6: return MColors.SoColorCut;
            }
            return MColors.SoColorCad;
        }

        /// <summary>
        /// Lit triangles in their region colours; back faces (seen through a cross-section) in the
        /// inner colour.
        /// </summary>
        internal static void DrawSolid()
        {
            ETFace[] tf = faces;
            Vertex[] v = vtx;
            GL.glMaterialfv(GL.GL_BACK, GL.GL_AMBIENT_AND_DIFFUSE, MColors.SoColorInner);
            int cls = -1;
            GL.glBegin(GL.GL_TRIANGLES);
            foreach (ETFace t in tf)
            {
                if (t.matid != cls)
                {
                    cls = t.matid;
                    GL.glMaterialfv(GL.GL_FRONT, GL.GL_AMBIENT_AND_DIFFUSE, RegionColor(cls));
                }
                GL.glNormal3f(t.nx, t.ny, t.nz);
                GL.glVertex3f(v[t.i1].x, v[t.i1].y, v[t.i1].z);
                GL.glVertex3f(v[t.i2].x, v[t.i2].y, v[t.i2].z);
                GL.glVertex3f(v[t.i3].x, v[t.i3].y, v[t.i3].z);
            }
            GL.glEnd();
        }

        /// <summary>
        /// Lit triangles with each vertex in the colour band of its field value.
        /// </summary>
        internal static void DrawSolidField()
        {
            ETFace[] tf = faces;
            Vertex[] v = vtx;
            float[] f = values;
            if (f == null) return;
            GL.glMaterialfv(GL.GL_BACK, GL.GL_AMBIENT_AND_DIFFUSE, MColors.SoColorInner);
            GL.glBegin(GL.GL_TRIANGLES);
            foreach (ETFace t in tf)
            {
                GL.glNormal3f(t.nx, t.ny, t.nz);
                GL.glMaterialfv(GL.GL_FRONT, GL.GL_AMBIENT_AND_DIFFUSE, MColors.GetScaleColorArray(ScaleLevel(f[t.i1])));
                GL.glVertex3f(v[t.i1].x, v[t.i1].y, v[t.i1].z);
                GL.glMaterialfv(GL.GL_FRONT, GL.GL_AMBIENT_AND_DIFFUSE, MColors.GetScaleColorArray(ScaleLevel(f[t.i2])));
                GL.glVertex3f(v[t.i2].x, v[t.i2].y, v[t.i2].z);
                GL.glMaterialfv(GL.GL_FRONT, GL.GL_AMBIENT_AND_DIFFUSE, MColors.GetScaleColorArray(ScaleLevel(f[t.i3])));
                GL.glVertex3f(v[t.i3].x, v[t.i3].y, v[t.i3].z);
            }
            GL.glEnd();
        }

        /// <summary>
        /// Each picked vertex as a point over the surface.
        /// </summary>
        internal static void DrawMarkers()
        {
            if (markers.Count == 0) return;
            Vertex[] v = vtx;
            GL.glDisable(GL.GL_LIGHTING);
            GL.glDisable(GL.GL_DEPTH_TEST);
            GL.glPointSize(7.0f);
            GL.glColor3fv(markerColor);
            GL.glBegin(GL.GL_POINTS);
            foreach (Marker mk in markers)
            {
                if (mk.index < v.Length) GL.glVertex3f(v[mk.index].x, v[mk.index].y, v[mk.index].z);
            }
            GL.glEnd();
            GL.glPointSize(1.0f);
            GL.glEnable(GL.GL_DEPTH_TEST);
        }

        /// <summary>
        /// Triangle edges, each shared edge once, nudged along the vertex normals by zshift times a
        /// small step so they stay in front of the surface (behind it for a negative zshift).
        /// </summary>
        internal static void DrawWire(float zshift)
        {
            DrawEdges(NudgeWireEps * zshift, 1);
        }

        /// <summary>
        /// Opaque wire of every n-th triangle (all below 500000), drawn alone while dragging.
        /// </summary>
        internal static void DrawWireSparse()
        {
            GL.glColor3fv(MColors.SoColorWire);
            DrawEdges(0.0f, 1 + faces.Length / SparseFaces);
        }

        private static void DrawEdges(float nudge, int every)
        {
            ETFace[] tf = faces;
            Vertex[] v = vtx;
            GL.glBegin(GL.GL_LINES);
            for (int i = 0; i < tf.Length; i += every)
            {
                ETFace t = tf[i];
                if (t.i1 < t.i2) Edge(v[t.i1], v[t.i2], nudge);
                if (t.i2 < t.i3) Edge(v[t.i2], v[t.i3], nudge);
                if (t.i3 < t.i1) Edge(v[t.i3], v[t.i1], nudge);
            }
            GL.glEnd();
        }

        private static void Edge(Vertex a, Vertex b, float nudge)
        {
            GL.glVertex3f(a.NudgeX(nudge), a.NudgeY(nudge), a.NudgeZ(nudge));
            GL.glVertex3f(b.NudgeX(nudge), b.NudgeY(nudge), b.NudgeZ(nudge));
        }

        /// <summary>
        /// Picks the vertex nearest the viewer within the tracer's tolerance of the ray from far to
        /// near (normalised coordinates); without a cross-section only vertices facing the viewer.
        /// </summary>
        internal static bool TryGetClickedObject(double[] far, double[] near)
        {
            Vertex[] v = vtx;
            Tracer.Initialize(far, near, View.Scale);
            for (int i = 0; i < v.Length; i++)
            {
                if (View.TestVisibility && View.IsNotVisible(v[i].nx, v[i].ny, v[i].nz)) continue;
                Tracer.TestObject(i, i, v[i].x, v[i].y, v[i].z);
            }
            clickedIndex = Tracer.HaveHit() ? Tracer.ObjectIndex : -1;
            return clickedIndex >= 0;
        }

        /// <summary>
        /// A hit adds a marker at the picked vertex, a miss clears all markers.
        /// </summary>
        internal static void AddClearMarker(bool add)
        {
            if (!add || clickedIndex < 0)
            {
                markers.Clear();
                return;
            }
            Vertex p = new Vertex();
            p.CopyFrom(vtx[clickedIndex], metrics);
            markers.Add(new Marker { x = p.x, y = p.y, z = p.z, value = values != null ? values[clickedIndex] : 0.0f, index = clickedIndex });
        }

        /// <summary>
        /// A hit makes the picked vertex the rotation centre, a miss returns it to the middle.
        /// </summary>
        internal static void SetClearRotationCenter(bool set)
        {
            if (set && clickedIndex >= 0)
                View.SetRotationCenter(vtx[clickedIndex].x, vtx[clickedIndex].y, vtx[clickedIndex].z);
            else
                View.SetRotationCenter(0.0f, 0.0f, 0.0f);
        }

        internal static bool HaveMarkers() => markers.Count > 0;

        internal static Marker LastMarker() => markers[markers.Count - 1];
    }
}
