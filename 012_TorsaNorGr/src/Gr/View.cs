/*
 * Holds the camera state of one view: a rotation matrix, the equivalent rotation vector, a
 * rotation centre, a screen displacement and a zoom factor. Incremental rotations go through
 * AddRotation, which post-multiplies the matrix by the axis-angle matrix of a rotation vector.
 * Each public rotation method then calls ComputeRotVector, so RotAngle and RotVecX/Y/Z are derived
 * back from the matrix. Preset views reset placement and rotation before applying fixed turns,
 * while the mouse methods add to the current state.
 */
using System;



namespace TorsaNor.Gr
{

    /// <summary>
    /// View orientation, panning and zoom of one drawing window (an instance per window; 005 and 012
    /// share it).
    /// </summary>
    public class View
    {

        internal const double Pi = Math.PI;

        internal const double HalfPi = Math.PI / 2;

        internal const float Span = 2;

        /// <summary>
        /// InitialScale is 2/3 ≈ 0.667, which lies inside the 0.5 to 100 range that IncrScaling
        /// keeps.
        /// </summary>
        internal const float InitialScale = Span / 3.0F;

        internal const int ApproxDrawObjectsLimit = 1000000;



        public View()
        {
            DefaultView();
        }

        // rotation matrix

        private double r11, r12, r13;
        private double r21, r22, r23;
        private double r31, r32, r33;

        // horizontal and vertical rotation components

        private double vOb1, vOb2, vOb3;
        /// <summary>
        /// vOb and hOb are only scratch terms for IncrRotMatrix(mDX, mDY).
        /// </summary>
        private double hOb1, hOb2, hOb3;

        // rot vec 123

        private double th1, th2, th3;

        // rot center

        private double rotcenX;
        private double rotcenY;
        private double rotcenZ;

        // displacement

        private double disX;
        private double disY;

        // scaling

        private float scaling;

        // hidden line removal

        private bool testVisibility;

        public bool TestVisibility
        {

            get => testVisibility;

            set => testVisibility = value;

        }



        public float Scale => scaling;

        /// <summary>
        /// th1..th3 form a rotation vector whose length is the angle in radians. For example, (0,
        /// π, 0) after RightView gives 180.
        /// </summary>
        public double RotAngle => Math.Sqrt(th1 * th1 + th2 * th2 + th3 * th3) * 180 / Pi;

        public double RotVecX => th1;

        public double RotVecY => th2;

        public double RotVecZ => th3;

        public double DisVecX => disX;

        public double DisVecY => disY;

        public double RotCenX => rotcenX;

        public double RotCenY => rotcenY;

        public double RotCenZ => rotcenZ;

        /// <summary>
        /// SetRotationCenter uses the first two rows to map a model offset to screen x and y, and
        /// IsNotVisible tests normals against the third row.
        /// </summary>
        public double R11 => r11;
        public double R12 => r12;
        public double R13 => r13;

        public double R21 => r21;
        public double R22 => r22;
        public double R23 => r23;

        public double R31 => r31;
        public double R32 => r32;
        public double R33 => r33;

        private void ZeroPlacement()
        {

            rotcenX = 0;

            rotcenY = 0;

            rotcenZ = 0;

            disX = 0;

            disY = 0;

        }



        private void ZeroRotations()
        {

            r11 = 1; r12 = 0; r13 = 0;

            r21 = 0; r22 = 1; r23 = 0;

            r31 = 0; r32 = 0; r33 = 1;



            th1 = 0;

            th2 = 0;

            th3 = 0;

        }



        public void InitialScaling()
        {

            scaling = InitialScale;

        }



        /// <summary>
        /// Unlike the other preset views, this one also resets the zoom. The oblique rotation
        /// vector has length √(0.379² + 0.7589² + 0.1528²) ≈ 0.862 rad, so RotAngle ≈ 49.4°.
        /// </summary>
        public void DefaultView()
        {

            ZeroPlacement();

            ZeroRotations();



            scaling = InitialScale;



            double n = 0.379;        // v down

            double w = -0.7589;      // h right

            double z = -0.1528;      // z turn



            AddRotation(n, w, z);

            ComputeRotVector();

        }



        public void FrontView()
        {

            ZeroPlacement();

            ZeroRotations();



            AddRotation(0, -HalfPi, 0);



            ComputeRotVector();

        }



        public void BackView()
        {

            ZeroPlacement();

            ZeroRotations();



            AddRotation(0, +HalfPi, 0);



            ComputeRotVector();

        }



