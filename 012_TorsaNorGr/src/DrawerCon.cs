/*
 * A WinForms user control that shows the model held by GEngine in a SharpGL OpenGL control and
 * turns mouse and wheel input into view changes. Rendering is manual, so every change that must be
 * seen ends in openGLControl.Refresh, which raises OpenGLDraw. Each frame redraws everything:
 * lights, background and axis arrows, the model under the view transform with an optional clip
 * plane, then the grid, coordinate system and text. InitialSettings must run after construction,
 * because it attaches the mouse handlers and the scale panel handler. While the view is dragged,
 * fastDrawMode switches the model to wire drawing until the button is released.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using SharpGL;
using SharpGL.Enumerations;

namespace TorsaNor.Gr
{
	public partial class DrawerCon : UserControl
	{
		#region CONSTS

		/// <summary>
		/// Mouse drag deltas in pixels are divided by this, so a 96-pixel drag gives 1.0 before
		/// sensitivity is applied.
		/// </summary>
		internal const int MouseResolution = 96;
		/// <summary>
		/// Wheel Delta is divided by this, so one standard notch (Delta 120) counts as 1.0.
		/// </summary>
		internal const int MouseWheelThicks = 120;

		#endregion

		#region EVENTS

        public event EventHandler DisplayFieldChanged;
		/// <summary>
		/// Raised from scalePanel_RequestAction only when the field changes while an analysis or
		/// optimization part is drawn.
		/// </summary>
		protected virtual void OnDisplayFieldChanged(EventArgs e)
		{
			if(DisplayFieldChanged != null) DisplayFieldChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised by PickObject after a successful pick and after the redraw, so the rotation
		/// centre is already updated when handlers run.
		/// </summary>
		public event EventHandler ObjectClicked;
		protected virtual void OnObjectClicked(EventArgs e)
		{
			if(ObjectClicked != null) ObjectClicked(this, EventArgs.Empty);
		}

		#endregion

		#region FIELDS

		/// <summary>
		/// RGB components in 0..1; bottom and top colours are used at the viewport edges and the
		/// mid colour at its vertical centre. DrawerSetBgwParams overwrites them in place.
		/// </summary>
		float[] BgColorTop = { 0.96f, 0.97f, 0.98f };
		float[] BgColorMid = { 0.84f, 0.86f, 0.88f };
		float[] BgColorBottom = { 0.96f, 0.97f, 0.98f };
		float[] GridColor = { 0f, 0f, 0f };
		float[] AxisColorX = { 0.9f, 0.1f, 0.1f };
		float[] AxisColorY = { 0.1f, 0.9f, 0.2f };
		float[] AxisColorZ = { 0.1f, 0.2f, 0.9f };

		/// <summary>
		/// flagIsMouseDown is set by MouseDown and cleared by MouseUp, and it decides whether
		/// MouseMove drags the view. DisplayData refreshes only while haveNewDataLoaded is true.
		/// </summary>
		bool flagWhiteBackground
			, flagShowGrid, flagShowCoordinateSystem, flagShowCrossSections, flagIsMouseDown
			, haveNewDataLoaded
			;
		/// <summary>
		/// clippingMode 1 cuts with user clip plane 0; 2 moves the near plane of the projection;
		/// FormTransformationMatrix applies no cut for any other value.
		/// </summary>
		int mouseX, mouseY
			, clippingMode
			;
		/// <summary>
		/// clippingA..C form the plane normal taken at DrawerShowCrossSec; clippingPosition is the
		/// plane offset, kept in -1.05..1.05 by the wheel.
		/// </summary>
		double clippingPosition, clippingA, clippingB, clippingC;

		string appVersion = "0.0.000000";

		#endregion

		#region Fields - view

		View view = new View();

		/// <summary>
		/// Grid spacing in model units; PaintRasterGrid multiplies it by GEngine.ModelMetricsScale
		/// and view.Scale. gridAngle is in degrees about the screen Z axis.
		/// </summary>
		float gridRaster = 1.0f;
		float gridThickness = 1.0f;
		float gridAngle = 0.0f;
		/// <summary>
		/// Solid and wire flags apply to normal drawing; flagWireFast picks the decimated wire
		/// while dragging, flagWireTransform enables fastDrawMode on drag, and flagSetCenter lets a
		/// pick move the rotation centre.
		/// </summary>
		bool flagShowSolid = true, flagShowWire = true, flagWireFast = true, flagWireTransform = true, flagSetCenter;
		/// <summary> fast draw mode sets if the display is only wire frame </summary>
		bool fastDrawMode;

		#endregion

		#region METHODS

		/// <summary>
		/// Only builds the designer controls; no mouse or scale panel handling exists until
		/// InitialSettings is called.
		/// </summary>
		public DrawerCon()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each call attaches the four mouse handlers and the panel handler again with +=, so a
		/// second call makes each of them run twice per event.
		/// </summary>
		public void InitialSettings(string appver)
		{
			appVersion = appver;
			flagShowGrid = false;
			flagShowCoordinateSystem = true;
			flagShowCrossSections = false;
			flagIsMouseDown = false;
            scalePanel.Visible = false;

			view.DefaultView();
			haveNewDataLoaded = false;

			openGLControl.MouseDown		+= new MouseEventHandler(openGLControl_MouseDown);
			openGLControl.MouseMove		+= new MouseEventHandler(openGLControl_MouseMove);
			openGLControl.MouseWheel	+= new MouseEventHandler(openGLControl_MouseWheel);
			openGLControl.MouseUp		+= new MouseEventHandler(openGLControl_MouseUp);

			scalePanel.RequestAction += new EventHandler<GEventArgs>(scalePanel_RequestAction);
		}

		/// <summary>
		/// Field change and custom scale change are exclusive branches, while a new range may come
		/// with either. Both the analysis and optimization parts receive every change, but only an
		/// analysis or optimization view is redrawn or notified.
		/// </summary>
		private void scalePanel_RequestAction(object sender, GEventArgs e)
		{
			bool analysis = (GEngine.DrawPartType == GEngine.DrawPartTypes.Analysis ||
				GEngine.DrawPartType == GEngine.DrawPartTypes.Optimization);
            if (e.IsChangedField()) {
                SetDrawFieldMode(e.FieldId);
                if (analysis)
                    OnDisplayFieldChanged(EventArgs.Empty);
			}
			else if (e.IsChangedCustomScale())
			{
				GEngine.PartAna.CustomScaleFlag = e.CustomScale;
				GEngine.PartOpt.CustomScaleFlag = e.CustomScale;
				// note: do not start refreshing, wait for new range setup
			}
			if (e.IsNewRange())
			{
				// The range goes to both parts, so switching part type keeps it; the display is
				// redrawn only for analysis types, which also reloads the panel's values via
				// RefreshDisplay.
				GEngine.PartAnaSetRange(e.RangeValueMin, e.RangeValueMax);
				GEngine.PartOptSetRange(e.RangeValueMin, e.RangeValueMax);
				if (analysis)
					RefreshDisplay();
			}
		}

		/// <summary>
		/// Maps panel field ids 0..4 to the same mode in both enums, for example id 2 sets AMStress
		/// on both; any other id leaves both modes unchanged. No redraw happens here.
		/// </summary>
		void SetDrawFieldMode(int fieldid)
		{
			switch (fieldid)
			{
				case 0:
					GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Geometry;
					GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Geometry;
					break;
				case 1:
					GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Displacements;
					GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Displacements;
					break;
				case 2:
					GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.AMStress;
					GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.AMStress;
					break;
				case 3:
					GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.SgnAMStress;
					GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.SgnAMStress;
					break;
				case 4:
					GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Eigenmode;
					GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Eigenmode;
					break;
			}
		}

		public void DrawerShowScalePanel(bool showpanel)
		{
			scalePanel.Visible = showpanel;
		}

		/// <summary>
		/// Converts byte channels to 0..1, for example R = 51 gives 0.2. No redraw is requested;
		/// the colours show on the next frame.
		/// </summary>
		public void DrawerSetBgwParams(bool whitebgw, Color top, Color mid, Color bot)
		{
			flagWhiteBackground = whitebgw;
			BgColorTop[0] = top.R / 255.0f;
			BgColorTop[1] = top.G / 255.0f;
			BgColorTop[2] = top.B / 255.0f;
			BgColorMid[0] = mid.R / 255.0f;
			BgColorMid[1] = mid.G / 255.0f;
			BgColorMid[2] = mid.B / 255.0f;
			BgColorBottom[0] = bot.R / 255.0f;
			BgColorBottom[1] = bot.G / 255.0f;
			BgColorBottom[2] = bot.B / 255.0f;
		}

		/// <summary>
		/// The integer thickness becomes the pixel width passed to gl.LineWidth. Like the other
		/// setters here, this only stores values for the next frame.
		/// </summary>
		public void DrawerSetGridParams(bool showgrid, float raster, int thick, float angle, Color rascol)
		{
			flagShowGrid = showgrid;
			gridRaster = raster;
			gridThickness = thick;
			gridAngle = angle;
			GridColor[0] = rascol.R / 255.0f;
			GridColor[1] = rascol.G / 255.0f;
			GridColor[2] = rascol.B / 255.0f;
		}

		/// <summary>
		/// These setters only store flags; the change appears on the next redraw.
		/// </summary>
		public void DrawerShowSolid(bool show) { flagShowSolid = show; }
		public void DrawerShowWire(bool show) { flagShowWire = show; }
		/// <summary> decimated wire (every n-th face of large meshes) while the view is dragged </summary>
		public void DrawerWireFast(bool fast) { flagWireFast = fast; }
		/// <summary> wire only while the view is dragged </summary>
		public void DrawerWireTransform(bool wireonly) { flagWireTransform = wireonly; }
		/// <summary> Alt+click on a vertex makes it the rotation centre; off puts the centre back to the origin </summary>
		public void DrawerSetCenter(bool setcenter)
		{
			flagSetCenter = setcenter;
			// Turning the option off puts the pivot back to the origin, and the refresh shows the
			// model turning about it.
			if (!setcenter) view.SetRotationCenter(0f, 0f, 0f);
			openGLControl.Refresh();
		}

		/// <summary>
		/// Writes the shown part to .xobj or .xobj.zip; false when nothing is shown.
		/// </summary>
		public bool SaveCurrentToXobj(string filename)
		{
			return GEngine.SaveCurrentToXobj(filename);
		}

		public void DrawerHideCrossSec()
		{
			// Mode 0 makes FormTransformationMatrix use the default near plane and no clip plane
			// again.
			flagShowCrossSections = false;
			clippingMode = 0;
			openGLControl.Refresh();
		}

        /// <summary>
        /// The normal is the negated third row of the current rotation, so the plane faces the
        /// viewer at the moment of the call. It is set after the model transform, which keeps it
        /// fixed in model coordinates while the view is later rotated. The offset restarts at 0,
        /// through the origin.
        /// </summary>
        public void DrawerShowCrossSec(int clippmode)
        {
            flagShowCrossSections = true;
            clippingMode = clippmode;
            clippingPosition = 0.0;
            clippingA = -view.R31;
            clippingB = -view.R32;
            clippingC = -view.R33;
            openGLControl.Refresh();
        }

		/// <summary>
		/// Each view setter redraws at once because the control renders only on Refresh.
		/// </summary>
		public void DrawerDefaultView()
		{
			DefaultView();
			openGLControl.Refresh();
		}
		public void DrawerFrontView()
		{
			FrontView();
			openGLControl.Refresh();
		}
		public void DrawerBackView()
		{
			BackView();
			openGLControl.Refresh();
		}
		public void DrawerLeftView()
		{
			LeftView();
			openGLControl.Refresh();
		}
		public void DrawerRightView()
		{
			RightView();
			openGLControl.Refresh();
		}
		public void DrawerTopView()
		{
			TopView();
			openGLControl.Refresh();
		}
		public void DrawerBottomView()
		{
			BottomView();
			openGLControl.Refresh();
		}

		#endregion

		#region Methods - OpenGL & Paint & Draw

		#region Initialize - Resize - Refresh

		/// <summary>
		/// Only clears colour and projection; every frame sets its own matrices and state again in
		/// OpenGLDraw.
		/// </summary>
		private void openGLControl_OpenGLInitialized(object sender, EventArgs e)
		{
			OpenGL gl = openGLControl.OpenGL;
			gl.ClearColor(0.0f, 0.0f, 0.0f, 0.0f);
			gl.MatrixMode(OpenGL.GL_PROJECTION);
			gl.LoadIdentity();
		}

		#endregion

		#region Draw

		private void openGLControl_OpenGLDraw(object sender, RenderEventArgs args)
        {
			// The frame is skipped when DrawWin.Set reports the control size as unusable.
			bool isvalid = DrawWin.Set(openGLControl.Width, openGLControl.Height);
			if (!isvalid) return;

            OpenGL gl = openGLControl.OpenGL;
			gl.ClearColor(0.0f, 0.0f, 0.0f, 0.0f);
			gl.Clear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);

			// Order matters: SetLighting resets both matrices, the background sets its own
			// projection, and only then is the model transform built for the model drawing.
			SetLighting(gl);
			PaintBackGround(gl);
			FormTransformationMatrix(gl);

			// While dragging, only the wire is drawn, decimated when flagWireFast is on.
			if (fastDrawMode)
			{
				if (flagWireFast) DrawWireFast(gl);
				else DrawWire(gl);
			}
			else
			{
				if (flagShowSolid) DrawSolid(gl);
				if (flagShowWire) DrawWire(gl);
			}
			// Disabled after the model so the grid, coordinate system and text are never cut by
			// the cross-section plane.
			gl.Disable(OpenGL.GL_CLIP_PLANE0);

			if (flagShowGrid)
				PaintRasterGrid(gl);
			DrawCSys(gl);

			DrawLogoInfoText(gl);

			// Finish blocks until all commands have completed, so the frame is whole when the
			// handler returns.
			gl.Flush();
			gl.Finish();
        }

		#endregion

		#region Lighting

		/// <summary>
		/// Both matrices are identity when the light positions are set, so the lights sit in eye
		/// coordinates and stay fixed to the viewer as the model rotates. Light 1 has no ambient
		/// part, and lights act only where GL_LIGHTING is enabled.
		/// </summary>
		void SetLighting(OpenGL gl)
		{
			gl.MatrixMode(OpenGL.GL_PROJECTION);
			gl.LoadIdentity();
			gl.MatrixMode(OpenGL.GL_MODELVIEW);
			gl.LoadIdentity();

			float[] amb1 = { 0.6f, 0.6f, 0.6f, 1.0f };
			float[] dif1 = { 0.6f, 0.6f, 0.6f, 1.0f };
			float[] spec = { 0.5f, 0.5f, 0.5f, 1.0f };
			// One query switches specular on or off for both lights and for front and back
			// material together.
			bool spcflag = GEngine.NeedSpecularLighting();

			// Light something like 45 deg. for daylight warm
			gl.Light(OpenGL.GL_LIGHT0, OpenGL.GL_POSITION, new float[] { 2.0f, 2.0f, 4.0f, 1.0f });
			gl.Light(OpenGL.GL_LIGHT0, OpenGL.GL_AMBIENT, amb1);
			gl.Light(OpenGL.GL_LIGHT0, OpenGL.GL_DIFFUSE, dif1);
			if (spcflag)
				gl.Light(OpenGL.GL_LIGHT0, OpenGL.GL_SPECULAR, spec);
			gl.Enable(OpenGL.GL_LIGHT0);

			// Light something like 75 deg. for daylight cool
			gl.Light(OpenGL.GL_LIGHT1, OpenGL.GL_POSITION, new float[] { 1.0f, -2.0f, 5.0f, 1.0f });
			gl.Light(OpenGL.GL_LIGHT1, OpenGL.GL_DIFFUSE, dif1);
			if (spcflag)
				gl.Light(OpenGL.GL_LIGHT1, OpenGL.GL_SPECULAR, spec);
			gl.Enable(OpenGL.GL_LIGHT1);

			if (spcflag)
			{
				// turn on specular light
				float[] light_specular = { 0.5f, 0.5f, 0.5f, 1.0f };
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_SPECULAR, light_specular);
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_SHININESS, 75);
				gl.Material(OpenGL.GL_BACK,  OpenGL.GL_SPECULAR, light_specular);
				gl.Material(OpenGL.GL_BACK,  OpenGL.GL_SHININESS, 75);
			}
			else
			{
				// turn off specular lihgt
				float[] light_specular = { 0.0f, 0.0f, 0.0f, 1.0f };
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_SPECULAR, light_specular);
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_SHININESS, 0);
				gl.Material(OpenGL.GL_BACK,  OpenGL.GL_SPECULAR, light_specular);
				gl.Material(OpenGL.GL_BACK,  OpenGL.GL_SHININESS, 0);
			}
		}

		#endregion

		#region Background

		/// <summary>
		/// Draws with depth test off so the quads never hide later geometry; the gradient is two
		/// quads meeting at y = 0, bottom to mid and mid to top.
		/// </summary>
		void PaintBackGround(OpenGL gl)
		{
			gl.MatrixMode(OpenGL.GL_PROJECTION);
			gl.LoadIdentity();
			float w = DrawWin.NorW;
			float h = DrawWin.NorH;
			gl.Ortho(-w, w, -h, h, -8.0, 8.0);
			gl.MatrixMode(OpenGL.GL_MODELVIEW);
			gl.LoadIdentity();
			gl.Disable(OpenGL.GL_DEPTH_TEST); // temporary disable

			gl.Begin(OpenGL.GL_QUADS);
			if (flagWhiteBackground)
			{
				gl.Color(255.0f, 255.0f, 255.0f);
				gl.Vertex(-w, -h, 0f);
				gl.Vertex(w, -h, 0f);
				gl.Vertex(w, h, 0f);
				gl.Vertex(-w, h, 0f);
			}
			else
			{
				gl.Color(BgColorBottom);
				gl.Vertex(-w, -h, 0f);
				gl.Vertex(w, -h, 0f);
				gl.Color(BgColorMid);
				gl.Vertex(w, 0f, 0f);
				gl.Vertex(-w, 0f, 0f);
				gl.Color(BgColorMid);
				gl.Vertex(-w, 0f, 0f);
				gl.Vertex(w, 0f, 0f);
				gl.Color(BgColorTop);
				gl.Vertex(w, h, 0f);
				gl.Vertex(-w, h, 0f);
			}
			gl.End();

			gl.Enable(OpenGL.GL_DEPTH_TEST);

			// The arrows use the view rotation, so they turn with the model. Pixel size is 2
			// divided by the shorter side: at 500 px this gives 0.004, so rad = 0.12 and the
			// arrows sit 0.4 in from the bottom-left corner at z = 5, inside the -8..8 depth
			// range.
			if (flagShowCoordinateSystem)
			{
				// draw quad arrows
				int coorx = 30;// real onscreen coordinate
				int coory = 100;
				int fontsize = 14;
				int txpos = coory - fontsize / 4;
				int offset = coorx + 30;

				// size of one pixel
				var scale = 2.0f / Math.Min(DrawWin.Width, DrawWin.Height);
				float rad = scale * coorx;
				float arsiz = scale * coory;
				gl.Translate(-w + arsiz, -h + arsiz, 5.0f);
				gl.Rotate(view.RotAngle, view.RotVecX, view.RotVecY, view.RotVecZ);
				gl.Disable(OpenGL.GL_CULL_FACE);
				gl.Enable(OpenGL.GL_LIGHTING);
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, AxisColorX);
				DrawQuadArrow(gl, rad);
				// The arrow is drawn along +x; rotating 90 about z makes the second arrow y, and
				// then rotating 90 about -y turns local x into z for the third.
				gl.Rotate(90, 0, 0, 1);
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, AxisColorY);
				DrawQuadArrow(gl, rad);
				gl.Rotate(90, 0, -1, 0);
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, AxisColorZ);
				DrawQuadArrow(gl, rad);
				gl.Enable(OpenGL.GL_CULL_FACE);
				gl.Disable(OpenGL.GL_LIGHTING);

				// draw axis labels
				float txtcolx = 0.2f;
				float txtcoly = 0.4f;
				float txtcolz = 0.6f;
				int posx, posy;

				// Labels sit in window pixels at 97 plus 60 times the projected axis direction
				// from the first two rotation rows. With no rotation, X lands at (157, 97), Y at
				// (97, 157) and Z at (97, 97).
				posx = txpos + Convert.ToInt32(offset * view.R11);
				posy = txpos + Convert.ToInt32(offset * view.R21);
				gl.DrawText(posx, posy, txtcolx, txtcoly, txtcolz, "Courier", fontsize, "X");

				posx = txpos + Convert.ToInt32(offset * view.R12);
				posy = txpos + Convert.ToInt32(offset * view.R22);
				gl.DrawText(posx, posy, txtcolx, txtcoly, txtcolz, "Courier", fontsize, "Y");

				posx = txpos + Convert.ToInt32(offset * view.R13);
				posy = txpos + Convert.ToInt32(offset * view.R23);
				gl.DrawText(posx, posy, txtcolx, txtcoly, txtcolz, "Courier", fontsize, "Z");
			}
		}

		#endregion

		#region Grid

		/// <summary>
		/// Uses its own projection turned by gridAngle and draws with depth test off, so the grid
		/// lies over the model. A margin of 80/Height of h trims both extents; for example, Height
		/// 400 with h = 1 trims 0.2. Lines start at 0 and step by gr until past the edge, so gr
		/// must be positive for the loops to end.
		/// </summary>
		void PaintRasterGrid(OpenGL gl)
		{
			gl.MatrixMode(OpenGL.GL_PROJECTION);
			gl.LoadIdentity();
			float w = DrawWin.NorW;
			float h = DrawWin.NorH;
			gl.Ortho(-w, w, -h, h, -30.0, 30.0);
			gl.MatrixMode(OpenGL.GL_MODELVIEW);
			gl.LoadIdentity();
			gl.Rotate(gridAngle, 0.0f, 0.0f, 1.0f);

			gl.Disable(OpenGL.GL_DEPTH_TEST);

			float gr = gridRaster * GEngine.ModelMetricsScale * view.Scale;
			gl.LineWidth(gridThickness);
			gl.Begin(OpenGL.GL_LINES);
			gl.Color(GridColor);
			float bgb = 80.0f / DrawWin.Height * h;
			h = h - bgb;
			w = w - bgb;
			float v = 0;
			float u = 0;
			gl.Vertex(v, -h, 0f); gl.Vertex(v, h, 0f); gl.Vertex(-w, u, 0f); gl.Vertex(w, u, 0f);
			v = v + gr;
			u = u + gr;
			while (v < w)
			{
				gl.Vertex(-v, -h, 0f); gl.Vertex(-v, h, 0f); gl.Vertex(v, -h, 0f); gl.Vertex(v, h, 0f);
				v = v + gr;
			}
			while (u < h)
			{
				gl.Vertex(-w, -u, 0f); gl.Vertex(w, -u, 0f); gl.Vertex(-w, u, 0f); gl.Vertex(w, u, 0f);
				u = u + gr;
			}
			gl.End();

			gl.Enable(OpenGL.GL_DEPTH_TEST);
		}

		#endregion

		#region Axis QuadArrow

		/// <summary>
		/// A square shaft of half-width len/10 runs from -len/3 to len, topped by a four-sided
		/// pyramid of half-width 2·arr and length 6·arr. For len = 0.12 the tip ends at 0.192.
		/// </summary>
		void DrawQuadArrow(OpenGL gl, float len)
		{
			float arr = len / 10.0f; // d
			float br = len / 3.0f;
			float ad = 2.0f * arr;
			float af = 6.0f * arr; // lambda = 3:1
			float pslb = 0.316228f;  // sqrt(0.1)
			float pslc = 0.948683f;  // sqrt(0.9)

			gl.Begin(OpenGL.GL_TRIANGLES);
			gl.Normal(0.0f, -1.0f, 0.0f);
			gl.Vertex(-br, -arr, -arr);
			gl.Vertex(len, -arr, -arr);
			gl.Vertex(len, -arr, arr);
			gl.Vertex(-br, -arr, -arr);
			gl.Vertex(len, -arr, arr);
			gl.Vertex(-br, -arr, arr); // bottom 1

			gl.Normal(0.0f, 0.0f, 1.0f);
			gl.Vertex(-br, arr, arr);
			gl.Vertex(-br, -arr, arr);
			gl.Vertex(len, -arr, arr);
			gl.Vertex(-br, arr, arr);
			gl.Vertex(len, -arr, arr);
			gl.Vertex(len, arr, arr); // front 2

			gl.Normal(0.0f, 1.0f, 0.0f);
			gl.Vertex(-br, arr, arr);
			gl.Vertex(len, arr, arr);
			gl.Vertex(-br, arr, -arr);
			gl.Vertex(len, arr, arr);
			gl.Vertex(len, arr, -arr);
			gl.Vertex(-br, arr, -arr); // top 3

			gl.Normal(0.0f, 0.0f, -1.0f);
			gl.Vertex(-br, -arr, -arr);
			gl.Vertex(-br, arr, -arr);
			gl.Vertex(len, arr, -arr);
			gl.Vertex(len, arr, -arr);
			gl.Vertex(len, -arr, -arr);
			gl.Vertex(-br, -arr, -arr); // back 4

			gl.Normal(-1.0f, 0.0f, 0.0f);
			gl.Vertex(-br, arr, arr);
			gl.Vertex(-br, arr, -arr);
			gl.Vertex(-br, -arr, -arr);
			gl.Vertex(-br, -arr, -arr);
			gl.Vertex(-br, -arr, arr);
			gl.Vertex(-br, arr, arr); // left 5

			// A tip face falling 1 for every 3 along x has normal (1, 3)/√10, which gives the two
			// constants.
			gl.Normal(pslb, pslc, 0.0f);
			gl.Vertex(len + af, 0.0f, 0.0f);
			gl.Vertex(len, ad, -ad);
			gl.Vertex(len, ad, ad); // top 6

			gl.Normal(pslb, 0.0f, pslc);
			gl.Vertex(len + af, 0.0f, 0.0f);
			gl.Vertex(len, ad, ad);
			gl.Vertex(len, -ad, ad); // front 7

			gl.Normal(pslb, -pslc, 0.0f);
			gl.Vertex(len + af, 0.0f, 0.0f);
			gl.Vertex(len, -ad, ad);
			gl.Vertex(len, -ad, -ad); // bottom 8

			gl.Normal(pslb, 0.0f, -pslc);
			gl.Vertex(len + af, 0.0f, 0.0f);
			gl.Vertex(len, -ad, -ad);
			gl.Vertex(len, ad, -ad); // back 9
			gl.End();
		}

		#endregion

		/// <summary>
		/// Half-extents are divided by view.Scale, so scale 2 shows half the width and height. The
		/// model view translates to displacement plus centre, rotates, then translates back, so
		/// rotation pivots about the rotation centre. PickObject calls this too, so picking uses
		/// the same matrices as drawing.
		/// </summary>
		void FormTransformationMatrix(OpenGL gl)
		{
			gl.MatrixMode(OpenGL.GL_PROJECTION);
			gl.LoadIdentity();
			float diste = -4.0f; // distance eye - zNear
			float distf = 4.0f;  // distance eye - zFar
			if (flagShowCrossSections && clippingMode == 2)
				diste = Convert.ToSingle(-1.5 * clippingPosition);
			float w = DrawWin.NorW / view.Scale;
			float h = DrawWin.NorH / view.Scale;
			gl.Ortho(-w, w, -h, h, diste, distf);

			gl.MatrixMode(OpenGL.GL_MODELVIEW);
			gl.LoadIdentity();
			gl.Translate(view.DisVecX + view.RotCenX, view.DisVecY + view.RotCenY, view.RotCenZ);
			gl.Rotate(view.RotAngle, view.RotVecX, view.RotVecY, view.RotVecZ);
			gl.Translate(-view.RotCenX, -view.RotCenY, -view.RotCenZ);
			if (flagShowCrossSections && clippingMode == 1)
			{
				// Set after the model view, so OpenGL holds the plane in model coordinates.
				gl.ClipPlane(ClipPlaneName.ClipPlane0, new double[] { clippingA, clippingB, clippingC, clippingPosition });
				gl.Enable(OpenGL.GL_CLIP_PLANE0);
			}
		}
		void DrawCSys(OpenGL gl)
		{
			// Lighting is enabled only around the engine call and is left off for the next drawing
			// steps.
			gl.Enable(OpenGL.GL_LIGHTING);
			GEngine.DrawCSys(gl);
			gl.Disable(OpenGL.GL_LIGHTING);
		}
		void DrawSolid(OpenGL gl)
		{
			gl.Enable(OpenGL.GL_LIGHTING);
			GEngine.DrawSolid(gl, flagShowCrossSections);
			gl.Disable(OpenGL.GL_LIGHTING);
		}
		void DrawWire(OpenGL gl)
		{
			gl.BlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
			gl.Enable(OpenGL.GL_BLEND);
			// The line thickness shrinks as the view zooms in; for example, scale 4 passes 0.25.
			float linthic = 1.0f / view.Scale;
			GEngine.DrawWire(gl, linthic, flagShowCrossSections);
			gl.Disable(OpenGL.GL_BLEND);
		}

		void DrawWireFast(OpenGL gl)
		{
			gl.BlendFunc(OpenGL.GL_SRC_ALPHA, OpenGL.GL_ONE_MINUS_SRC_ALPHA);
			gl.Enable(OpenGL.GL_BLEND);
			GEngine.DrawWireFast(gl);
			gl.Disable(OpenGL.GL_BLEND);
		}

		/// <summary>
		/// Two fixed lines of text at pixel heights 22 and 6; the date is taken when the frame is
		/// drawn.
		/// </summary>
		void DrawLogoInfoText(OpenGL gl)
		{
			// prepare text to show
			string logo = String.Format(
				"DORVAVEL RalnoVio  Ver: {0}  Date: {1}",
				appVersion,
				System.DateTime.Today.ToString("yyyy-MM-dd"));
			gl.DrawText(6, 22, 0.2f, 0.4f, 0.6f, "Courier", 14, logo);
			string info = GEngine.FeaStateInfoTxt();
			gl.DrawText(6,  6, 0.2f, 0.4f, 0.6f, "Courier", 14, info);
		}
		/// <summary>
		/// Reads whatever the control's buffer holds now; no new frame is drawn first.
		/// </summary>
		public void CaptureCurrentToPNG(string filename)
		{
			SaveToPngBitmap(filename);
		}
		void SaveToPngBitmap(string filename)
		{
			OpenGL gl = openGLControl.OpenGL;
		
			int width = openGLControl.Width;
			// A zero-sized control writes no file.
			if (width == 0)
				return;
			int height = openGLControl.Height;
			if (height == 0)
				return;

			using (Bitmap bmp = new Bitmap(width, height))
			{
				System.Drawing.Imaging.BitmapData bmData = bmp.LockBits(
					new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

				// 24-bit bitmap rows are padded to 4 bytes, the same as OpenGL's default pack
				// alignment, so the rows line up. BGR matches the byte order of Format24bppRgb.
				gl.ReadPixels(0, 0, width, height, OpenGL.GL_BGR_EXT, OpenGL.GL_UNSIGNED_BYTE, bmData.Scan0);

				bmp.UnlockBits(bmData);
				// OpenGL returns rows bottom-up; rotating by 180 and flipping X amounts to a
				// vertical flip.
				bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
				bmp.Save(filename, ImageFormat.Png);
			}
		}

		#endregion

		#region Methods - Mouse Operations & Animation

		/// <summary>
		/// Stores the drag origin for MouseMove. Ctrl+Shift with the left button realigns the
		/// rotation, with the right button also resets scaling, and Alt with the left button picks.
		/// </summary>
		private void openGLControl_MouseDown(object sender, MouseEventArgs e)
		{
			flagIsMouseDown = true;
			mouseX = e.X;
			mouseY = e.Y;
			bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			bool alt = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
			if (e.Button == MouseButtons.Left)
			{
				if (ctrl & shift)
				{
					view.AlignRotMatrix();
					openGLControl.Refresh();
				}
				else if (alt)
					PickObject(e.X, e.Y);
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (ctrl & shift)
				{
					view.AlignRotMatrix();
					view.InitialScaling();
					openGLControl.Refresh();
				}
			}
		}

		/// <summary>
		/// Without a pressed button only the position is tracked. Rotation sensitivity is min(1,
		/// 1/scale): at scale 4 a 48-pixel move gives 0.5 × 0.25 = 0.125, and Ctrl divides it by 5.
		/// Holding Shift keeps full drawing during the drag.
		/// </summary>
		private void openGLControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (!flagIsMouseDown)
			{
				mouseX = e.X;
				mouseY = e.Y;
				return;
			}
			// rotation or panning
			float tx = Convert.ToSingle(e.X - mouseX) / MouseResolution;
			float ty = Convert.ToSingle(e.Y - mouseY) / MouseResolution;
			mouseX = e.X;
			mouseY = e.Y;
			bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			if (e.Button == MouseButtons.Left | e.Button == MouseButtons.Middle)
			{
				float sensitivity = Math.Min(1.0f, 1.0f / view.Scale);
				if (ctrl) sensitivity /= 5.0f;
				tx *= sensitivity;
				ty *= sensitivity;
				view.IncrRotMatrix(tx, ty);
				fastDrawMode = flagWireTransform & !shift;
				openGLControl.Refresh();
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Panning moves less as the view zooms in: 0.15/scale per 96 pixels.
				float sensitivity = 0.15f / view.Scale;
				if (ctrl) sensitivity /= 5.0f;
				tx *= sensitivity;
				ty *= sensitivity;
				view.DisplaceXY(tx, ty);
				fastDrawMode = flagWireTransform & !shift;
				openGLControl.Refresh();
			}
		}

		private void openGLControl_MouseWheel(object sender, MouseEventArgs e)
		{
			bool alt  = ((Control.ModifierKeys & Keys.Alt)   == Keys.Alt);
			bool ctrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			bool shift = ((Control.ModifierKeys & Keys.Shift)  == Keys.Shift);
			// One notch gives ±1. Alt moves the cross-section by 1/32 per notch (1/160 with Ctrl),
			// clamped to ±1.05, and does nothing without a cross-section. Shift rolls 15° per
			// notch (1° with Ctrl). Otherwise zoom uses -0.1·scale per notch: at scale 2, one
			// positive notch gives -0.2.
			float fdel = Convert.ToSingle(e.Delta) / MouseWheelThicks;
			if (alt)
			{
				if (flagShowCrossSections)
				{
					float inc = 1.0f / 32.0f;
					if (ctrl) inc /= 5.0f;
					clippingPosition -= fdel * inc;
					clippingPosition = Math.Max(-1.05, Math.Min(1.05, clippingPosition));
				}
			}
			else if (shift)
			{
				// rotate in z axis
				float ang = 15.0f * fdel;
				if (ctrl) ang /= 15.0f;
				view.IncrRotMatrixAxisZ(ang);
			}
			else
			{
				// zoom
				float inc = -(view.Scale * 0.1f) * fdel;
				if (ctrl) inc /= 5.0f;
				view.IncrScaling(inc);
			}
			openGLControl.Refresh();
		}

		/// <summary>
		/// Ends the drag; leaving fast mode needs a redraw to bring back the solid and full wire.
		/// </summary>
		private void openGLControl_MouseUp(object sender, MouseEventArgs e)
		{
			flagIsMouseDown = false;
			mouseX = e.X;
			mouseY = e.Y;
			// cancel fast mode, restore indexes and refresh
			if (fastDrawMode) 
			{
				fastDrawMode = false;
				openGLControl.Refresh();
			}
		}

		/// <summary>
		/// Alt+click: the ray through the pixel, from the far to the near plane of the current
		/// view, picks the nearest vertex of the model; a hit raises ObjectClicked.
		/// </summary>
		void PickObject(int x, int y)
		{
			OpenGL gl = openGLControl.OpenGL;
			// UnProject uses the current matrices, so they are rebuilt here without clipping to
			// match the drawn view.
			FormTransformationMatrix(gl);
			gl.Disable(OpenGL.GL_CLIP_PLANE0);
			// Window y grows downward but OpenGL's grows upward; depth 0 and 1 give the near and
			// far points of the ray.
			double ywin = openGLControl.Height - y;
			double[] near = gl.UnProject(x, ywin, 0.0);
			double[] far = gl.UnProject(x, ywin, 1.0);
			if (!GEngine.TryGetClickedObject(far, near, view.Scale)) return;
			// The pivot moves to the picked vertex only when the option is on; otherwise a pick
			// just redraws and raises the event.
			if (flagSetCenter)
			{
				float cx, cy, cz;
				GEngine.GetClickedVtxCoordinates(out cx, out cy, out cz);
				view.SetRotationCenter(cx, cy, cz);
			}
			openGLControl.Refresh();
			OnObjectClicked(EventArgs.Empty);
		}

		// animated rotation
		//
		public void AnimRotateZoom(float tx, float ty, float tz, float angleinc, float scaleinc)
		{
			// Applies one step and redraws; a caller repeats it to animate.
			view.IncrRotMatrix(tx, ty, tz, angleinc);
			view.IncrScaling(scaleinc);
			openGLControl.Refresh();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns both parts to geometry, turns custom scale off and zeroes the panel range, but
		/// does not redraw.
		/// </summary>
		public void ResetScalePanel()
		{
			GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Geometry;
			GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Geometry;
			scalePanel.SwitchOffCustomScale();
			scalePanel.SetFieldId(0);
			scalePanel.SetFieldAndRange(0.0f, 0.0f, 0.0f, 0.0f);
		}

		/// <summary>
		/// Loads the panel with the active part's field and scale ranges; other part types are only
		/// redrawn.
		/// </summary>
		public void RefreshDisplay()
		{
			if (GEngine.DrawPartType == GEngine.DrawPartTypes.Analysis)
				scalePanel.SetFieldAndRange(GEngine.PartAna.FieldValueMin, GEngine.PartAna.FieldValueMax, GEngine.PartAna.ScaleValueMin, GEngine.PartAna.ScaleValueMax);
			else if (GEngine.DrawPartType == GEngine.DrawPartTypes.Optimization)
				scalePanel.SetFieldAndRange(GEngine.PartOpt.FieldValueMin, GEngine.PartOpt.FieldValueMax, GEngine.PartOpt.ScaleValueMin, GEngine.PartOpt.ScaleValueMax);

			openGLControl.Refresh();
		}

        /// <summary>
        /// Returns a failure instead of throwing, and null when nothing new was loaded or the
        /// redraw succeeded. The flag is cleared before the redraw, so a failed redraw is not
        /// retried.
        /// </summary>
        public Exception DisplayData()
		{
			if (!haveNewDataLoaded) return null;
			try
			{
				haveNewDataLoaded = false;
				openGLControl.Refresh();
				return null;
			}
			catch (Exception e) { return (e); }
		}

		/// <summary>
		/// Only DefaultView resets scaling and the clip offset; the other preset views keep both.
		/// </summary>
		void ZeroView()
		{
			view.InitialScaling();
			clippingPosition = 0.0;
		}
		public void DefaultView() { ZeroView(); view.DefaultView(); }
		public void FrontView()   { view.FrontView(); }
		public void BackView()    { view.BackView(); }
		public void LeftView()	  { view.LeftView(); }
		public void RightView()   { view.RightView(); }
		public void TopView()	  { view.TopView(); }
		public void BottomView()  { view.BottomView(); }

		#endregion

	}
}
