/*
 * Shows a loaded mesh in an OpenGL control, with optional field coloring, wireframe, a
 * cross-section clip plane and two side panels: a color scale and the values at the last picked
 * point. Each redraw paints three layers in order. The base layer is the background gradient and
 * an orientation triad, the model layer is timed for an FPS readout, and the top layer is the text
 * overlay. Public setters only change flags that the next redraw reads. Mouse and wheel handlers
 * change the shared View held by GEngine and then refresh. InitialSettings must run before any
 * drawing, and a load is LoadXobjFile followed by UpdateAfterLoad.
 */
using PTFieldView.Gr.ZenroNia;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using OpenGLDrawer;
using TorsaNor.Gr;

namespace PTFieldView.Gr
{
    /// <summary>
    /// User control that owns the OpenGL surface and the two panels, and turns the state flags
    /// below into GL calls on every redraw.
    /// </summary>
    public class DrawerCon : UserControl
    {
        /// <summary>
        /// Default of 120 per wheel notch, replaced in the constructor by the system value, so that
        /// e.Delta divided by it gives notches.
        /// </summary>
        internal readonly Int32 MouseWheelThicks = 120;
        /// <summary>
        /// Default of 96, replaced in the constructor by the screen's horizontal DPI; mouse moves
        /// in pixels are divided by it, so 48 pixels at 96 DPI become 0.5.
        /// </summary>
        internal readonly Int32 ScreenResolution = 96;

        /// <summary>
        /// Only Complete is assigned in the shown code; AddOnly makes the next redraw draw only
        /// markers and then reverts to Complete.
        /// </summary>
        private DrawModes drawMode;
        private Boolean flagWhiteBackground;
        private Boolean flagShowField;
        private Boolean flagShowWireframe;
        private Boolean flagShowCrossSection;
        private Boolean flagSpecularLight;
        private Boolean flagWireframeOnly;
        /// <summary>
        /// Set on mouse down and cleared on mouse up; while it is false, MouseMove only tracks the
        /// position.
        /// </summary>
        private Boolean flagIsMouseDown;
        /// <summary>
        /// True while a drag is rotating or panning; with flagWireframeOnly it makes the model
        /// layer draw the sparse wire instead of solids.
        /// </summary>
        private Boolean flagIsTransforming;
        private Int32 mouseX;
        private Int32 mouseY;
        /// <summary>
        /// 0 means no clipping and 1 means an OpenGL user clip plane. 2 moves the projection near
        /// plane with clippingPosition instead.
        /// </summary>
        private Int32 clippingMode;
        /// <summary>
        /// Plane offset, moved by Alt plus the wheel and clamped to [-1.05, 1.05]; it is the fourth
        /// clip-plane coefficient in mode 1.
        /// </summary>
        private Double clippingPosition;
        /// <summary>
        /// Clip-plane normal, captured from the view when the cross-section is switched on and
        /// fixed after that.
        /// </summary>
        private Double clippingA;
        private Double clippingB;
        private Double clippingC;
        /// <summary>
        /// Created only in InitialSettings, so LoadXobjFile and drawing need InitialSettings to
        /// have run first.
        /// </summary>
        private DrawerStopWatch stopWatch;
        private String partDescription = string.Empty;
        /// <summary>
        /// Shortcut to the single View on GEngine that holds rotation, pan, scale and the R entries
        /// read here.
        /// </summary>
        private static TorsaNor.Gr.View View => GEngine.View;

        public event EventHandler DisplayFieldChanged;
        protected virtual void OnDisplayFieldChanged(EventArgs e)
        {
            if (DisplayFieldChanged != null) DisplayFieldChanged(this, EventArgs.Empty);
        }

        public event EventHandler ObjectClicked;
        protected virtual void OnObjectClicked(EventArgs e)
        {
            if (ObjectClicked != null) ObjectClicked(this, EventArgs.Empty);
        }

        public DrawerCon()
        {
            // The OpenGLInit handler is attached here, while all the other surface handlers are
            // attached in InitialSettings.
            InitializeComponent();
            this.MouseWheelThicks = SystemInformation.MouseWheelScrollDelta;
            // A Graphics for the null window handle reads the screen DPI; the using block releases
            // it at once.
            using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) this.ScreenResolution = (int)g.DpiX;
            this.openGLControl.OpenGLInit += new EventHandler(this.openGLControl_OpenGLInit);
        }

        /// <summary>
        /// Resets every flag, creates and primes the stopwatch, clears the engine, hides both
        /// panels and attaches the drawing, mouse, key and scale-panel handlers, so no frame is
        /// drawn and no input is handled before it runs.
        /// </summary>
        public void InitialSettings()
        {
            drawMode = DrawModes.Complete;
            flagWhiteBackground = false;
            flagShowField = false;
            flagShowWireframe = false;
            flagShowCrossSection = false;
            flagSpecularLight = false;
            flagWireframeOnly = false;
            partDescription = string.Empty;
            flagIsMouseDown = false;
            flagIsTransforming = false;
            mouseX = 0;
            mouseY = 0;
            clippingMode = 0;
            clippingPosition = 0.0;
            clippingA = 0.0;
            clippingB = 0.0;
            clippingC = 0.0;
            stopWatch = new DrawerStopWatch();
            stopWatch.Initialize();

            GEngine.Clear();
            scalePanel.Visible = false;
            dataPanel.Visible = false;

            this.openGLControl.OpenGLDraw += new EventHandler(this.openGLControl_OpenGLDraw);
            this.openGLControl.MouseDown += new MouseEventHandler(this.openGLControl_MouseDown);
            this.openGLControl.MouseMove += new MouseEventHandler(this.openGLControl_MouseMove);
            this.openGLControl.MouseWheel += new MouseEventHandler(this.openGLControl_MouseWheel);
            this.openGLControl.MouseUp += new MouseEventHandler(this.openGLControl_MouseUp);
            this.openGLControl.KeyDown += new KeyEventHandler(this.OpenGLControl_KeyDown);
            this.openGLControl.KeyUp += new KeyEventHandler(this.OpenGLControl_KeyUp);

            this.scalePanel.RequestAction += new EventHandler<GEventArgs>(this.scalePanel_RequestAction);
        }

