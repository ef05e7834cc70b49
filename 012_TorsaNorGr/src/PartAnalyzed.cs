/*
 * Holds a triangulated part surface with an optional per-node result field, loads both from binary
 * files in a work directory, and draws them with OpenGL. LoadGeo reads triangles and nodes and
 * then derives face and vertex normals. LoadFea picks a result file and palette from the plot
 * mode, maps the values onto nodes through nodemap and turns them into color levels using the
 * current scale. IndexMaterials fills the per-material slots that DrawSolidPartGeometry uses for
 * plain coloring. DrawSolidPart sets solidDrawSkipped, which DrawWirePart reads, so the solid pass
 * must run before the wire pass in a frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using TorsaNor.Ds;
using SharpGL;

namespace TorsaNor.Gr
{
	/// <summary>
	/// a class to store element data, read it from a .shell file,
	/// keep it in main memory and process it by request
	/// </summary>
	public class PartAnalyzed
	{
		#region Constructors

		/// <summary>
		/// Starts with empty arrays so HasData, IsEmpty and the draw methods work before any load;
		/// the 64 material slots start at 0, which matches no case in DrawSolidPartGeometry.
		/// </summary>
		public PartAnalyzed()
		{
			nodemap = new int[0];
			tfaces = new ETFace[0];
			vtx = new Vertex[0];
			fieldValues = new float[0];
			fieldColorLevels = new byte[0];
			fieldValueMin = 0.0f;
			fieldValueMax = 0.0f;
			scaleValueMin = 0.0f;
			scaleValueMax = 0.0f;
			customScaleFlag = false;
			trenutneBarve = barveAsymmetric;
			solidColorsInx = new int[64];
		}

		#endregion

		#region Color Table Definition

		/// <summary>
		/// One palette entry, kept both as 0-255 integers and as 0-1 floats scaled by
		/// FieldsDarkenFactor; only the float form is passed to OpenGL.
		/// </summary>
		private class Barva
		{
			public int[] irgb; // 0-255 integer color
			public float[] rgb; // 0-1 floating point color

			public Barva(int ir, int ig, int ib)
			{
				irgb = new int[3];
				rgb = new float[3];
				irgb[0] = ir;
				irgb[1] = ig;
				irgb[2] = ib;
				// For example, 255 becomes 255/255 × 0.7 = 0.7, so no channel reaches full
				// intensity.
				rgb[0] = (float)ir / 255f * FieldsDarkenFactor;
				rgb[1] = (float)ig / 255f * FieldsDarkenFactor;
				rgb[2] = (float)ib / 255f * FieldsDarkenFactor;
			} // constructor
		} // class: Barva

		#endregion

		#region File Names
		/// <summary>
		/// Fixed names looked up inside the work directory: one geometry file and three result
		/// files, chosen by LoadFea's mode.
		/// </summary>
		private const string RepShellFileName = "rep_mxp.shell";
		private const string RepNDisFileName = "rep_mxr.ndis";
		private const string RepNAmsFileName = "rep_mxr.nams";
		private const string RepNEgmFileName = "rep_mxr.negm";
		#endregion

		#region Display Parameters

		private bool showSolid = true;
		private bool showWireframe = true;

		private System.Drawing.Color colorSolidFree = System.Drawing.Color.FromArgb(70, 110, 180);
		private System.Drawing.Color colorSolidFixed = System.Drawing.Color.FromArgb(110, 120, 140);
		private System.Drawing.Color colorSolidExcluded = System.Drawing.Color.FromArgb(90, 80, 70);
		private System.Drawing.Color colorSolidContact = System.Drawing.Color.FromArgb(50, 50, 80);
		private System.Drawing.Color colorSolidStripped = System.Drawing.Color.FromArgb(70, 140, 130);
		private System.Drawing.Color colorSolidCut = System.Drawing.Color.FromArgb(210, 110, 40);
		private System.Drawing.Color colorSolidInner = System.Drawing.Color.FromArgb(70, 60, 70);

		private System.Drawing.Color colorWireframe = System.Drawing.Color.FromArgb(0, 0, 0);
		private float opacityWireframe = 0.15f;

		/// <summary>
		/// The letter prefixes set the order of the property-grid categories, which are sorted
		/// alphabetically.
		/// </summary>
		private const string catDisplay = "A  Display";
		private const string catMaterials = "B  Materials";
		private const string catWireframe = "C  Wireframe";

		[Category(catDisplay), Description("Indicates whether to render the part as a solid."), DisplayName("Solid")]
		public bool ShowSolid { get => showSolid; set => showSolid = value; }

		[Category(catDisplay), Description("Indicates whether to render the part as a wireframe."), DisplayName("Wireframe")]
		public bool ShowWireframe { get => showWireframe; set => showWireframe = value; }

		[Category(catMaterials), Description("Color of material regions free for optimization."), DisplayName("Free")]
		public Color ColorFree { get => colorSolidFree; set => colorSolidFree = value; }

		[Category(catMaterials), Description("Color of fixed material regions excluded from optimization."), DisplayName("Fixed")]
		public Color ColorFixed { get => colorSolidFixed; set => colorSolidFixed = value; }

		[Category(catMaterials), Description("Color of fixed material regions excluded from FEA."), DisplayName("Excluded")]
		public Color ColorExcluded { get => colorSolidExcluded; set => colorSolidExcluded = value; }

		[Category(catMaterials), Description("Color of fixed material regions with semicontact elements."), DisplayName("Contact")]
		public Color ColorContact { get => colorSolidContact; set => colorSolidContact = value; }

		[Category(catMaterials), Description("Color of surfaces exposed by the element removal."), DisplayName("Stripped")]
		public Color ColorStripped { get => colorSolidStripped; set => colorSolidStripped = value; }

		[Category(catMaterials), Description("Color of surfaces corresponding to cut material."), DisplayName("Cut")]
		public Color ColorCut { get => colorSolidCut; set => colorSolidCut = value; }

		[Category(catMaterials), Description("Color of inner faces in cross-section view."), DisplayName("Inner")]
		public Color ColorInner { get => colorSolidInner; set => colorSolidInner = value; }

		[Category(catWireframe), Description("Wireframe color with variable opacity."), DisplayName("Color")]
		public Color ColorWire { get => colorWireframe; set => colorWireframe = value; }

		/// <summary>
		/// The value is clamped to 0..1, so 1.5 is stored as 1 and -0.2 as 0.
		/// </summary>
		[Category(catWireframe), Description("Wireframe color opacity."), DisplayName("Opacity")]
		public float OpacityWire { get => opacityWireframe; set => opacityWireframe = Math.Max(0f, Math.Min(1f, value)); }

		#endregion

		#region Actual Element Data

		/// <summary>
		/// One entry per node, read from the shell file; LoadFeaRes uses Math.Abs(entry) - 1 as the
		/// position in the result file, so the sign is ignored and entries are 1-based.
		/// </summary>
		private int[] nodemap;

		private ETFace[] tfaces;
		private Vertex[] vtx; // vertices (and normals)
		private float[] fieldValues; // field values at nodes
		/// <summary>
		/// Each level indexes trenutneBarve, whose 12 entries cover levels 0 to 11.
		/// </summary>
		private byte[] fieldColorLevels; // color levels to visualize FEA results: 1-10 normal range, 0 is <min, 11 is >max

		private float fieldValueMin;
		private float fieldValueMax;

		private float scaleValueMin;
		private float scaleValueMax;
		private bool customScaleFlag;

		/// <summary>
		/// Indexed by a face's matid; IndexMaterials writes 1 free, 2 fixed, 3 contact and 4
		/// excluded.
		/// </summary>
		private int[] solidColorsInx; // color index for solid body visualization 0 use existing fields, 1 to 3 specific color

		/// <summary>
		/// Set by DrawSolidPart when there is geometry but no field, so that DrawWirePart draws
		/// edges even with the wireframe turned off and the part stays visible.
		/// </summary>
		private bool solidDrawSkipped;

		#endregion

		#region Color Arrays
		// use colors with a brightness of less than 1/FieldsDarkenFactor to avoid saturation with point light source at [0, 0, 0]
		// 0.7f works well with the lighting turned on; should maybe try positioning lightsource elsewhere

		private Barva[] barveAsymmetric = new Barva[] {
			new Barva(96,   0, 255),
			new Barva(40,  72, 224),
			new Barva(32, 127, 255),
			new Barva(16, 180, 255),
			new Barva(16, 255, 255),
			new Barva( 8, 245, 127),
			new Barva(144, 255,   8),
			new Barva(255, 255,   8),
			new Barva(255, 196,   8),
			new Barva(255, 112,   8),
			new Barva(255,   8,   8),
			new Barva(255,   0, 224)
		};

		/// <summary>
		/// Entries 5 and 6 are both white, so values near the middle of a symmetric scale (zero,
		/// when the scale is set automatically) draw white and the two signs darken outward.
		/// </summary>
		private Barva[] barveSymmetric = new Barva[] {
			new Barva(16,   0, 112),
			new Barva(0,   0, 196),
			new Barva(32,  64, 224),
			new Barva(96, 112, 255),
			new Barva(154, 184, 255),
			new Barva(255, 255, 255),
			new Barva(255, 255, 255),
			new Barva(255, 154, 184),
			new Barva(255, 96, 112),
			new Barva(224,  32,  64),
			new Barva(196,   0,   0),
			new Barva(112,   0,  16)
		};

		/// <summary>
		/// Switched by LoadFea; both palettes have 12 entries, which ComputeColorLevels relies on
		/// because it sizes levels from barveAsymmetric alone.
		/// </summary>
		private Barva[] trenutneBarve; // trenutno uporabne barve - odvisne od tipa rezultata (ASYMM/SYMM)

		#endregion

		#region Getters and Utilities

		/// <summary>
		/// Geometry counts as present when vertices exist, whether or not triangles or a field were
		/// loaded.
		/// </summary>
		public bool HasData()
		{
			return vtx.Length > 0;
		}

		public int NumTriangles()
		{
			return tfaces.Length;
		}

		public int NumVertices()
		{
			return vtx.Length;
		}

		[Browsable(false)]
		public float FieldValueMin { get => fieldValueMin; }

		[Browsable(false)]
		public float FieldValueMax { get => fieldValueMax; }

		[Browsable(false)]
		public float ScaleValueMin { get => scaleValueMin; set => scaleValueMin = value; }

		[Browsable(false)]
		public float ScaleValueMax { get => scaleValueMax; set => scaleValueMax = value; }

		[Browsable(false)]
		public bool CustomScaleFlag { get => customScaleFlag; set => customScaleFlag = value; }

		public bool IsEmpty()
		{
			return vtx.Length == 0;
		}

		/// <summary>
		/// Clears geometry and field but keeps the scale values, the custom-scale flag and the
		/// material slots, then forces a garbage collection.
		/// </summary>
		internal void Empty()
		{
			nodemap = new int[0];
			tfaces = new ETFace[0];
			vtx = new Vertex[0];
			fieldValues = new float[0];
			fieldColorLevels = new byte[0];
			fieldValueMin = 0.0f;
			fieldValueMax = 0.0f;
			GC.Collect();
		}

		/// <summary>
		/// Drops only the field, so geometry stays drawable and DrawSolidPart will report skipping.
		/// </summary>
		internal void EmptyField()
		{
			fieldValues = new float[0];
			fieldColorLevels = new byte[0];
			fieldValueMin = 0.0f;
			fieldValueMax = 0.0f;
			GC.Collect();
		}
		#endregion

		#region Data Input and Geometry Preprocessing

		/// <summary>
		/// A missing file clears everything; normals are computed right after reading because they
		/// need the new vertex array.
		/// </summary>
		internal void LoadGeo(string workdirectory)
		{ // only load one geometry file
			string GeoName = Path.Combine(workdirectory, RepShellFileName);
			if (File.Exists(GeoName)) {
				LoadOptShell(GeoName);
				ProcessPrimitives();
			} else {
				Empty();
			}
		}

		/// <summary>
		/// Passes the current arrays as they are; if no field is loaded, fieldValues is empty.
		/// </summary>
		internal bool ExportToXobj(string filename, BodyMetrics metrics, string projname, string fieldname)
		{
			return ExporterXOBJ.Write(filename, projname, metrics, vtx, tfaces, solidColorsInx, fieldValues, fieldname);
		}

		/// <summary>
		/// Reads materials from the shared session dataset; count starts at -1 so the first row
		/// lands in slot 0. The array only grows, and slots past the row count keep earlier values.
		/// </summary>
		internal void IndexMaterials()
		{
			SDataSetEx ds = Session.DsMain;
			int count = -1;
			if (ds.Materials.Rows.Count > solidColorsInx.Length)
				Array.Resize(ref solidColorsInx, ds.Materials.Rows.Count);
			foreach (SDataSet.MaterialsRow drow in ds.Materials) {
				count++;
				// Later tests override earlier ones, so a material that is both free and excluded
				// is shown as excluded. Slot numbers follow the row order of ds.Materials, and
				// more than 64 rows grow the array.
				if (ds.IsFreeMaterial(drow)) solidColorsInx[count] = 1;
				if (ds.IsFixedMaterial(drow)) solidColorsInx[count] = 2;
				if (ds.IsContactMaterial(drow)) solidColorsInx[count] = 3;
				if (ds.IsExcludedMaterial(drow)) solidColorsInx[count] = 4;
			}
		}

		/// <summary>
		/// The mode picks the file and palette: SgnAMStress reads the same file as AMStress but
		/// keeps signs and uses the symmetric palette, and Eigenmode is normalized. Any other mode
		/// leaves the name empty, File.Exists fails and only the field is cleared.
		/// </summary>
		internal void LoadFea(string workdirectory, GEngine.DrawPartAnaModes mode)
		{ // try to load field data
			string fdfname = string.Empty; // field data file name, determined depending on plot type (DISP, STRESS or EIGENMODE)
			if (mode == GEngine.DrawPartAnaModes.Displacements) {
				fdfname = Path.Combine(workdirectory, RepNDisFileName);
				trenutneBarve = barveAsymmetric;
			} else if (mode == GEngine.DrawPartAnaModes.AMStress) {
				fdfname = Path.Combine(workdirectory, RepNAmsFileName);
				trenutneBarve = barveAsymmetric;
			} else if (mode == GEngine.DrawPartAnaModes.SgnAMStress) {
				fdfname = Path.Combine(workdirectory, RepNAmsFileName);
				trenutneBarve = barveSymmetric;
			} else if (mode == GEngine.DrawPartAnaModes.Eigenmode) {
				fdfname = Path.Combine(workdirectory, RepNEgmFileName);
				trenutneBarve = barveAsymmetric;
			}
			var symmetric = mode == GEngine.DrawPartAnaModes.SgnAMStress;
			var normalize = mode == GEngine.DrawPartAnaModes.Eigenmode;

			// then, it is read...
			if (File.Exists(fdfname)) {
				LoadFeaRes(fdfname, symmetric, normalize);
			} else {
				EmptyField();
			}
		}

		#endregion

		#region Color Assignment Functions

		/// <summary>
		/// Recolors from the stored field without reloading; it does not set customScaleFlag, so
		/// the next LoadFeaRes may replace these bounds.
		/// </summary>
		public void SetScale(float scalemin, float scalemax)
		{
			scaleValueMin = scalemin;
			scaleValueMax = scalemax;
			ComputeColorLevels();
		}

		/// <summary>
		/// Converts to an RGBA float array in 0..1; the overload below replaces alpha with the
		/// given opacity.
		/// </summary>
		private float[] ColorArray(System.Drawing.Color c)
		{
			return new float[] { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, c.A / 255.0f };
		}

		private float[] ColorArray(System.Drawing.Color c, float opacity)
		{
			return new float[] { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, opacity };
		}

		#endregion

		#region Drawing Functions

		/// <summary>
		/// Multiplied by the caller's scaling before being passed to the Nudge calls, so the offset
		/// follows model size.
		/// </summary>
		private static float NudgeWireEps = 0.002f;

		/// <summary>
		/// Draws the part in plain material colors. The inner color is set once for back faces, and
		/// the front diffuse is chosen per face from its material slot; the stripped and cut colors
		/// apply only to free materials.
		/// </summary>
		internal void DrawSolidPartGeometry(OpenGL gl)
		{ // render using gl_triangles: needs 3 calls setstrcolors and glvertices
			solidDrawSkipped = false;
			if (tfaces.Length == 0) return;
			if (!showSolid) return;

			var d = new Normal();
			float[] solidFree = ColorArray(colorSolidFree);
			float[] solidFixed = ColorArray(colorSolidFixed);
			float[] solidContact = ColorArray(colorSolidContact);
			float[] solidExcluded = ColorArray(colorSolidExcluded);
			float[] solidStripped = ColorArray(colorSolidStripped);
			float[] solidCut = ColorArray(colorSolidCut);
			float[] solidInner = ColorArray(colorSolidInner);
			gl.Material(OpenGL.GL_BACK, OpenGL.GL_DIFFUSE, solidInner);
			gl.Begin(OpenGL.GL_TRIANGLES);
			foreach (ETFace tface in tfaces) {
				// A slot value outside 1 to 4 changes no material, so the face keeps whatever
				// front color was set last.
				switch (solidColorsInx[tface.matid]) {
					case 1:
						if (tface.IsStripped()) {
							gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidStripped);
						} else if (tface.IsCut()) {
							gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidCut);
						} else {
							gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidFree);
						}
						break;
					case 2:
						gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidFixed);
						break;
					case 3:
						gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidContact);
						break;
					case 4:
						gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, solidExcluded);
						break;
				}
				// One flat face normal serves all three vertices; the averaged vertex normals are
				// not used here.
				gl.Normal(tface.nx, tface.ny, tface.nz);
				gl.Vertex(vtx[tface.i1].x, vtx[tface.i1].y, vtx[tface.i1].z);
				gl.Vertex(vtx[tface.i2].x, vtx[tface.i2].y, vtx[tface.i2].z);
				gl.Vertex(vtx[tface.i3].x, vtx[tface.i3].y, vtx[tface.i3].z);
			}
			gl.End();
		}


		/// <summary>
		/// Draws the field plot, setting each vertex's diffuse color from its level so colors vary
		/// within a triangle.
		/// </summary>
		internal void DrawSolidPart(OpenGL gl)
		{ // render using gl_triangles: needs 3 calls setstrcolors glvertices
			solidDrawSkipped = false;
			if (tfaces.Length == 0) return;
			if (!showSolid) return;

			// Without field values there are no levels to index, so the method records the skip
			// and returns; the wireframe pass then draws instead.
			if (fieldValues.Length == 0) {
				solidDrawSkipped = true;
				return;
			}

			int colfilter;

			gl.Begin(OpenGL.GL_TRIANGLES);
			foreach (ETFace tface in tfaces) {
				gl.Normal(tface.nx, tface.ny, tface.nz);
				colfilter = fieldColorLevels[tface.i1];
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, trenutneBarve[colfilter].rgb);
				gl.Vertex(vtx[tface.i1].x, vtx[tface.i1].y, vtx[tface.i1].z);
				colfilter = fieldColorLevels[tface.i2];
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, trenutneBarve[colfilter].rgb);
				gl.Vertex(vtx[tface.i2].x, vtx[tface.i2].y, vtx[tface.i2].z);
				colfilter = fieldColorLevels[tface.i3];
				gl.Material(OpenGL.GL_FRONT, OpenGL.GL_DIFFUSE, trenutneBarve[colfilter].rgb);
				gl.Vertex(vtx[tface.i3].x, vtx[tface.i3].y, vtx[tface.i3].z);
			}
			gl.End();
		}

		/// <summary>
		/// Draws each triangle edge as a line only when its start index is smaller than its end
		/// index. For face (3,7,5) only 3→7 is drawn; a neighbour running the other way round 7→5
		/// draws it as 5→7, so shared edges appear once.
		/// </summary>
		internal void DrawWirePart(OpenGL gl, float scaling)
		{ // render using gl_lines: needs 2 calls: setwirecolors and 6 glvertex
			if (tfaces.Length == 0) return;
			// Returns only if the wireframe is off and the solid was not skipped.
			if (!showWireframe & !solidDrawSkipped) return;

			float nudge = NudgeWireEps * scaling;
			
			// Alpha comes from opacityWireframe, not from the color's own alpha.
			float[] tmpcolors = ColorArray(colorWireframe, opacityWireframe);
			gl.LineWidth(1f);
			gl.Color(tmpcolors[0], tmpcolors[1], tmpcolors[2], tmpcolors[3]);

			gl.Begin(OpenGL.GL_LINES);
			foreach (ETFace tface in tfaces) {
				if (tface.i1 < tface.i2) {
					gl.Vertex(vtx[tface.i1].NudgeX(nudge), vtx[tface.i1].NudgeY(nudge), vtx[tface.i1].NudgeZ(nudge));
					gl.Vertex(vtx[tface.i2].NudgeX(nudge), vtx[tface.i2].NudgeY(nudge), vtx[tface.i2].NudgeZ(nudge));
				}
				if (tface.i2 < tface.i3) {
					gl.Vertex(vtx[tface.i2].NudgeX(nudge), vtx[tface.i2].NudgeY(nudge), vtx[tface.i2].NudgeZ(nudge));
					gl.Vertex(vtx[tface.i3].NudgeX(nudge), vtx[tface.i3].NudgeY(nudge), vtx[tface.i3].NudgeZ(nudge));
				}
				if (tface.i3 < tface.i1) {
					gl.Vertex(vtx[tface.i3].NudgeX(nudge), vtx[tface.i3].NudgeY(nudge), vtx[tface.i3].NudgeZ(nudge));
					gl.Vertex(vtx[tface.i1].NudgeX(nudge), vtx[tface.i1].NudgeY(nudge), vtx[tface.i1].NudgeZ(nudge));
				}
			}
			gl.End();
		}

		/// <summary>
		/// Quick edge view that thins large meshes: provideper = 1 + faces/500000, so 1,200,000
		/// faces give 3 and every third face is drawn, while under 500,000 every face is drawn.
		/// </summary>
		internal void DrawWireFast(OpenGL gl)
		{ // gl_lines, only compute average face color
			if (tfaces.Length == 0) return;
			// Returns only when both solid and wireframe are off.
			if (!showSolid & !showWireframe) return;

			bool showFEA = fieldValues.Length > 0;
			int colfilter;

			float[] tmpcolors = ColorArray(colorWireframe);
			int consumedcounter = 0;
			int provideper = 1 + tfaces.Length / 500000;

			gl.LineWidth(1f);
			gl.Color(tmpcolors);

			gl.Begin(OpenGL.GL_LINES);
			foreach (ETFace tface in tfaces) {
				consumedcounter++;
				if (consumedcounter >= provideper) {
					consumedcounter = 0;
					if (showFEA) {
						// Integer average of the three levels, e.g. levels 1, 2 and 4 give 7/3 =
						// 2.
						colfilter = (fieldColorLevels[tface.i1] + fieldColorLevels[tface.i2] + fieldColorLevels[tface.i3]) / 3;
						gl.Color(trenutneBarve[colfilter].rgb);
					}
					if (tface.i1 < tface.i2) {
						gl.Vertex(vtx[tface.i1].x, vtx[tface.i1].y, vtx[tface.i1].z);
						gl.Vertex(vtx[tface.i2].x, vtx[tface.i2].y, vtx[tface.i2].z);
					}
					if (tface.i2 < tface.i3) {
						gl.Vertex(vtx[tface.i2].x, vtx[tface.i2].y, vtx[tface.i2].z);
						gl.Vertex(vtx[tface.i3].x, vtx[tface.i3].y, vtx[tface.i3].z);
					}
					if (tface.i3 < tface.i1) {
						gl.Vertex(vtx[tface.i3].x, vtx[tface.i3].y, vtx[tface.i3].z);
						gl.Vertex(vtx[tface.i1].x, vtx[tface.i1].y, vtx[tface.i1].z);
					}
				}
			}
			gl.End();
		}

		#endregion

		#region Data Reading and Processing

		// ... adopted for Myopt-like optimopt_shell.shell binary input files
		// shortend version compared to Myopt: JACOBI and 2D groups not supported
		// mufield_errors and generic groups are not read - up to now not needed
		private void LoadOptShell(string filename)
		{ // read element data from myopt .shell file
			// Layout: an int32 triangle count, then per triangle int16 type, int16 material and
			// three int32 1-based node numbers, then an int32 node count and per node an int32 map
			// entry and three float32 coordinates. A short file throws after tfaces has already
			// been replaced.
			using (var ms = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				using (var reader = new BinaryReader(ms)) {
					int numtri = reader.ReadInt32();
					tfaces = new ETFace[numtri];
					short etypeid, mtype;
					int i1, i2, i3, i;
					for (i = 0; i < numtri; i++) {
						// Type and node numbers are shifted to 0-based; the material value is kept
						// as read.
						etypeid = Convert.ToInt16(reader.ReadInt16() - 1);
						mtype = reader.ReadInt16();
						i1 = reader.ReadInt32() - 1;
						i2 = reader.ReadInt32() - 1;
						i3 = reader.ReadInt32() - 1;
						tfaces[i] = new ETFace(etypeid, mtype, i1, i2, i3);
					}
					int numnodes;
					numnodes = reader.ReadInt32();
					nodemap = new int[numnodes];
					vtx = new Vertex[numnodes];
					{
						float x, y, z;
						for (i = 0; i < numnodes; i++) {
							nodemap[i] = reader.ReadInt32();
							x = reader.ReadSingle();
							y = reader.ReadSingle();
							z = reader.ReadSingle();
							vtx[i] = new Vertex(x, y, z);
						}
					}
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Computes each face normal, adds it to its three vertices, then normalizes every vertex
		/// so each holds the direction of the sum of its faces' normals.
		/// </summary>
		private void ProcessPrimitives()
		{
			var d = new Normal();
			foreach (ETFace tface in tfaces) {
				d.Compute(vtx[tface.i1], vtx[tface.i2], vtx[tface.i3]);
				tface.SetNormal(d);
			}
			foreach (ETFace tface in tfaces) {
				vtx[tface.i1].AddNormal(tface.nx, tface.ny, tface.nz);
				vtx[tface.i2].AddNormal(tface.nx, tface.ny, tface.nz);
				vtx[tface.i3].AddNormal(tface.nx, tface.ny, tface.nz);
			}
			foreach (Vertex vert in vtx) {
				vert.Normalize();
			}
		}

		/// <summary>
		/// The result file is an int32 count followed by float32 values. A count of zero clears the
		/// field; otherwise each node takes the value at Math.Abs(nodemap[i]) - 1, e.g. entry -4
		/// reads values[3].
		/// </summary>
		private void LoadFeaRes(string filename, bool symmetric, bool normalize)
		{
			int numvals;
			float[] values;
			using (var ms = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				using (var reader = new BinaryReader(ms)) {
					numvals = reader.ReadInt32();
					values = new float[numvals];
					for (int i = 0; i < numvals; i++) {
						values[i] = reader.ReadSingle();
					}
					reader.Close();
				}
			}
			if (numvals == 0) {
				EmptyField();
				return;
			}
			fieldValues = new float[nodemap.Length];
			fieldColorLevels = new byte[nodemap.Length];
			if (symmetric) {
				for (int i = 0; i < nodemap.Length; i++) {
					fieldValues[i] = values[Math.Abs(nodemap[i]) - 1];
				}
			} else {
				// Non-symmetric modes store magnitudes, so the minimum found below is never
				// negative.
				for (int i = 0; i < nodemap.Length; i++) {
					fieldValues[i] = Math.Abs(values[Math.Abs(nodemap[i]) - 1]);
				}
			}

			// Reached only with a nonzero count but no nodes loaded; min and max are then 0.
			if (fieldValues.Length == 0) {
				fieldValueMin = 0;
				fieldValueMax = 0;
			} else {
				fieldValueMin = fieldValues[0];
				fieldValueMax = fieldValueMin;
			}
			for (int i = 0; i < fieldValues.Length; i++) {
				fieldValueMin = Math.Min(fieldValueMin, fieldValues[i]);
				fieldValueMax = Math.Max(fieldValueMax, fieldValues[i]);
			}

			// With max 2.5, a value of 1.0 becomes 0.4 and the max becomes 1; a max of 0 or less
			// leaves values untouched.
			if (normalize & fieldValueMax > 0) { // modes normalizacija zato, da je max vednost 1
				for (int i = 0; i < nodemap.Length; i++) {
					fieldValues[i] = fieldValues[i] / fieldValueMax;
				}
				fieldValueMin = fieldValueMin / fieldValueMax;
				fieldValueMax = 1.0f;
			}

			// Automatic scale: symmetric uses ±the larger magnitude, e.g. min -3 and max 2 give
			// -3..3; otherwise it runs from 0 to the max.
			if (!customScaleFlag) {
				if (symmetric) {
					scaleValueMax = Math.Max(Math.Abs(fieldValueMin), Math.Abs(fieldValueMax));
					scaleValueMin = -scaleValueMax;
				} else {
					scaleValueMax = fieldValueMax;
					scaleValueMin = 0;
				}
			}

			ComputeColorLevels();
		}


		/// <summary>
		/// Splits the scale into ten intervals and rounds each value to a level, clamped to 1..10,
		/// with 0 below and 11 above the range. With scale 0..10, 3.2 gives 3.7 and level 4; 0
		/// gives 0.5, which Convert.ToInt32 rounds half to even to 0, raised to 1. A zero range
		/// uses an interval of 1.
		/// </summary>
		private void ComputeColorLevels()
		{ // fill color indexes with initial color
			float interval = (scaleValueMax - scaleValueMin) / 10.0f;
			if (interval == 0)
				interval = 1.0f;

			for (int i = 0; i < fieldValues.Length; i++) {
				if (fieldValues[i] < scaleValueMin) {
					fieldColorLevels[i] = 0;
				} else if (fieldValues[i] > scaleValueMax) {
					fieldColorLevels[i] = (byte)(barveAsymmetric.Length - 1);
				} else {
					fieldColorLevels[i] = (byte)Math.Max(1, Math.Min(barveAsymmetric.Length - 2, Convert.ToInt32((fieldValues[i] - scaleValueMin) / interval + 0.5f)));
				}
			}
		}


		#endregion

		#region Utilities
		private const int NumberOfColors = 12;
		/// <summary>
		/// Applied by every Barva when converting to floats.
		/// </summary>
		private const float FieldsDarkenFactor = 0.7f;

		/// <summary>
		/// Tests bit ibit of a 64-bit value, e.g. flags 5 with bit 2 gives true.
		/// </summary>
		private static bool IsBitSet(long flags, int ibit)
		{ // check the status of bit n in 8-byte value
			return ((flags & (1L << ibit)) != 0);
		}

		/// <summary>
		/// Works in int and casts back, so position 15 yields a negative short; SetBit(1, 3)
		/// returns 9.
		/// </summary>
		private static short SetBit(short operand, int position)
		{ // set bit from a short value.
			int operand1 = operand;
			return (short)(operand1 | (1 << position));
		}

		/// <summary>
		/// Masks out one bit, e.g. ClearBit(7, 1) returns 5.
		/// </summary>
		private static short ClearBit(short operand, int position)
		{ // clear bit from a 16bit short value.
			int operand1 = operand;
			int filter = ~(1 << position);  //to obtain 11111011 first we obtain 100 << 00000001
			//and then we NOT all the bits.
			return (short)(operand1 & filter);

		}
		#endregion
	}







}
