/*
 * Holds one coordinate system (an origin, three axis vectors and a type code) and draws it with
 * OpenGL through SharpGL. Nalozi fills the system from a data row, passing only the origin through
 * the BodyMetrics object, and until it runs the constructor's defaults apply: a Cartesian system
 * at the origin with unit axes. Draw emits a coloured arrow for each axis. Each arrow's vertices
 * come from ArrowPoints, and PushTriangle turns them into lit triangles with flat normals.
 * Cylindrical and spherical systems also get rims from the circle helpers, and axismode can add
 * one translucent plane. The nested Vec3D class supplies the vector arithmetic for all of these
 * steps.
 */
using System;
using System.Linq;
using TorsaNor.Ds;
using SharpGL;
using SharpGL.Enumerations;


namespace TorsaNor.Gr
{
    public class CSystem
    {
        // -----------------
        //  Nested classes 
        // -----------------

        internal class Vec3D
        {
            /// <summary>
            /// Vec3D is a mutable three-component vector; most static helpers return new instances,
            /// while the ref overloads, Add and the instance methods overwrite an existing one.
            /// </summary>
            internal float x;
            internal float y;
            internal float z;

            internal Vec3D() { x = 0; y = 0; z = 0; }
            internal Vec3D(float x0, float y0, float z0) { x = x0; y = y0; z = z0; }

            internal void Set(float x0, float y0, float z0) { x = x0; y = y0; z = z0; }

            internal void SetMul(Vec3D a, float fac) { this.x = fac * a.x; this.y = fac * a.y; this.z = fac * a.z; }

            internal void Sub(Vec3D a) { x = x - a.x; y = y - a.y; z = z - a.z; }

            /// <summary>
            /// Scales the vector to unit length in place and returns the length it had before; a
            /// zero vector is left unchanged and 0 is returned, so callers never divide by zero.
            /// </summary>
            internal float Normalize()
            {
                float Nor = Convert.ToSingle(Math.Sqrt(x * x + y * y + z * z));

                if (Nor > 0)
                {
                    x = x / Nor;
                    y = y / Nor;
                    z = z / Nor;
                }

                return Nor;
            }

            internal void MultBy(float a) { x *= a; y *= a; z *= a; }


            // ------------------------
            //  Class "static" methods
            // ------------------------

            public static void Copy(float[] vec1, ref float[] vec)
            {
                // The array helpers read and write indices 0 to 2 only, so each array needs at
                // least three elements.
                vec[0] = vec1[0];
                vec[1] = vec1[1];
                vec[2] = vec1[2];
            }

            /// <summary>
            /// Copies vec1 into vec and then normalises vec, so vec1 itself is not modified.
            /// </summary>
            public static void CopyNormalize(float[] vec1, ref float[] vec)
            {
                vec[0] = vec1[0];
                vec[1] = vec1[1];
                vec[2] = vec1[2];

                Normalize(ref vec);
            }

            /// <summary>
            /// Array counterpart of the instance Normalize; for example (3,0,4) has length 5 and
            /// becomes (0.6,0,0.8), while a zero vector stays zero.
            /// </summary>
            public static void Normalize(ref float[] vec)
            {
                float Nor = Convert.ToSingle(Math.Sqrt(vec[0] * vec[0] + vec[1] * vec[1] + vec[2] * vec[2]));

                if (Nor > 0)
                {
                    vec[0] = vec[0] / Nor;
                    vec[1] = vec[1] / Nor;
                    vec[2] = vec[2] / Nor;
                }
            }

            /// <summary>
            /// Writes the unit direction from p1 to p2 into vec; when the points coincide the
            /// result is the zero vector.
            /// </summary>
            public static void GetNorDirVec(float[] p1, float[] p2, ref float[] vec)
            {
                vec[0] = p2[0] - p1[0];
                vec[1] = p2[1] - p1[1];
                vec[2] = p2[2] - p1[2];

                Normalize(ref vec);
            }

            public static Vec3D GetNorDirVec(float[] p1, float[] p2)
            {
                Vec3D vec = new Vec3D();

                vec.x = p2[0] - p1[0];
                vec.y = p2[1] - p1[1];
                vec.z = p2[2] - p1[2];

                vec.Normalize();

                return vec;
            }