        /// <summary>
        /// Empties the scene and drops the cross-section and mouse state. The display flags such as
        /// field, wireframe and background stay as they are.
        /// </summary>
        public void Clear()
        {
            flagShowCrossSection = false;
            flagIsMouseDown = false;
            mouseX = 0;
            mouseY = 0;
            clippingMode = 0;
            clippingPosition = 0.0;
            clippingA = 0.0;
            clippingB = 0.0;
            clippingC = 0.0;

            GEngine.Clear();
            scalePanel.Visible = false;
            dataPanel.Visible = false;
        }

        /// <summary>
        /// Resets the cross-section first so that an old clip plane is not applied to the new mesh.
        /// It then imports the file, builds the overlay text from the project and field names,
        /// hands the importer to GEngine and restarts the FPS statistics.
        /// </summary>
        public void LoadXobjFile(String filename)
        {
            flagShowCrossSection = false;
            flagIsMouseDown = false;
            mouseX = 0;
            mouseY = 0;
            clippingMode = 0;
            clippingPosition = 0.0;
            clippingA = 0.0;
            clippingB = 0.0;
            clippingC = 0.0;

            ImporterXobj objImporter = new ImporterXobj();
            objImporter.Import(filename);

            partDescription = "Part: " + objImporter.ProjectName + " | Field: " + objImporter.FieldName;

            GEngine.LoadXobjData(objImporter);

            stopWatch.Initialize();
        }

        /// <summary>
        /// Run after LoadXobjFile; it pushes the engine's data range and current scale to the color
        /// panel and refreshes the picked-point labels.
        /// </summary>
        public void UpdateAfterLoad()
        {
            scalePanel.SetFieldRange(GEngine.RangeMin, GEngine.RangeMax);
            scalePanel.SetFieldScale(GEngine.ScaleMin, GEngine.ScaleMax);
            scalePanel.UpdateColors();

            this.UpdateClickedData();
        }

        /// <summary>
        /// The scale panel asks for a new color range; the engine gets the new limits and the
        /// surface repaints so the colors change at once.
        /// </summary>
        private void scalePanel_RequestAction(object sender, GEventArgs e)
        {
            GEngine.UpdateScaleRange(e.RangeValueMin, e.RangeValueMax);
            this.openGLControl.Refresh();
        }

        public void EnablePanels(Boolean enable)
        {
            scalePanel.Enabled = enable;
            dataPanel.Enabled = enable;
        }

        public void RefreshDisplay()
        {
            this.openGLControl.Refresh();
        }

        /// <summary>
        /// True when the loaded data includes a field; DrawSolid draws field colors only when this
        /// and ShowField are both on.
        /// </summary>
        public Boolean HaveField => GEngine.HaveField;

        public string ModelData()
        {
            // Produces text such as "Vtx = 1200   |   Fac = 2400" from the engine's vertex and
            // face counts.
            return "Vtx = " + GEngine.NumVtx().ToString() + "   |   Fac = " + GEngine.NumFac().ToString();
        }

        private enum DrawModes
        {
            Complete,
            AddOnly
        }

        public Boolean ShowWhiteBack
        {
            get { return flagWhiteBackground; }
            set { flagWhiteBackground = value; }
        }

        public void ShowPanels(Boolean showpanel)
        {
            scalePanel.Visible = showpanel;
            dataPanel.Visible = showpanel;
        }

        public void ShowField(Boolean showfield)
        {
            flagShowField = showfield;
        }

        public void ShowWireframe(Boolean show)
        {
            flagShowWireframe = show;
        }

        /// <summary>
        /// Turning it on captures the plane normal as the negated third R row of the current view,
        /// with offset 0. The cut therefore starts through the origin, in the plane that faces the
        /// screen at that moment. Turning it off sets mode 0 but keeps the stored coefficients.
        /// </summary>
        public void ShowCrossSec(Boolean show)
        {
            flagShowCrossSection = show;

            clippingMode = show ? 1 : 0;
            clippingPosition = 0.0;
            clippingA = -View.R31;
            clippingB = -View.R32;
            clippingC = -View.R33;
        }

        public void EnableSpecularLight(Boolean enable)
        {
            flagSpecularLight = enable;
        }

        /// <summary>
        /// Values only take effect through SetLights; see there for how each factor maps to light
        /// intensities.
        /// </summary>
        public void SetLightIntensity(Single facamb, Single facdif, Single facspe)
        {
            this.SetLights(facamb, facdif, facspe);
        }

        public void SetWireOnlyOption(Boolean wireonly)
        {
            flagWireframeOnly = wireonly;
        }

        /// <summary>
        /// Resets scale, the clip offset and orientation together; the clip normal from
        /// ShowCrossSec is kept.
        /// </summary>
        public void ShowDefaultView()
        {
            View.InitialScaling();
            clippingPosition = 0.0;
            View.DefaultView();
        }

        public void ShowFrontView()
        {
            View.FrontView();
        }

        public void ShowBackView()
        {
            View.BackView();
        }