        /// <summary>
        /// The left view is the identity orientation, so the recomputed vector is zero.
        /// </summary>
        public void LeftView()
        {

            ZeroPlacement();

            ZeroRotations();



            ComputeRotVector();

        }



        /// <summary>
        /// AddRotation(0, −π, 0) gives diag(−1, 1, −1). ComputeRotVector then takes its near-π
        /// branch and returns (0, π, 0), the same half turn with the opposite sign.
        /// </summary>
        public void RightView()
        {

            ZeroPlacement();

            ZeroRotations();



            AddRotation(0, -Pi, 0);



            ComputeRotVector();

        }



        /// <summary>
        /// The second quarter turn is about the third axis of the frame already turned by the
        /// first, because AddRotation post-multiplies; swapping the two calls gives another
        /// orientation.
        /// </summary>
        public void TopView()
        {

            ZeroPlacement();

            ZeroRotations();



            AddRotation(0, -HalfPi, 0);

            AddRotation(0, 0, -HalfPi);



            ComputeRotVector();

        }



        public void BottomView()
        {

            ZeroPlacement();

            ZeroRotations();



            AddRotation(0, -HalfPi, 0);

            AddRotation(0, 0, +HalfPi);



            ComputeRotVector();

        }



        /// <summary>
        /// For a rotation matrix, post-multiplying by a turn about t = dvt·row2 + dht·row1 equals
        /// pre-multiplying by a turn about (dht, dvt, 0). A drag therefore turns about the first
        /// two view axes whatever the current orientation.
        /// </summary>
        public void IncrRotMatrix(float mDX, float mDY)
        {

            // Each unit of mouse delta is π/8 = 22.5°, so mDX = 1 turns 22.5° about the second
            // view axis.
            const double units = Pi / 8;



            double dvt = mDX * units;

            double dht = mDY * units;



            vOb1 = r21 * dvt;

            vOb2 = r22 * dvt;

            vOb3 = r23 * dvt;



            hOb1 = r11 * dht;

            hOb2 = r12 * dht;

            hOb3 = r13 * dht;



            double n = vOb1 + hOb1;

            double w = vOb2 + hOb2;

            double z = vOb3 + hOb3;

            

            AddRotation(n, w, z);

            ComputeRotVector();

        }



        /// <summary>
        /// The axis is in model coordinates; it is normalised and scaled by the angle in radians.
        /// For example, axis (0,0,2) with angle 90 gives (0, 0, π/2). A zero axis changes nothing.
        /// </summary>
        public void IncrRotMatrix(float tx, float ty, float tz, float angle)
        {

            double magn = Math.Sqrt(tx * tx + ty * ty + tz * tz);

            if (magn == 0)

            {

                return;

            }



            double theta1, theta2, theta3;



            double alpha = Pi * angle / 180;

            theta1 = tx / magn * alpha;

            theta2 = ty / magn * alpha;

            theta3 = tz / magn * alpha;



            AddRotation(theta1, theta2, theta3);

            ComputeRotVector();

        }



        /// <summary>
        /// Turns about the model axis with the largest absolute entry in the third matrix row, with
        /// earlier axes winning ties. For the identity matrix that is the third axis.
        /// </summary>
        public void IncrRotMatrixAxisZ(float angleDeg)
        {

            double theta = angleDeg * (Pi / 180);



            // find largest dot product



            if (Math.Abs(r31) >= Math.Abs(r32) & Math.Abs(r31) >= Math.Abs(r33))

            {

                AddRotation(theta, 0, 0);

            }

            else if (Math.Abs(r32) >= Math.Abs(r33))

            {

                AddRotation(0, theta, 0);

            }

            else

            {

                AddRotation(0, 0, theta);

            }



            ComputeRotVector();

        }