            /// <summary>
            /// Standard right-handed cross product u × v; for example (1,0,0) × (0,1,0) gives
            /// (0,0,1).
            /// </summary>
            internal static void CrossProduct(Vec3D u, Vec3D v, ref Vec3D vec)
            {
                vec.x = (u.y * v.z) - (v.y * u.z);
                vec.y = (v.x * u.z) - (u.x * v.z);
                vec.z = (u.x * v.y) - (v.x * u.y);
            }

            internal static Vec3D CrossProduct(Vec3D u, Vec3D v)
            {
                Vec3D vec = new Vec3D();

                vec.x = (u.y * v.z) - (v.y * u.z);
                vec.y = (v.x * u.z) - (u.x * v.z);
                vec.z = (u.x * v.y) - (v.x * u.y);

                return vec;
            }

            private static void CrossProduct(float[] u, float[] v, ref float[] vec)
            {
                vec[0] = (u[1] * v[2]) - (v[1] * u[2]);
                vec[1] = (v[0] * u[2]) - (u[0] * v[2]);
                vec[2] = (u[0] * v[1]) - (v[0] * u[1]);
            }

            /// <summary>
            /// The result equals |u||v|cos of the angle between the vectors, so it is 0 for
            /// perpendicular vectors.
            /// </summary>
            internal static float DotProduct(Vec3D u, Vec3D v)
            {
                return (u.x * v.x + u.y * v.y + u.z * v.z);
            }

            /// <summary>
            /// Returns the length without changing u, unlike Normalize.
            /// </summary>
            internal static float Norma(Vec3D u)
            {
                var dummy = Convert.ToSingle(Math.Sqrt(u.x * u.x + u.y * u.y + u.z * u.z));
                return dummy;
            }

            /// <summary>
            /// Returns v − u, the vector from u to v; note the reversed order compared with Sub(u,
            /// v).
            /// </summary>
            internal static Vec3D Daljica(Vec3D u, Vec3D v)
            {
                Vec3D vec = new Vec3D();

                vec.x = v.x - u.x;
                vec.y = v.y - u.y;
                vec.z = v.z - u.z;

                return vec;
            }

            internal static Vec3D Sum(Vec3D u, Vec3D v)
            {
                Vec3D vec = new Vec3D();

                vec.x = u.x + v.x;
                vec.y = u.y + v.y;
                vec.z = u.z + v.z;

                return vec;
            }

            /// <summary>
            /// Writes u + v into d and returns that same d, so calls can be nested without
            /// allocating.
            /// </summary>
            internal static Vec3D Sum(Vec3D u, Vec3D v, ref Vec3D d)
            {
                d.x = u.x + v.x;
                d.y = u.y + v.y;
                d.z = u.z + v.z;

                return d;
            }

            internal static Vec3D Sub(Vec3D u, Vec3D v)
            {
                Vec3D vec = new Vec3D();

                vec.x = u.x - v.x;
                vec.y = u.y - v.y;
                vec.z = u.z - v.z;

                return vec;
            }

            internal static Vec3D Sub(Vec3D u, Vec3D v, ref Vec3D d)
            {
                d.x = u.x - v.x;
                d.y = u.y - v.y;
                d.z = u.z - v.z;

                return d;
            }

            /// <summary>
            /// Adds u into d in place and returns d.
            /// </summary>
            internal static Vec3D Add(Vec3D u, ref Vec3D d)
            {
                d.x = d.x + u.x;
                d.y = d.y + u.y;
                d.z = d.z + u.z;

                return d;
            }

            /// <summary>
            /// Returns a unit vector perpendicular to d. It crosses d with the coordinate axis of
            /// d's smallest-magnitude component, which keeps the two vectors far from parallel.
            /// </summary>
            internal static Vec3D NormalaDaljice(Vec3D d)
            {
                Vec3D a1 = new Vec3D(0, 0, 0);

                // the smallest component of vector d - in val
                if (Math.Abs(d.x) <= Math.Abs(d.y) & Math.Abs(d.x) <= Math.Abs(d.z))
                {
                    a1.x = 1;
                }
                else if (Math.Abs(d.y) <= Math.Abs(d.z) & Math.Abs(d.y) <= Math.Abs(d.x))
                {
                    a1.y = 1;
                }
                else
                {
                    a1.z = 1;
                }

                // Example: for d = (0,0,1) the x test wins, a1 = (1,0,0), and the cross product is
                // (0,1,0). For a zero d the product is zero, and Normalize leaves it zero.
                Vec3D n = CrossProduct(d, a1);
                n.Normalize();

                return n;
            }
        }