        public void ShowLeftView()
        {
            View.LeftView();
        }

        public void ShowRightView()
        {
            View.RightView();
        }

        public void ShowTopView()
        {
            View.TopView();
        }

        public void ShowBottomView()
        {
            View.BottomView();
        }

        /// <summary>
        /// Runs once the GL context exists. It sets identity matrices and places both lights at the
        /// same directional position (w = 0). SetLights is called with zero factors, and the same
        /// specular color and shininess 75 go on front and back faces so that two-sided lighting
        /// matches.
        /// </summary>
        private void openGLControl_OpenGLInit(object sender, EventArgs e)
        {
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();

            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();

            GL.glLightfv(GL.GL_LIGHT0, GL.GL_POSITION, new Single[] { 0.0f, 0.5f, 1.0f, 0.0f });
            GL.glLightfv(GL.GL_LIGHT1, GL.GL_POSITION, new Single[] { 0.0f, 0.5f, 1.0f, 0.0f });
            this.SetLights(0.0f, 0.0f, 0.0f);

            Single[] specular = new Single[] { 0.5f, 0.5f, 0.5f, 1.0f };
            GL.glMaterialfv(GL.GL_FRONT, GL.GL_SPECULAR, specular);
            GL.glMateriali(GL.GL_FRONT, GL.GL_SHININESS, 75);
            GL.glMaterialfv(GL.GL_BACK, GL.GL_SPECULAR, specular);
            GL.glMateriali(GL.GL_BACK, GL.GL_SHININESS, 75);
        }

        /// <summary>
        /// If DrawWin.Set rejects the current size the frame is skipped. Otherwise the full frame
        /// is drawn in three layers, and only the model layer is timed for the FPS display.
        /// </summary>
        private void openGLControl_OpenGLDraw(object sender, EventArgs args)
        {
            if (!DrawWin.Set(openGLControl.Width, openGLControl.Height)) return;

            if (drawMode == DrawModes.AddOnly)
            {
                drawMode = DrawModes.Complete;
                this.DrawMarkers();
            }
            else
            {
                this.PaintBaseLayer();

                stopWatch.BeginTiming();
                this.PaintModelLayer();
                stopWatch.EndTiming();

                this.PaintTopLayer();
            }
        }

        /// <summary>
        /// LIGHT0 is the matte light with no specular part, and LIGHT1 is the one DrawSolid uses
        /// when specular lighting is on. With all factors 0, LIGHT0 gets ambient 0.2 and diffuse
        /// 0.9, and LIGHT1 gets 0.4, 0.8 and 0.5. With all factors 1 the values become 0.3 and 1.0,
        /// and 0.6, 0.9 and 0.8.
        /// </summary>
        private void SetLights(Single facamb, Single facdif, Single facspe)
        {
            Single ega = 0.2f + 0.1f * facamb;
            Single edi = 0.9f + 0.1f * facdif;
            Single esp = 0.0f;
            GL.glLightfv(GL.GL_LIGHT0, GL.GL_AMBIENT, new Single[] { ega, ega, ega, 1.0f });
            GL.glLightfv(GL.GL_LIGHT0, GL.GL_DIFFUSE, new Single[] { edi, edi, edi, 1.0f });
            GL.glLightfv(GL.GL_LIGHT0, GL.GL_SPECULAR, new Single[] { esp, esp, esp, 1.0f });

            Single isa = 0.4f + 0.2f * facamb;
            Single isd = 0.8f + 0.1f * facdif;
            Single iss = 0.5f + 0.3f * facspe;
            GL.glLightfv(GL.GL_LIGHT1, GL.GL_AMBIENT, new Single[] { isa, isa, isa, 1.0f });
            GL.glLightfv(GL.GL_LIGHT1, GL.GL_DIFFUSE, new Single[] { isd, isd, isd, 1.0f });
            GL.glLightfv(GL.GL_LIGHT1, GL.GL_SPECULAR, new Single[] { iss, iss, iss, 1.0f });
        }

        /// <summary>
        /// Clears color and depth and sets an unscaled orthographic box of ±NorW by ±NorH with
        /// depth ±8. The background and triad are then drawn in fixed screen space, unaffected by
        /// zoom or pan.
        /// </summary>
        private void PaintBaseLayer()
        {
            GL.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);

            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            Single viewHor = DrawWin.NorW, viewVer = DrawWin.NorH;
            GL.glOrtho(-viewHor, viewHor, -viewVer, viewVer, -8.0, 8.0);

            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();