        /// <summary>
        /// Builds A = I + sin(a)/a·[t]× + (1−cos a)/a²·[t]×² for rotation vector t with angle a =
        /// |t|; mq equals (1−cos a)/a². It then replaces R with R·A, so the turn acts in the frame
        /// already rotated.
        /// </summary>
        private void AddRotation(double t1, double t2, double t3)
        {

            double a1, a2, a3;

            double b1, b2, b3;

            double c1, c2, c3;

            double quatangle = Math.Sqrt(t1 * t1 + t2 * t2 + t3 * t3);



            // For a zero rotation, the tiny angle keeps sin(a)/a finite; msinc is then about 1 and
            // A is the identity because t is zero.
            if (quatangle == 0) quatangle = 1.0E-30;

            double msinc = Math.Sin(quatangle) / quatangle;

            double mq = 2 * Math.Pow(Math.Sin(quatangle / 2) / quatangle, 2);



            a1 = mq * (-t2 * t2 - t3 * t3) + 1;

            a2 = mq * t1 * t2 - msinc * t3;

            a3 = msinc * t2 + mq * t1 * t3;



            b1 = mq * t1 * t2 + msinc * t3;

            b2 = mq * (-t1 * t1 - t3 * t3) + 1;

            b3 = -(msinc * t1) + mq * t2 * t3;



            c1 = -(msinc * t2) + mq * t1 * t3;

            c2 = msinc * t1 + mq * t2 * t3;

            c3 = mq * (-t1 * t1 - t2 * t2) + 1;



            // The old entries are copied because each new row needs old values that earlier
            // assignments overwrite.
            double s1 = r11, s2 = r12, s3 = r13;

            double s4 = r21, s5 = r22, s6 = r23;

            double s7 = r31, s8 = r32, s9 = r33;



            r11 = s1 * a1 + s2 * b1 + s3 * c1;

            r12 = s1 * a2 + s2 * b2 + s3 * c2;

            r13 = s1 * a3 + s2 * b3 + s3 * c3;



            r21 = s4 * a1 + s5 * b1 + s6 * c1;

            r22 = s4 * a2 + s5 * b2 + s6 * c2;

            r23 = s4 * a3 + s5 * b3 + s6 * c3;



            r31 = s7 * a1 + s8 * b1 + s9 * c1;

            r32 = s7 * a2 + s8 * b2 + s9 * c2;

            r33 = s7 * a3 + s8 * b3 + s9 * c3;

        }



        /// <summary>
        /// Recovers the rotation vector from the matrix. The angle comes from the trace, and the
        /// axis from the antisymmetric part; near 180°, where sin(theta) is about zero, the axis
        /// comes from the diagonal and symmetric part instead.
        /// </summary>
        private void ComputeRotVector()
        {



            // r11+r22+r33=1+2cos(t)

            // R32-R23=2(t1/ang)sin(t)

            // R13-R31=2(t2/ang)sin(t)

            // R21-R12=2(t3/ang)sin(t)



            const double eps = 0.00001;

            const double epsm = Pi - eps;



            double trace = r11 + r22 + r33;

            // Clamping keeps Acos defined when rounding pushes (trace − 1)/2 slightly past ±1.
            double theta = Math.Acos(Math.Max(Math.Min((trace - 1) / 2, 1), -1));



            if (theta < eps)

            {

                th1 = 0;

                th2 = 0;

                th3 = 0;

                return;

            }

            double rt1, rt2, rt3, sint;





            // Here sint equals (1 − cos theta)/theta², so rt1 = theta²(1 − u1²) and th1 becomes
            // 2·t1². The symmetric sums become t1·t2, t2·t3 and t3·t1.
            if (theta > epsm)

            {

                sint = Math.Pow(Math.Sin(theta / 2) / (theta / 2), 2) / 2;

                rt1 = (1 - r11) / sint;

                rt2 = (1 - r22) / sint;

                rt3 = (1 - r33) / sint;



                th1 = rt2 + rt3 - rt1;

                th2 = rt1 + rt3 - rt2;

                th3 = rt1 + rt2 - rt3;



                rt1 = (r12 + r21) / (2 * sint);

                rt2 = (r23 + r32) / (2 * sint);

                rt3 = (r31 + r13) / (2 * sint);



                // Taking the square root of the largest squared component avoids dividing by a
                // near-zero one. That component is taken as positive, and the other two follow
                // from the products.
                if (th1 >= th2 & th1 >= th3)

                {

                    th1 = Math.Sqrt(Math.Max(0, th1 / 2));

                    th2 = rt1 / th1;

                    th3 = rt3 / th1;

                }

                else if (th2 >= th1 & th2 >= th3)

                {

                    th2 = Math.Sqrt(Math.Max(0, th2 / 2));

                    th1 = rt1 / th2;

                    th3 = rt2 / th2;

                }

                else

                {

                    th3 = Math.Sqrt(Math.Max(0, th3 / 2));

                    th1 = rt3 / th3;

                    th2 = rt2 / th3;

                }





                return;

            }



            // sint is sin(theta)/theta and each half-difference equals u·sin(theta), so the result
            // is th = u·theta.
            sint = Math.Sin(theta) / theta;

            rt1 = (r32 - r23) / 2;

            rt2 = (r13 - r31) / 2;

            rt3 = (r21 - r12) / 2;



            th1 = rt1 / sint;

            th2 = rt2 / sint;

            th3 = rt3 / sint;

        }