        // ----------------------
        //  Instance definition 
        // ----------------------

        // Type of coordinate system
        //
        private enum CSystemTypes { Cartesian, Cylindrical, Spherical };

        // code (see above list)
        //
        private int typeCode;

        // Origin
        //
        private Vec3D origin;

        // Three axes
        //
        private Vec3D ex;
        /// <summary>
        /// The axis vectors are used as given; their lengths set the arrow lengths and rim radii,
        /// so non-unit axes give longer arrows and elliptical rims.
        /// </summary>
        private Vec3D ey;
        private Vec3D ez;

        // drawing colors
        //
        private float[] AxisColorX = new float[] { 0.7f, 0.1f, 0.1f };
        /// <summary>
        /// RGB material colours used as ambient and diffuse for the x, y and z arrows.
        /// </summary>
        private float[] AxisColorY = new float[] { 0.1f, 0.6f, 0.2f };
        private float[] AxisColorZ = new float[] { 0.1f, 0.2f, 0.7f };


        /// <summary>
        /// Class constructor
        /// </summary>
        /// 
        public CSystem()
        {
            // typeCode keeps its default of 0, so a fresh system counts as Cartesian.
            origin = new Vec3D(0.0f, 0.0f, 0.0f);
            ex = new Vec3D(1f, 0f, 0f);
            ey = new Vec3D(0f, 1f, 0f);
            ez = new Vec3D(0f, 0f, 1f);
        }

        /// <summary>
        /// Reset the axis to neutral position with (0,0,0) - origin and (1x,1y,1z) unit vectors
        /// </summary>

        public void Empty()
        {
            // Resets only the geometry; typeCode keeps whatever Nalozi last set.
            origin.Set(0f, 0f, 0f);
            ex.Set(1f, 0f, 0f);
            ey.Set(0f, 1f, 0f);
            ez.Set(0f, 0f, 1f);
        }




        /// <summary>
        /// Load coordinate system from the CSystemsRow
        /// </summary>
        /// 
        public void Nalozi(BodyMetrics met, SDataSet.CSystemsRow rw)
        {
            // Type code
            //
            if (rw.Type == CSystemTypes.Spherical.ToString())
            {
                // The codes follow the order of CSystemTypes: 0 Cartesian, 1 Cylindrical, 2
                // Spherical. The string comparison is case-sensitive, and any other text falls
                // back to 0.
                typeCode = 2;
            }
            else if (rw.Type == CSystemTypes.Cylindrical.ToString())
            {
                typeCode = 1;
            }
            else
            {
                typeCode = 0;
            }

            // Origin
            //
            this.origin.x = rw.Ox;
            this.origin.y = rw.Oy;
            this.origin.z = rw.Oz;

            // Only the origin is passed to met.Apply; the axis vectors below are copied from the
            // row unchanged.
            met.Apply(ref this.origin.x, ref this.origin.y, ref this.origin.z);

            // Unit axis vectors
            //
            this.ex.x = rw.E1x;
            // Three separate fields are assigned rather than new Vec3D objects, so the instances
            // made in the constructor are reused.
            this.ex.y = rw.E1y;
            this.ex.z = rw.E1z;

            this.ey.x = rw.E2x;
            this.ey.y = rw.E2y;
            this.ey.z = rw.E2z;

            this.ez.x = rw.E3x;
            this.ez.y = rw.E3y;
            this.ez.z = rw.E3z;
        }