            this.DrawBackGround(viewHor, viewVer);
            this.DrawBaseCSys(viewHor, viewVer);
        }

        /// <summary>
        /// With depth testing off the quads cannot hide the model drawn later. The gradient is two
        /// quads: the bottom quad runs from the bottom color up to the mid color at y = 0, and the
        /// top quad runs from the mid color to the top color, both with smooth color interpolation.
        /// </summary>
        private void DrawBackGround(Single viewHor, Single viewVer)
        {
            GL.glDisable(GL.GL_DEPTH_TEST);

            GL.glBegin(GL.GL_QUADS);
            if (flagWhiteBackground)
            {
                GL.glColor3f(255.0f, 255.0f, 255.0f);
                GL.glVertex3f(-viewHor, -viewVer, 0.0f);
                GL.glVertex3f(viewHor, -viewVer, 0.0f);
                GL.glVertex3f(viewHor, viewVer, 0.0f);
                GL.glVertex3f(-viewHor, viewVer, 0.0f);
            }
            else
            {
                GL.glColor3fv(MColors.BgColorBottom);
                GL.glVertex3f(-viewHor, -viewVer, 0.0f);
                GL.glVertex3f(viewHor, -viewVer, 0.0f);

                GL.glColor3fv(MColors.BgColorMid);
                GL.glVertex3f(viewHor, 0.0f, 0.0f);
                GL.glVertex3f(-viewHor, 0.0f, 0.0f);

                GL.glColor3fv(MColors.BgColorMid);
                GL.glVertex3f(-viewHor, 0.0f, 0.0f);
                GL.glVertex3f(viewHor, 0.0f, 0.0f);

                GL.glColor3fv(MColors.BgColorTop);
                GL.glVertex3f(viewHor, viewVer, 0.0f);
                GL.glVertex3f(-viewHor, viewVer, 0.0f);
            }
            GL.glEnd();

            GL.glEnable(GL.GL_DEPTH_TEST);
        }

        /// <summary>
        /// Draws the orientation triad at a fixed pixel size near the lower-left corner. It turns
        /// with the view rotation but not with pan or zoom.
        /// </summary>
        private void DrawBaseCSys(Single viewHor, Single viewVer)
        {
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_TRUE);
            GL.glEnable(GL.GL_LIGHT1);
            GL.glEnable(GL.GL_LIGHTING);
            GL.glDisable(GL.GL_CULL_FACE);

            Int32 sizeCSys = 30, sizeAxis = 100, sizeCharX = 14;
            Int32 shiftCharX = sizeAxis - sizeCharX / 4, shiftChar = 30 + sizeCSys;
            // Converts pixels to normalized units through the shorter window side. In an 800×600
            // window baseX is 2/600, so the 30-pixel triad becomes 0.1 and the 100-pixel offset
            // about 0.333.
            Single baseX = 2.0f / Math.Min(DrawWin.Width, DrawWin.Height);
            Single cSizeX = baseX * sizeCSys, aSizeX = baseX * sizeAxis;

            GL.glTranslatef(-viewHor + aSizeX, -viewVer + aSizeX, 5.0f);
            GL.glRotated(View.RotAngle, View.RotVecX, View.RotVecY, View.RotVecZ);

            GL.glMaterialfv(GL.GL_FRONT_AND_BACK, GL.GL_AMBIENT_AND_DIFFUSE, MColors.AxisColorX);
            this.DrawQuadArrow(cSizeX);

            // Rotations add up, so this 90° turn about z makes the next arrow lie along y. The
            // following turn about -y is applied in that already rotated frame and yields z.
            GL.glRotated(90.0, 0.0, 0.0, 1.0);
            GL.glMaterialfv(GL.GL_FRONT_AND_BACK, GL.GL_AMBIENT_AND_DIFFUSE, MColors.AxisColorY);
            this.DrawQuadArrow(cSizeX);

            GL.glRotated(90.0, 0.0, -1.0, 0.0);
            GL.glMaterialfv(GL.GL_FRONT_AND_BACK, GL.GL_AMBIENT_AND_DIFFUSE, MColors.AxisColorZ);
            this.DrawQuadArrow(cSizeX);

            // Restores the lighting and culling state that the rest of the frame expects after the
            // triad.
            GL.glDisable(GL.GL_LIGHTING);
            GL.glDisable(GL.GL_LIGHT1);
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_FALSE);
            GL.glEnable(GL.GL_CULL_FACE);

            Int32 viewerX, viewerY;
            // The label positions are pixels. shiftCharX is 100 - 14/4 = 97 in integer math, and
            // shiftChar is 60. The label moves 60 pixels along the projected axis, so with R11 = 1
            // and R21 = 0 the "X" sits at (157, 97).
            viewerX = shiftCharX + Convert.ToInt32(shiftChar * View.R11);
            viewerY = shiftCharX + Convert.ToInt32(shiftChar * View.R21);
            openGLControl.DrawText(viewerX, viewerY, "X");

            viewerX = shiftCharX + Convert.ToInt32(shiftChar * View.R12);
            viewerY = shiftCharX + Convert.ToInt32(shiftChar * View.R22);
            openGLControl.DrawText(viewerX, viewerY, "Y");

            viewerX = shiftCharX + Convert.ToInt32(shiftChar * View.R13);
            viewerY = shiftCharX + Convert.ToInt32(shiftChar * View.R23);
            openGLControl.DrawText(viewerX, viewerY, "Z");
        }

        /// <summary>
        /// Builds a closed arrow along +x from triangles. The shaft has a square cross-section of
        /// half-width b = a/10 and runs from x = -c (c = a/3) to x = a. A four-sided tip adds 6b of
        /// length over a base of half-width 2b. The tip's side slope of 2b over 6b gives normals
        /// proportional to (1, 3), which is why they are scaled by 1/√10.
        /// </summary>
        private void DrawQuadArrow(Single a)
        {
            Single b = a / 10.0f, c = a / 3.0f;
            Single z1 = 2.0f * b, z2 = 6.0f * b;
            Single na = 1.0f / (Single)Math.Sqrt(10.0), nb = 3.0f * na;

            GL.glBegin(GL.GL_TRIANGLES);
            GL.glNormal3f(0.0f, -1.0f, 0.0f);
            GL.glVertex3f(-c, -b, -b);
            GL.glVertex3f(a, -b, -b);
            GL.glVertex3f(a, -b, b);
            GL.glVertex3f(-c, -b, -b);
            GL.glVertex3f(a, -b, b);
            GL.glVertex3f(-c, -b, b);

            GL.glNormal3f(0.0f, 0.0f, 1.0f);
            GL.glVertex3f(-c, b, b);
            GL.glVertex3f(-c, -b, b);
            GL.glVertex3f(a, -b, b);
            GL.glVertex3f(-c, b, b);
            GL.glVertex3f(a, -b, b);
            GL.glVertex3f(a, b, b);

            GL.glNormal3f(0.0f, 1.0f, 0.0f);
            GL.glVertex3f(-c, b, b);
            GL.glVertex3f(a, b, b);
            GL.glVertex3f(-c, b, -b);
            GL.glVertex3f(a, b, b);
            GL.glVertex3f(a, b, -b);
            GL.glVertex3f(-c, b, -b);

            GL.glNormal3f(0.0f, 0.0f, -1.0f);
            GL.glVertex3f(-c, -b, -b);
            GL.glVertex3f(-c, b, -b);
            GL.glVertex3f(a, b, -b);
            GL.glVertex3f(a, b, -b);
            GL.glVertex3f(a, -b, -b);
            GL.glVertex3f(-c, -b, -b);

            GL.glNormal3f(-1.0f, 0.0f, 0.0f);
            GL.glVertex3f(-c, b, b);
            GL.glVertex3f(-c, b, -b);
            GL.glVertex3f(-c, -b, -b);
            GL.glVertex3f(-c, -b, -b);
            GL.glVertex3f(-c, -b, b);
            GL.glVertex3f(-c, b, b);

            GL.glNormal3f(na, nb, 0.0f);
            GL.glVertex3f(a + z2, 0.0f, 0.0f);
            GL.glVertex3f(a, z1, -z1);
            GL.glVertex3f(a, z1, z1);
            GL.glNormal3f(na, 0.0f, nb);
            GL.glVertex3f(a + z2, 0.0f, 0.0f);
            GL.glVertex3f(a, z1, z1);
            GL.glVertex3f(a, -z1, z1);
            GL.glNormal3f(na, -nb, 0.0f);
            GL.glVertex3f(a + z2, 0.0f, 0.0f);
            GL.glVertex3f(a, -z1, z1);
            GL.glVertex3f(a, -z1, -z1);
            GL.glNormal3f(na, 0.0f, -nb);
            GL.glVertex3f(a + z2, 0.0f, 0.0f);
            GL.glVertex3f(a, -z1, -z1);
            GL.glVertex3f(a, z1, -z1);
            GL.glEnd();
        }

        /// <summary>
        /// The box shrinks as View.Scale grows: at scale 2 it is half the base width, so the model
        /// appears twice as large. Depth runs from -4 to 4 unless mode 2 moves the near plane to
        /// -1.5 × clippingPosition; an offset of 0.5 gives -0.75.
        /// </summary>
        private void PaintModelLayer()
        {
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            Single zNear = -4.0f, zFar = 4.0f;
            if (flagShowCrossSection && clippingMode == 2)
            {
                zNear = Convert.ToSingle(-1.5 * clippingPosition);
            }
            Single viewHor = DrawWin.NorW / View.Scale, viewVer = DrawWin.NorH / View.Scale;
            GL.glOrtho(-viewHor, viewHor, -viewVer, viewVer, zNear, zFar);

            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();
            // Order matters. The pan and the rotation center are applied, then the rotation, then
            // the center is undone, so the model turns about the rotation center and not the
            // origin.
            GL.glTranslated(View.DisVecX + View.RotCenX, View.DisVecY + View.RotCenY, View.RotCenZ);
            GL.glRotated(View.RotAngle, View.RotVecX, View.RotVecY, View.RotVecZ);
            GL.glTranslated(-View.RotCenX, -View.RotCenY, -View.RotCenZ);

            if (flagShowCrossSection)
            {
                // Hands the engine a visibility-test flag that is off while a cross-section is
                // shown and on otherwise.
                View.TestVisibility = false;
                if (clippingMode == 1)
                {
                    // The plane is given after the modelview is set, so it is fixed in model
                    // coordinates and turns with the mesh. Points where A·x + B·y + C·z + D is
                    // negative are cut away.
                    GL.glClipPlane(GL.GL_CLIP_PLANE0, new Double[] { clippingA, clippingB, clippingC, clippingPosition });
                    GL.glEnable(GL.GL_CLIP_PLANE0);
                }
            }
            else
            {
                View.TestVisibility = true;
            }

            // While dragging in wireframe-only mode just the sparse wire is drawn. MouseUp then
            // forces a full redraw.
            if (flagWireframeOnly & flagIsTransforming)
            {
                this.DrawWire(true);
            }
            else
            {
                this.DrawSolid();
                this.DrawMarkers();
                if (flagShowWireframe) this.DrawWire(false);
            }

            // Disabled on every path so the clip plane never reaches the top layer or the next
            // base layer.
            GL.glDisable(GL.GL_CLIP_PLANE0);
        }

        /// <summary>
        /// Lights with LIGHT1 when specular lighting is on and LIGHT0 when it is off. A
        /// cross-section exposes back faces, so culling is switched off and two-sided lighting on
        /// for it. Colors come from the field only when one is loaded and display is requested.
        /// Afterwards culling, one-sided lighting and disabled lights are restored for later
        /// passes.
        /// </summary>
        private void DrawSolid()
        {
            if (flagSpecularLight)
            {
                GL.glEnable(GL.GL_LIGHT1);
            }
            else
            {
                GL.glEnable(GL.GL_LIGHT0);
            }
            GL.glEnable(GL.GL_LIGHTING);
            if (flagShowCrossSection)
            {
                GL.glDisable(GL.GL_CULL_FACE);
                GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_TRUE);
            }
            else
            {
                GL.glEnable(GL.GL_CULL_FACE);
                GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_FALSE);
            }

            if (flagShowField & GEngine.HaveField)
            {
                GEngine.DrawSolidField();
            }
            else
            {
                GEngine.DrawSolid();
            }

            GL.glEnable(GL.GL_CULL_FACE);
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_FALSE);

            GL.glDisable(GL.GL_LIGHTING);
            GL.glDisable(GL.GL_LIGHT0);
            GL.glDisable(GL.GL_LIGHT1);
        }

        /// <summary>
        /// Markers are drawn by the engine; the lines after that put culling and lighting back to
        /// their defaults.
        /// </summary>
        private void DrawMarkers()
        {
            GEngine.DrawMarkers();

            GL.glEnable(GL.GL_CULL_FACE);
            GL.glLightModeli(GL.GL_LIGHT_MODEL_TWO_SIDE, GL.GL_FALSE);

            GL.glDisable(GL.GL_LIGHTING);
            GL.glDisable(GL.GL_LIGHT0);
        }

        /// <summary>
        /// The wire color is blended with its alpha. The fast path uses the engine's sparse wire.
        /// The full path passes an offset of 1/View.Scale, and with a cross-section a second pass
        /// uses the opposite offset.
        /// </summary>
        private void DrawWire(Boolean fast)
        {
            GL.glBlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);
            GL.glEnable(GL.GL_BLEND);
            GL.glLineWidth(1.0f);
            GL.glColor4fv(MColors.SoColorWire);

            if (fast)
            {
                GEngine.DrawWireSparse();
            }
            else
            {
                Single zshift = 1.0f / View.Scale;
                GEngine.DrawWire(zshift);
                if (flagShowCrossSection) GEngine.DrawWire(-zshift);
            }

            GL.glDisable(GL.GL_BLEND);
        }

        /// <summary>
        /// The matrices are saved and restored around the overlay so that the model layer's
        /// projection and modelview stay current after the frame. The text is drawn without depth
        /// testing so that nothing can cover it.
        /// </summary>
        private void PaintTopLayer()
        {
            this.PushAllMatrices();

            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            Single viewHor = DrawWin.NorW, viewVer = DrawWin.NorH;
            GL.glOrtho(-viewHor, viewHor, -viewVer, viewVer, -30.0, 30.0);

            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();

            GL.glDisable(GL.GL_DEPTH_TEST);
            // Fps is formatted with one decimal place, e.g. "40.0".
            openGLControl.DrawText(6, 22, Program.AppVersionFull + "  Fps: " + stopWatch.Fps.ToString("#0.0"));
            openGLControl.DrawText(6, 6, partDescription);
            GL.glEnable(GL.GL_DEPTH_TEST);

            this.PopAllMatrices();
        }

        /// <summary>
        /// Must be paired with PopAllMatrices; both stacks are pushed and popped in the same order
        /// and the modelview mode is left current.
        /// </summary>
        private void PushAllMatrices()
        {
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glPushMatrix();
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glPushMatrix();
        }

        private void PopAllMatrices()
        {
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glPopMatrix();
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glPopMatrix();
        }

        public void CaptureCurrentToPNG(String filename)
        {
            openGLControl.SaveToPngBitmap(filename);
        }


        /// <summary>
        /// Releasing any key restores the default cursor set by Alt.
        /// </summary>
        private void OpenGLControl_KeyUp(object sender, KeyEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A hand cursor while Alt is held signals the pick mode used by Alt plus click.
        /// </summary>
        private void OpenGLControl_KeyDown(object sender, KeyEventArgs e)
        {
            if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt)
            {
                Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Records the press position so that MouseMove can compute deltas. Ctrl+Shift with the
        /// left button aligns the rotation; with the right button it also resets scaling. Alt plus
        /// left click picks a point.
        /// </summary>
        private void openGLControl_MouseDown(object sender, MouseEventArgs e)
        {
            flagIsMouseDown = true;
            mouseX = e.X;
            mouseY = e.Y;

            Boolean ctrlDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;
            Boolean shiftDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift;
            Boolean altDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt;

            if (e.Button == MouseButtons.Left)
            {
                if(ctrlDown && shiftDown)
                    {
                    View.AlignRotMatrix();
                    this.openGLControl.Refresh();
                    return;
                }

                if (altDown)
                {
                    // WinForms y grows downward and GL window y upward, so y is flipped.
                    // Unprojecting at depths 0 and 1 gives the two ends of the pick ray through
                    // the cursor.
                    Double xWin = e.X, yWin = DrawWin.Height - e.Y;
                    Double[] startPos = openGLControl.UnProject(xWin, yWin, 0);
                    Boolean clicked = GEngine.TryGetClickedObject(openGLControl.UnProject(xWin, yWin, 1), startPos);

                    // The pick result goes to both calls, so one click updates the markers and the
                    // rotation center together.
                    GEngine.AddClearMarker(clicked);
                    GEngine.SetClearRotationCenter(clicked);

                    this.UpdateClickedData();
                    this.openGLControl.Refresh();
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (ctrlDown && shiftDown)
                {
                    View.AlignRotMatrix();
                    View.InitialScaling();
                    this.openGLControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows the last marker's coordinates in three-digit scientific form and its field value
        /// with two digits, e.g. 1.234e+01; all four labels are blanked when there are no markers.
        /// </summary>
        private void UpdateClickedData()
        {
            if (GEngine.HaveMarkers())
            {
                Marker last = GEngine.LastMarker();
                labelValueX.Text = last.x.ToString("0.000e+00");
                labelValueY.Text = last.y.ToString("0.000e+00");
                labelValueZ.Text = last.z.ToString("0.000e+00");
                labelValueField.Text = last.value.ToString("0.00e+00");
            }
            else
            {
                labelValueX.Text = String.Empty;
                labelValueY.Text = String.Empty;
                labelValueZ.Text = String.Empty;
                labelValueField.Text = String.Empty;
            }
        }

        private void openGLControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!flagIsMouseDown)
            {
                mouseX = e.X;
                mouseY = e.Y;
                return;
            }

            // While Alt is held, dragging changes nothing, so an Alt pick does not also rotate the
            // view.
            Boolean altDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt;

            if (altDown)
            {
                return;
            }

            // Deltas are in inches of screen travel, so the feel of a drag does not depend on DPI.
            // mouseX and mouseY are then moved on so that the next event measures from here.
            Single mouseDeltaX = (Convert.ToSingle(e.X - mouseX)) / this.ScreenResolution;
            Single mouseDeltaY = (Convert.ToSingle(e.Y - mouseY)) / this.ScreenResolution;
            mouseX = e.X;
            mouseY = e.Y;

            Boolean ctrlDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;

            if (e.Button == MouseButtons.Left | e.Button == MouseButtons.Middle)
            {
                // Left or middle drag rotates. Ctrl cuts the rate to a fifth, so a 96-pixel move
                // at 96 DPI rotates by a 1.0 or 0.2 increment.
                flagIsTransforming = true;

                Single slowFactor = 1.0f;
                if (ctrlDown) slowFactor /= 5.0f;
                mouseDeltaX *= slowFactor;
                mouseDeltaY *= slowFactor;

                View.IncrRotMatrix(mouseDeltaX, mouseDeltaY);
                openGLControl.Refresh();
            }
            else if (e.Button == MouseButtons.Right)
            {
                flagIsTransforming = true;

                // Pan speed is divided by the zoom scale so the model follows the cursor about
                // evenly at any zoom. At scale 2 a one-inch drag pans 0.1, or 0.02 with Ctrl.
                Single slowFactor = 0.2f / View.Scale;
                if (ctrlDown) slowFactor /= 5.0f;
                mouseDeltaX *= slowFactor;
                mouseDeltaY *= slowFactor;

                View.DisplaceXY(mouseDeltaX, mouseDeltaY);
                openGLControl.Refresh();
            }
        }

        /// <summary>
        /// Wheel motion is counted in notches. Alt moves the clip plane when a cross-section is
        /// shown. Shift rolls about the screen axis: 15 per notch, or 1 with Ctrl. Without either
        /// key it zooms by 10 % of the current scale, or 2 % with Ctrl.
        /// </summary>
        private void openGLControl_MouseWheel(object sender, MouseEventArgs e)
        {
            Boolean altDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt;
            Boolean ctrlDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;
            Boolean shiftDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift;

            Single mouseDelta = Convert.ToSingle(e.Delta) / this.MouseWheelThicks;

            if (altDown)
            {
                if (flagShowCrossSection)
                {
                    Single slowZ = 1.0f / 32.0f;
                    if (ctrlDown) slowZ /= 5.0f;
                    // Each notch moves the plane by 1/32, so from 0 one forward notch gives
                    // -0.03125. The clamp then keeps it within ±1.05.
                    clippingPosition -= mouseDelta * slowZ;
                    clippingPosition = Math.Max(-1.05, Math.Min(1.05, clippingPosition));
                }
            }
            else if (shiftDown)
            {
                Single angleDelta = 15.0f * mouseDelta;
                if (ctrlDown) angleDelta /= 15.0f;
                View.IncrRotMatrixAxisZ(angleDelta);
            }
            else
            {
                // Negative for a forward notch. At scale 2 one notch gives -0.2, so the step stays
                // in proportion to the current zoom.
                Single scaleDelta = -View.Scale * 0.1f * mouseDelta;
                if (ctrlDown) scaleDelta /= 5.0f;
                View.IncrScaling(scaleDelta);
            }
            openGLControl.Refresh();
        }

        /// <summary>
        /// Ends the drag. If it was a transform in wireframe-only mode, a repaint replaces the
        /// sparse wire with the full solid drawing.
        /// </summary>
        private void openGLControl_MouseUp(object sender, MouseEventArgs e)
        {
            flagIsMouseDown = false;
            mouseX = e.X;
            mouseY = e.Y;

            if (flagIsTransforming)
            {
                flagIsTransforming = false;
                if (flagWireframeOnly) openGLControl.Refresh();
            }
        }

        /// <summary>
        /// Applies one step of rotation about the axis (tx, ty, tz) and one zoom step, then
        /// redraws; it needs no mouse state.
        /// </summary>
        public void AnimRotateZoom(Single tx, Single ty, Single tz, Single angleinc, Single scaleinc)
        {
            View.IncrRotMatrix(tx, ty, tz, angleinc);
            View.IncrScaling(scaleinc);
            openGLControl.Refresh();
        }


        #region DESIGNER

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The GL surface fills the control; the panels are added first and so sit on top of it in
        /// the upper-left corner.
        /// </summary>
        private OpenGLCon openGLControl;
        private ScalePanelCon scalePanel;
        private Panel dataPanel;
        private Label labelX;
        private Label labelField;
        private Label labelZ;
        private Label labelY;
        private Label labelValueX;
        private Label labelValueField;
        private Label labelValueZ;
        private Label labelValueY;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the GL surface, the color-scale panel and the data panel with X, Y, Z and Field
        /// labels. Each value label starts as "-" until UpdateClickedData fills or blanks it.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataPanel = new System.Windows.Forms.Panel();
            this.labelValueZ = new System.Windows.Forms.Label();
            this.labelValueY = new System.Windows.Forms.Label();
            this.labelValueX = new System.Windows.Forms.Label();
            this.labelValueField = new System.Windows.Forms.Label();
            this.labelField = new System.Windows.Forms.Label();
            this.labelZ = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.scalePanel = new PTFieldView.Gr.ZenroNia.ScalePanelCon();
            this.openGLControl = new OpenGLDrawer.OpenGLCon();
            this.dataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataPanel
            // 
            this.dataPanel.Controls.Add(this.labelValueZ);
            this.dataPanel.Controls.Add(this.labelValueY);
            this.dataPanel.Controls.Add(this.labelValueX);
            this.dataPanel.Controls.Add(this.labelValueField);
            this.dataPanel.Controls.Add(this.labelField);
            this.dataPanel.Controls.Add(this.labelZ);
            this.dataPanel.Controls.Add(this.labelY);
            this.dataPanel.Controls.Add(this.labelX);
            this.dataPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dataPanel.Location = new System.Drawing.Point(3, 292);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(146, 89);
            this.dataPanel.TabIndex = 4;
            // 
            // labelValueZ
            // 
            this.labelValueZ.Location = new System.Drawing.Point(60, 42);
            this.labelValueZ.Name = "labelValueZ";
            this.labelValueZ.Size = new System.Drawing.Size(75, 15);
            this.labelValueZ.TabIndex = 1;
            this.labelValueZ.Text = "-";
            this.labelValueZ.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelValueY
            // 
            this.labelValueY.Location = new System.Drawing.Point(60, 27);
            this.labelValueY.Name = "labelValueY";
            this.labelValueY.Size = new System.Drawing.Size(75, 15);
            this.labelValueY.TabIndex = 1;
            this.labelValueY.Text = "-";
            this.labelValueY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelValueX
            // 
            this.labelValueX.Location = new System.Drawing.Point(60, 12);
            this.labelValueX.Name = "labelValueX";
            this.labelValueX.Size = new System.Drawing.Size(75, 15);
            this.labelValueX.TabIndex = 1;
            this.labelValueX.Text = "-";
            this.labelValueX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelValueField
            // 
            this.labelValueField.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelValueField.Location = new System.Drawing.Point(60, 63);
            this.labelValueField.Name = "labelValueField";
            this.labelValueField.Size = new System.Drawing.Size(75, 15);
            this.labelValueField.TabIndex = 1;
            this.labelValueField.Text = "-";
            this.labelValueField.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelField
            // 
            this.labelField.AutoSize = true;
            this.labelField.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelField.Location = new System.Drawing.Point(12, 63);
            this.labelField.Name = "labelField";
            this.labelField.Size = new System.Drawing.Size(47, 15);
            this.labelField.TabIndex = 0;
            this.labelField.Text = "Field = ";
            // 
            // labelZ
            // 
            this.labelZ.AutoSize = true;
            this.labelZ.Location = new System.Drawing.Point(12, 42);
            this.labelZ.Name = "labelZ";
            this.labelZ.Size = new System.Drawing.Size(28, 15);
            this.labelZ.TabIndex = 0;
            this.labelZ.Text = "Z = ";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(12, 27);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(28, 15);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y = ";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(12, 12);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(28, 15);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X = ";
            // 
            // scalePanel
            // 
            this.scalePanel.BackColor = System.Drawing.SystemColors.Control;
            this.scalePanel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.scalePanel.Location = new System.Drawing.Point(3, 3);
            this.scalePanel.Margin = new System.Windows.Forms.Padding(0);
            this.scalePanel.Name = "scalePanel";
            this.scalePanel.Size = new System.Drawing.Size(146, 286);
            this.scalePanel.TabIndex = 3;
            // 
            // openGLControl
            // 
            this.openGLControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openGLControl.Location = new System.Drawing.Point(0, 0);
            this.openGLControl.Name = "openGLCon";
            this.openGLControl.Size = new System.Drawing.Size(745, 489);
            this.openGLControl.TabIndex = 0;
            // 
            // DrawerCon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.scalePanel);
            this.Controls.Add(this.openGLControl);
            this.Name = "DrawerCon";
            this.Size = new System.Drawing.Size(745, 489);
            this.dataPanel.ResumeLayout(false);
            this.dataPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


        #region HELPER CLASSES

        /// <summary>
        /// Times the model layer of each frame. It also keeps a running minimum FPS that only falls
        /// until Initialize resets it to 20, with the current rate reset to 100.
        /// </summary>
        internal class DrawerStopWatch : Stopwatch
        {
            private const Single MinAcceptableFps = 10.0f;
            private Single fps;
            private Single minFps;

            internal void Initialize()
            {
                fps = 100.0f;
                minFps = 20.0f;
            }

            internal void BeginTiming()
            {
                this.Restart();
            }

            internal void EndTiming()
            {
                this.Stop();
                // The time is floored at 1 ms, so the rate is at most 1000; a 25 ms frame gives
                // 40.
                fps = Convert.ToSingle(1000.0 / Math.Max(this.Elapsed.TotalMilliseconds, 1.0));
                // The minimum moves halfway toward a lower rate and never rises. Starting from 20,
                // two frames at 4 FPS give 12 and then 8.
                minFps = Math.Min(minFps, (fps + minFps) / 2.0f);
            }

            internal Double Fps
            {
                get { return (Double)fps; }
            }

            /// <summary>
            /// True once the running minimum has dropped below 10 FPS.
            /// </summary>
            internal Boolean LowFpsRate()
            {
                return minFps < MinAcceptableFps;
            }
        }

        #endregion
    }
}