        /// <summary>
        /// Snaps the matrix to a signed permutation. In column one, the largest absolute entry
        /// becomes its sign and the rest of its row and column are zeroed. Column two is then
        /// handled the same way among the remaining rows, and the last remaining entry keeps its
        /// sign. For example, a first column of (0.9, 0.3, 0.1) gives r11 = 1.
        /// </summary>
        private void CenterRotMatrix()
        {

            // to the nearest 90 degrees



            if (Math.Abs(r11) >= Math.Abs(r21) & Math.Abs(r11) >= Math.Abs(r31))

            {

                r11 = Math.Sign(r11);

                r21 = 0;

                r31 = 0;



                r12 = 0;

                r13 = 0;



                if (Math.Abs(r22) >= Math.Abs(r32))

                {

                    r22 = Math.Sign(r22);

                    r32 = 0;



                    r23 = 0;

                    r33 = Math.Sign(r33);

                }

                else

                {

                    r32 = Math.Sign(r32);

                    r22 = 0;



                    r33 = 0;

                    r23 = Math.Sign(r23);

                }

            }

            else if (Math.Abs(r21) >= Math.Abs(r31))

            {

                r11 = 0;

                r21 = Math.Sign(r21);

                r31 = 0;



                r22 = 0;

                r23 = 0;



                if (Math.Abs(r12) >= Math.Abs(r32))

                {

                    r12 = Math.Sign(r12);

                    r32 = 0;



                    r13 = 0;

                    r33 = Math.Sign(r33);

                }

                else

                {

                    r32 = Math.Sign(r32);

                    r12 = 0;



                    r33 = 0;

                    r13 = Math.Sign(r13);

                }



            }

            else

            {

                r11 = 0;

                r21 = 0;

                r31 = Math.Sign(r31);



                r32 = 0;

                r33 = 0;



                if (Math.Abs(r12) >= Math.Abs(r22))

                {

                    r12 = Math.Sign(r12);

                    r22 = 0;



                    r13 = 0;

                    r23 = Math.Sign(r23);

                }

                else

                {

                    r22 = Math.Sign(r22);

                    r12 = 0;



                    r23 = 0;

                    r13 = Math.Sign(r13);

                }

            }



        }



        /// <summary>
        /// Moves the pivot without moving the picture. The offset to the new centre is rotated with
        /// the first two matrix rows, and the difference between the rotated and the unrotated
        /// offset is added to the displacement. With the identity matrix the two offsets match, so
        /// disX and disY stay unchanged.
        /// </summary>
        public void SetRotationCenter(float rcx, float rcy, float rcz)
        {

            double dx = rcx - rotcenX;

            double dy = rcy - rotcenY;

            double dz = rcz - rotcenZ;



            double rotatedx = r11 * dx + r12 * dy + r13 * dz;

            double rotatedy = r21 * dx + r22 * dy + r23 * dz;



            double cx = rotatedx + rotcenX;

            double cy = rotatedy + rotcenY;



            disX -= (rcx - cx);

            disY -= (rcy - cy);



            rotcenX = rcx;

            rotcenY = rcy;

            rotcenZ = rcz;

        }



        public void DisplaceXY(float mDX, float mDY)
        {

            disX += mDX;

            disY -= mDY;

        }



        public void AlignRotMatrix()
        {

            // align rotation matrix to the nearest 90 degree orientation (visually)

            CenterRotMatrix();



            ComputeRotVector();

        }



        /// <summary>
        /// Kept within 0.5 to 100; for example, 0.667 − 0.5 = 0.167 is raised to 0.5.
        /// </summary>
        public void IncrScaling(float deltascale)   // + or - scaling
        {

            scaling = Math.Max(0.5F, Math.Min(scaling + deltascale, 100));

        }



        /// <summary>
        /// A normal whose dot product with the third matrix row is zero or negative counts as
        /// hidden. With the identity matrix, (0,0,−1) gives −1 and is hidden, and an edge-on result
        /// of 0 is hidden too.
        /// </summary>
        public bool IsNotVisible(float nx, float ny, float nz)
        {

            // normal vector of a node triangle

            // r31 r32 r33  

            return (r31 * nx + r32 * ny + r33 * nz) <= 0;

        }

    }

}