        /// <summary>
        /// Draw CSystem - Axis representation
        /// </summary>
        /// 
        internal void Draw(SharpGL.OpenGL gl, int axismode)
        {
            // - - - - - - Draw axes - - - -  - - - - - - -
            // 
            gl.Begin(SharpGL.Enumerations.BeginMode.Triangles);
            // Each material call changes the colour of the triangles that follow it within the
            // same Begin/End block, so each one must come before its arrow.
            gl.Material(

                OpenGL.GL_FRONT,
                OpenGL.GL_AMBIENT_AND_DIFFUSE,
                this.AxisColorX);

            // Each arrow runs from origin − e to origin + e, so it is centred on the origin and
            // spans twice the axis length.
            this.DrawQuadArrow(gl, this.ex);

            gl.Material(

                OpenGL.GL_FRONT,
                OpenGL.GL_AMBIENT_AND_DIFFUSE,
                this.AxisColorY);

            this.DrawQuadArrow(gl, this.ey);

            gl.Material(

                OpenGL.GL_FRONT,
                OpenGL.GL_AMBIENT_AND_DIFFUSE,
                this.AxisColorZ);

            this.DrawQuadArrow(gl, this.ez);

            // Rims and planes are set with gl.Color rather than materials, so lighting is switched
            // off around them and back on afterwards.
            gl.End();

            // - - - - Draw top rims for Cylindrical and Spherical systems

            if (this.typeCode == 1 || this.typeCode == 2) // Some sort of cylindrical system
            {
                gl.Disable(OpenGL.GL_LIGHTING);
                gl.LineWidth(2);


                // Select color based on the system type

                float[] cctop;
                float[] ccmid = null;

                // The top colour is the same for both types; only the spherical case needs ccmid,
                // which stays null otherwise and is only read when typeCode is 2.
                if (this.typeCode == 1)
                {
                    cctop = new float[] { 0.0f, 0.95f, 0.2f };
                    
                }
                else
                {
                    cctop = new float[] { 0.0f, 0.95f, 0.2f };
                    ccmid = new float[] { 0.0f, 0.3f, 1.0f };
                }

                // Draw top rim

                gl.Begin(OpenGL.GL_LINES);

                // Both circle helpers emit vertex pairs, which matches the GL_LINES block opened
                // above.
                gl.Color(cctop);
                this.DrawXYCircle(gl);

                // Draw also the mid rim if it is a spherical CS

                if (this.typeCode == 2)
                {
                    // Spherical systems add a half circle in the plane of ez and ex, drawn inside
                    // the same line block.
                    gl.Color(ccmid);
                    this.DrawZXHalfCircle(gl);
                }

                // The line width and lighting are restored so later drawing is not affected.
                gl.End();

                gl.LineWidth(1);
                gl.Enable(OpenGL.GL_LIGHTING);

            }



            // - - - Draw one axis plane, parallel to another axis - - -

            if (axismode > 0)
            {
                // Standard alpha blending with alpha 0.25 makes the plane a translucent blue.
                gl.Disable(OpenGL.GL_LIGHTING);
                gl.BlendFunc(SharpGL.Enumerations.BlendingSourceFactor.SourceAlpha, SharpGL.Enumerations.BlendingDestinationFactor.OneMinusSourceAlpha);
                gl.Enable(OpenGL.GL_BLEND);
                gl.Color(0.0f, 0.0f, 0.667f, 0.25f);

                gl.Begin(SharpGL.Enumerations.BeginMode.Quads);


                // Only modes 1, 2 and 3 draw anything; any other positive value opens and closes
                // an empty quad block.
                if (axismode == 1)
                {
                    this.DrawPlane(gl, this.ex);
                }
                if (axismode == 2)
                {
                    this.DrawPlane(gl, this.ey);
                }
                if (axismode == 3)
                {
                    this.DrawPlane(gl, this.ez);
                }

                // Blending is turned off again and lighting restored, leaving the GL state as it
                // was before the plane.
                gl.End();
                gl.Disable(OpenGL.GL_BLEND);
                gl.Enable(OpenGL.GL_LIGHTING);
            }
        }


        /// <summary>
        /// Draw arrow of definite length with triangles.
        /// Arrow is oriented from "-e" to "+e" and given by 13 vertices
        /// </summary>
        /// 
        private void DrawQuadArrow(SharpGL.OpenGL gl, Vec3D e)
        {
            // The arrow tail a and head base b lie on the axis, one axis length on each side of
            // the origin.
            Vec3D a = Vec3D.Sub(origin, e);
            Vec3D b = Vec3D.Sum(origin, e);

            Vec3D[] v = this.ArrowPoints(a, b);

            // Körper des Pfeils
            //
            this.PushTriangle(gl, v[0], v[4], v[5]);
            // The arrow body consists of two triangles for each of the four side faces of a square
            // prism between v0–v3 and v4–v7; the end faces are not drawn.
            this.PushTriangle(gl, v[0], v[5], v[1]);
            this.PushTriangle(gl, v[1], v[5], v[6]);
            this.PushTriangle(gl, v[1], v[6], v[2]);
            this.PushTriangle(gl, v[2], v[6], v[7]);
            this.PushTriangle(gl, v[2], v[7], v[3]);
            this.PushTriangle(gl, v[3], v[7], v[4]);
            this.PushTriangle(gl, v[3], v[4], v[0]);

            // Kegelförmige Pfeilspitze 
            //
            this.PushTriangle(gl, v[12], v[8], v[11]);
            // These four triangles form a pyramid from the tip v12 to the base square v8–v11; the
            // base is left open.
            this.PushTriangle(gl, v[12], v[11], v[10]);
            this.PushTriangle(gl, v[12], v[10], v[9]);
            this.PushTriangle(gl, v[12], v[9], v[8]);

            // - - - - - - - - - - - - - - - - - - - -
        }

        /// <summary>
        /// Returns 13 points: v0–v3 form the square around a, v4–v7 the square around b (corners ±r
        /// ±n, half-width 0.005), v8–v11 a base square twice as wide, and v12 the tip.
        /// </summary>
        private Vec3D[] ArrowPoints(Vec3D a, Vec3D b)
        {
            Vec3D[] v = new Vec3D[13];

            // Längs und Normal zum Achsen
            Vec3D ee = Vec3D.Daljica(a, b);
            // r and n are perpendicular to the axis and to each other, and both are scaled to
            // 0.005. n is normalised after the cross product because ee is not a unit vector.
            Vec3D r = Vec3D.NormalaDaljice(ee);
            r.MultBy(0.005f);
            Vec3D n = Vec3D.CrossProduct(ee, r);
            n.Normalize();
            n.MultBy(0.005f);

            // Vertices
            v[0] = Vec3D.Sub(Vec3D.Sub(a, r), n);
            // The corners follow a fixed order around the axis (−r−n, −r+n, +r+n, +r−n), and
            // DrawQuadArrow relies on that order when it pairs them into faces.
            v[1] = Vec3D.Sum(Vec3D.Sub(a, r), n);
            v[2] = Vec3D.Sum(Vec3D.Sum(a, r), n);
            v[3] = Vec3D.Sub(Vec3D.Sum(a, r), n);

            v[4] = Vec3D.Sub(Vec3D.Sub(b, r), n);
            v[5] = Vec3D.Sum(Vec3D.Sub(b, r), n);
            v[6] = Vec3D.Sum(Vec3D.Sum(b, r), n);
            v[7] = Vec3D.Sub(Vec3D.Sum(b, r), n);


            // - - - - - - - - - - - - - - - - - - - - 

            r.MultBy(2);
            // Doubling gives a head base whose half-width is 0.01, twice the width of the body.
            n.MultBy(2);

            v[8] = Vec3D.Sub(Vec3D.Sub(b, r), n);
            v[9] = Vec3D.Sum(Vec3D.Sub(b, r), n);
            v[10] = Vec3D.Sum(Vec3D.Sum(b, r), n);
            v[11] = Vec3D.Sub(Vec3D.Sum(b, r), n);

            // ee is only normalised here because its raw length was not needed for the cross
            // product. The tip ends up 0.04 beyond b whatever the axis length is.
            ee.Normalize();

            ee.MultBy(0.040F);
            v[12] = Vec3D.Sum(b, ee);

            // - - - - - - - - - - - - - - - - - - - - - - - - - 

            return v;
        }


        /// <summary>
        /// Emits one flat-shaded triangle; the normal (b − a) × (c − a) faces the side from which
        /// a, b, c appear counter-clockwise, so the argument order decides which side counts as the
        /// lit GL_FRONT face.
        /// </summary>
        private void PushTriangle(SharpGL.OpenGL gl, Vec3D a, Vec3D b, Vec3D c)
        {
            Vec3D r = Vec3D.Sub(b, a);
            Vec3D s = Vec3D.Sub(c, a);
            Vec3D n = Vec3D.CrossProduct(r, s);
            n.Normalize();
            gl.Normal(n.x, n.y, n.z);
            gl.Vertex(a.x, a.y, a.z);
            gl.Vertex(b.x, b.y, b.z);
            gl.Vertex(c.x, c.y, c.z);
        }


        /// <summary>
        /// Emits one quad whose normal is dir, centred on the origin; it extends ±1 along nor and
        /// ±|dir| along b, because b = dir × nor has the length of dir.
        /// </summary>
        private void DrawPlane(SharpGL.OpenGL gl, Vec3D dir)
        {
            Vec3D nor = Vec3D.NormalaDaljice(dir);
            Vec3D b = Vec3D.CrossProduct(dir, nor);

            // The four corners go around the quad in turn, as GL_QUADS requires; any other order
            // would produce a self-intersecting quad.
            Vec3D p1 = Vec3D.Sub(Vec3D.Sub(origin, nor), b);
            Vec3D p2 = Vec3D.Sub(Vec3D.Sum(origin, nor), b);
            Vec3D p3 = Vec3D.Sum(Vec3D.Sum(origin, nor), b);
            Vec3D p4 = Vec3D.Sum(Vec3D.Sub(origin, nor), b);

            gl.Vertex(p1.x, p1.y, p1.z);
            gl.Vertex(p2.x, p2.y, p2.z);
            gl.Vertex(p3.x, p3.y, p3.z);
            gl.Vertex(p4.x, p4.y, p4.z);
        }



        /// <summary>
        /// Draws a 64-segment circle of radius 0.75 in the plane of ex and ey around the origin,
        /// starting at 0.75·ex.
        /// </summary>
        private void DrawXYCircle(SharpGL.OpenGL gl)
        {
            float x = 1, y = 0;

            Vec3D p1 = new Vec3D();
            Vec3D p2 = new Vec3D();
            Vec3D d1 = new Vec3D();
            Vec3D d2 = new Vec3D();

            d1.SetMul(ex, 0.75f);
            d2.SetMul(ey, 0);
            Vec3D.Sum(d1, d2, ref p1);
            Vec3D.Add(origin, ref p1);

            // Each pass emits the segment from p1 to the next point. At i = 64 the angle reaches
            // 2π, which closes the circle back at the start.
            for (var i = 1; i <= 64; i++)
            {
                x = (float)Math.Cos(i * 2.0f * 3.1415926f / 64) * 0.75f;
                y = (float)Math.Sin(i * 2.0f * 3.1415926f / 64) * 0.75f;
                d1.SetMul(ex, x);
                d2.SetMul(ey, y);
                Vec3D.Sum(d1, d2, ref p2);
                Vec3D.Add(origin, ref p2);

                gl.Vertex(p1.x, p1.y, p1.z);
                gl.Vertex(p2.x, p2.y, p2.z);

                // The end point is copied into p1 rather than aliased, because p2 is overwritten
                // on the next pass.
                p1.Set(p2.x, p2.y, p2.z);
            }
        }


        /// <summary>
        /// Half circle with the same radius and step size, starting at 0.75·ez and passing through
        /// 0.75·ex.
        /// </summary>
        private void DrawZXHalfCircle(SharpGL.OpenGL gl)
        {
            float x = 1, y = 0;

            Vec3D p1 = new Vec3D();
            Vec3D p2 = new Vec3D();
            Vec3D d1 = new Vec3D();
            Vec3D d2 = new Vec3D();

            d1.SetMul(ez, 0.75f);
            d2.SetMul(ex, 0);
            Vec3D.Sum(d1, d2, ref p1);
            Vec3D.Add(origin, ref p1);

            // Only 32 of the 64 steps are taken, so the angle stops at π and the arc ends at
            // −0.75·ez.
            for (var i = 1; i <= 32; i++)
            {
                x = (float)Math.Cos(i * 2.0f * 3.1415926f / 64) * 0.75f;
                y = (float)Math.Sin(i * 2.0f * 3.1415926f / 64) * 0.75f;
                d1.SetMul(ez, x);
                d2.SetMul(ex, y);
                Vec3D.Sum(d1, d2, ref p2);
                Vec3D.Add(origin, ref p2);

                gl.Vertex(p1.x, p1.y, p1.z);
                gl.Vertex(p2.x, p2.y, p2.z);

                p1.Set(p2.x, p2.y, p2.z);
            }
        }

    }
}
