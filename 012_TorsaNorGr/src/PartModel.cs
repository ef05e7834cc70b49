/*
 * Loads a triangle shell and its node coordinates from binary files in a model directory, keeps
 * only the nodes that the triangles use, and draws the result with SharpGL as solid, wireframe and
 * highlight passes. LoadGeo must run first, because it fills tfaces, vtx and nodemap, and every
 * flagging, picking and drawing method reads them. IndexMaterials gives each material row a colour
 * class in solidColorsInx, which the draw methods look up by each face's matid. FlagLCases,
 * FlagVReg and FlagPatches rewrite the bits above the low byte of each face's flags from
 * load-case, material and patch data, and the Draw methods choose faces by those bits.
 */
using Ds = TorsaNor.Ds;
using SharpGL;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TorsaNor.Gr
{
	public class PartModel
	{
		/// <summary>
		/// Part extents, copied from BodyMetrics by ApplyMetrics rather than computed from the
		/// loaded vertices.
		/// </summary>
		private float lengthX;
		private float lengthY;
		private float lengthZ;

		/// <summary>
		/// Set by LoadGeo after a successful load and zeroed by Empty.
		/// </summary>
		private int numTriangles;
		private int numVertices;

		/// <summary>
		/// Indexed by the 0-based node number of mx.nodes; after LoadMxNodes it holds 0 for a node
		/// no triangle uses, otherwise that node's 1-based index into vtx. With nodes 0, 1 and 4
		/// used out of 5, it is {1, 2, 0, 0, 3}.
		/// </summary>
		private int[] nodemap;
		/// <summary>
		/// After LoadMxNodes the corner indices i1..i3 of each face point into vtx, not into the
		/// file's node numbering.
		/// </summary>
		private ETFace[] tfaces;
		private Vertex[] vtx;

		/// <summary>
		/// Names inside the model directory; MxLCaseFileName is a prefix that FlagLCases completes
		/// with a four-digit case index.
		/// </summary>
		private const string MxmShellFileName = "mxm.mshell";
		private const string MxmPatchFileName = "mxm.mpatch";
		private const string MxNodesFileName = "mx.nodes";
		private const string MxLCaseFileName = "mx.lcase.";

		/// <summary>
		/// The Category attributes below repeat these texts as literals, so changing a constant
		/// does not change the grid categories.
		/// </summary>
		private const string catGeometry = "A  Geometry";
		private const string catDisplay = "B  Display";
		private const string catMaterials = "C  Materials";
		private const string catLoadSupp = "D  Loads and supports";
		private const string catWireframe = "E  Wireframe";

		// face feature flags
		private const short F_BCSupp = 256;
		/// <summary>
		/// These bits lie above the low byte, so masking flags with 0xFF removes every one of them
		/// while keeping the low byte.
		/// </summary>
		private const short F_BCLoad = 512;
		private const short F_InVolRegion = 1024;
		private const short F_VSPatch = 2048;

		private bool showSolid = true;
		private bool showWireframe = true;

		private Color colorBCSupp = Color.FromArgb(70, 90, 220);
		private Color colorBCLoad = Color.FromArgb(180, 60, 100);
		private Color colorSolidFree = Color.FromArgb(70, 110, 180);
		private Color colorSolidFixed = Color.FromArgb(110, 120, 140);
		private Color colorSolidExcluded = Color.FromArgb(90, 80, 70);
		private Color colorSolidContact = Color.FromArgb(50, 50, 80);
		private Color colorSolidInner = Color.FromArgb(70, 60, 70);
		private Color colorSolidHighlight = Color.FromArgb(20, 180, 100);
		private Color colorReferenceNode = Color.FromArgb(20, 180, 100);

		private Color colorWireframe = Color.FromArgb(0, 0, 0);
		private float opacityWireframe = 0.15f;

		/// <summary>
		/// Indexed by face matid: 1 free, 2 fixed, 3 contact, 4 excluded, as set by IndexMaterials;
		/// 0 matches no draw case, so such a face keeps whatever colour the previous face set. Its
		/// length also bounds the material ids LoadMxmShell accepts.
		/// </summary>
		private int[] solidColorsInx;

		/// <summary>
		/// Empty arrays let HasData, IsEmpty and the draw methods run before any model is loaded.
		/// </summary>
		public PartModel()
		{
			nodemap = new int[0];
			tfaces = new ETFace[0];
			vtx = new Vertex[0];
			solidColorsInx = new int[64];
		}

		// print section - output
		[DisplayName("Dimension X"), Category("A  Geometry")]
		[Description("Dimension X of the part.")]
		public float LengthX
		{
			get { return lengthX; }
		}

		[DisplayName("Dimension Y"), Category("A  Geometry")]
		[Description("Dimension Y of the part.")]
		public float LengthY
		{
			get { return lengthY; }
		}

		[DisplayName("Dimension Z"), Category("A  Geometry")]
		[Description("Dimension Z of the part.")]
		public float LengthZ
		{
			get { return lengthZ; }
		}

		[DisplayName("Triangles"), Category("A  Geometry")]
		[Description("Total number of triangles.")]
		public float NumTriangles
		{
			get { return numTriangles; }
		}

		[DisplayName("Vertices"), Category("A  Geometry")]
		[Description("Total number of vertices.")]
		public float NumVertices
		{
			get { return numVertices; }
		}

		// print section -----------------------

		// print section - display
		[DisplayName("Solid"), Category("B  Display")]
		[Description("Indicates whether to render the part as a solid.")]
		public bool ShowSolid
		{
			get { return showSolid; }
			set { showSolid = value; }
		}

		[DisplayName("Wireframe"), Category("B  Display")]
		[Description("Indicates whether to render the part as a wireframe.")]
		public bool ShowWireframe
		{
			get { return showWireframe; }
			set { showWireframe = value; }
		}

		// print section - matgroup
		[DisplayName("Supports"), Category("D  Loads and supports")]
		[Description("Color of supported surfaces.")]
		public Color ColorSupports
		{
			get { return colorBCSupp; }
			set { colorBCSupp = value; }
		}

		[DisplayName("Loads"), Category("D  Loads and supports")]
		[Description("Color of loaded surfaces.")]
		public Color ColorLoads
		{
			get { return colorBCLoad; }
			set { colorBCLoad = value; }
		}

		[DisplayName("Free"), Category("C  Materials")]
		[Description("Color of material regions free for optimization.")]
		public Color ColorFree
		{
			get { return colorSolidFree; }
			set { colorSolidFree = value; }
		}

		[DisplayName("Fixed"), Category("C  Materials")]
		[Description("Color of fixed material regions excluded from optimization.")]
		public Color ColorFixed
		{
			get { return colorSolidFixed; }
			set { colorSolidFixed = value; }
		}

		[DisplayName("Excluded"), Category("C  Materials")]
		[Description("Color of fixed material regions excluded from optimization anf FEA.")]
		public Color ColorExcluded
		{
			get { return colorSolidExcluded; }
			set { colorSolidExcluded = value; }
		}

		[DisplayName("Contact"), Category("C  Materials")]
		[Description("Color of fixed material regions with semicontact elements.")]
		public Color ColorContact
		{
			get { return colorSolidContact; }
			set { colorSolidContact = value; }
		}

		[DisplayName("Inner"), Category("C  Materials")]
		[Description("Color of inner faces in cross-section view.")]
		public Color ColorInner
		{
			get { return colorSolidInner; }
			set { colorSolidInner = value; }
		}

		[DisplayName("Highlighted"), Category("C  Materials")]
		[Description("Color of highlighted volume and surface regions.")]
		public Color ColorHighlight
		{
			get { return colorSolidHighlight; }
			set { colorSolidHighlight = value; }
		}

		[DisplayName("Reference nodes"), Category("D  Loads and supports")]
		[Description("Color of reference nodes.")]
		public Color ColorReferenceNode
		{
			get { return colorReferenceNode; }
			set { colorReferenceNode = value; }
		}

		// print section - wireframe
		[DisplayName("Color"), Category("E  Wireframe")]
		[Description("Wireframe color with variable opacity.")]
		public Color ColorWire
		{
			get { return colorWireframe; }
			set { colorWireframe = value; }
		}

		[DisplayName("Opacity"), Category("E  Wireframe")]
		[Description("Wireframe color opacity.")]
		public float OpacityWire
		{
			get { return opacityWireframe; }
			// Clamped to [0, 1]: 1.4 becomes 1.0 and -0.2 becomes 0.0.
			set { opacityWireframe = Math.Max(0.0f, Math.Min(1.0f, value)); }
		}

		// print section -----------------------



		// utility
		public bool HasData()
		{
			return vtx.Length > 0;
		}

		public bool IsEmpty()
		{
			return vtx.Length == 0;
		}

		// internal
		internal void Empty()
		{
			// Part lengths and material colour classes are kept.
			nodemap = new int[0];
			tfaces = new ETFace[0];
			vtx = new Vertex[0];
			numTriangles = 0;
			numVertices = 0;
		}

		/// <summary>
		/// Hands each vertex to ToNormalized with the same metrics, so it acts only on the vertices
		/// loaded at that time and belongs after LoadGeo.
		/// </summary>
		internal void ApplyMetrics(BodyMetrics m)
		{
			lengthX = m.LenX;
			lengthY = m.LenY;
			lengthZ = m.LenZ;

			foreach (Vertex v in vtx)
				v.ToNormalized(m);
		}

		/// <summary>
		/// Both files must exist, otherwise the model is emptied. The order is needed: LoadMxmShell
		/// reads faces with file node numbers, LoadMxNodes checks and renumbers them and builds
		/// vtx, and ProcessPrimitives needs both to compute normals. InvalidDataException from the
		/// readers is not caught here.
		/// </summary>
		internal void LoadGeo(string modeldirectory)
		{
			string filepath1 = Path.Combine(modeldirectory, MxmShellFileName);
			string filepath2 = Path.Combine(modeldirectory, MxNodesFileName);

			if (File.Exists(filepath1) & File.Exists(filepath2))
			{
				LoadMxmShell(filepath1);
				LoadMxNodes(filepath2);
				ProcessPrimitives();

				// set general accessibility properties
				numTriangles = tfaces.Length;
				numVertices = vtx.Length;
			}
			else
			{
				Empty();
			}
		}

		/// <summary>
		/// The row position gives the material id. When a row matches several tests, the later test
		/// wins, so excluded overrides contact, contact overrides fixed, and fixed overrides free.
		/// More than 64 rows grow solidColorsInx, as in PartConfig.
		/// </summary>
		internal void IndexMaterials()
		{
			var dataset = Ds.Session.DsMain;
			// Starts at -1 so the first pre-increment gives row 0. Entries are never reset, so a
			// row that matches no test keeps its value from an earlier call, or 0.
			int id = -1;
			if (dataset.Materials.Rows.Count > solidColorsInx.Length)
				Array.Resize(ref solidColorsInx, dataset.Materials.Rows.Count);

			foreach (var row in dataset.Materials)
			{
				++id;

				if (dataset.IsFreeMaterial(row))
					solidColorsInx[id] = 1;
				if (dataset.IsFixedMaterial(row))
					solidColorsInx[id] = 2;
				if (dataset.IsContactMaterial(row))
					solidColorsInx[id] = 3;
				if (dataset.IsExcludedMaterial(row))
					solidColorsInx[id] = 4;
			}
		}

		/// <summary>
		/// A reference node stays valid while vertex vtxInx is still node nodeId (1-based, as in
		/// mx.nodes) of the loaded model.
		/// </summary>
		public bool IsRNodeDataInvalid(int vtxInx, int nodeId)
		{
			if (vtxInx < 0 || vtxInx >= vtx.Length) return true;
			if (nodeId < 1 || nodeId > nodemap.Length) return true;
			// nodemap stores the vertex index plus one, hence vtxInx + 1. If node 5 maps to vertex
			// 1, nodemap[4] is 2 and IsRNodeDataInvalid(1, 5) is false; an unused node stores 0
			// and always reads as invalid.
			return nodemap[nodeId - 1] != vtxInx + 1;
		}

		// picking: every used node with its vertex index and 1-based node number
		internal void TraceVertices()
		{
			for (int i = 0; i < nodemap.Length; ++i)
			{
				if (nodemap[i] > 0)
				{
					// The stored value is 1-based, so one is subtracted to index vtx.
					var v = vtx[nodemap[i] - 1];
					Tracer.TestObject(nodemap[i] - 1, i + 1, v.x, v.y, v.z);
				}
			}
		}

		internal Vertex GetVertex(int inx)
		{
			// An index outside vtx throws IndexOutOfRangeException.
			return vtx[inx];
		}

		internal bool ExportToXobj(string filename, BodyMetrics metrics, string projname)
		{
			return ExporterXOBJ.Write(filename, projname, metrics, vtx, tfaces, solidColorsInx, null, string.Empty);
		}

		// feature flag masking
		private void ClearFeatureFlags()
		{
			// Used when the requested load-case file is missing, so no load or support colours
			// remain.
			foreach (var f in tfaces)
				f.flags &= 0xFF;
		}

		// load cases
		internal void FlagLCases(string modeldirectory, int lcinx, int expcode)
		{
			// Any positive expcode selects expanded marking; lcinx 7 opens "mx.lcase.0007".
			bool expanded = expcode > 0;
			string filepath = Path.Combine(modeldirectory, MxLCaseFileName + lcinx.ToString("0000"));

			if (File.Exists(filepath))
				FlagMxLCase(filepath, expanded);
			else ClearFeatureFlags();
		}

		/// <summary>
		/// Bit n of mflags selects material id n; mflags 0b101 flags faces with matid 0 or 2 as in
		/// the region. All other high flags are dropped first.
		/// </summary>
		internal void FlagVReg(long mflags)
		{
			foreach (var f in tfaces)
			{
				f.flags &= 0xFF; // clear all flags
				if (IsBitSet(mflags, f.matid)) f.flags |= F_InVolRegion;
			}

			// remove
			for (int i = 0; i < tfaces.Length - 1; ++i)
			{
				// When a region face that IsFirstInterface is directly followed by another region
				// face, both lose all high flags. Only the next element of tfaces is checked, so
				// this acts only where such faces are stored next to each other.
				if (tfaces[i].IsRegion() & tfaces[i].IsFirstInterface() && tfaces[i + 1].IsRegion())
				{
					tfaces[i].flags &= 0xFF;
					tfaces[i + 1].flags &= 0xFF;
				}

			}
		}

		// partitioning patches
		internal void FlagPatches(string modeldirectory, long sflags, bool invert)
		{
			// A missing patch file leaves the flags unchanged, unlike FlagLCases, which clears
			// them.
			string filepath = Path.Combine(modeldirectory, MxmPatchFileName);

			if (File.Exists(filepath))
				FlagMxPatches(filepath, sflags, invert);
		}

		private float[] ColorArray(Color c)
		{
			// Scales each 0–255 channel to 0–1 in RGBA order: (70, 110, 180, 255) gives about
			// {0.275, 0.431, 0.706, 1.0}.
			return new float[] { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, c.A / 255.0f }; ;
		}

		private float[] ColorArray(Color c, float opacity)
		{
			// Same as above, but alpha is the given opacity.
			return new float[] { c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, opacity }; ;
		}

		// triagles, lines and points OpenGL rendering method


		internal void DrawSolidPart(OpenGL gl)
		{
			// Draws every face not flagged as interface in one GL_TRIANGLES batch, switching the
			// front diffuse material per face by colour class.
			if (!showSolid) return;
			if (tfaces.Length == 0) return;

			Normal nrm = new Normal();

			float[] ColorFree = ColorArray(colorSolidFree);
			float[] ColorFixed = ColorArray(colorSolidFixed);
			float[] ColorContact = ColorArray(colorSolidContact);
			float[] ColorExcluded = ColorArray(colorSolidExcluded);
			float[] ColorYInner = ColorArray(colorSolidInner);

			// OpenGl constants
			const uint FRONT = 1028;
			const uint BACK = 1029;
			const uint DIFFUSE = 5634;
			const uint LINES = 1;
			const uint TRIANGLES = 4;

			// Back faces get the inner colour once, before the batch, so any back side seen shows
			// that colour.
			gl.Material(BACK, DIFFUSE, ColorYInner);
			gl.Begin(TRIANGLES);

			foreach (var f in tfaces)
			{
				if (!f.IsInterface())
				{
					// Class 0 matches no case, so the face keeps the front material set for the
					// previous face.
					switch (solidColorsInx[f.matid])
					{
						case 1:
							gl.Material(FRONT, DIFFUSE, ColorFree);
							break;
						case 2:
							gl.Material(FRONT, DIFFUSE, ColorFixed);
							break;
						case 3:
							gl.Material(FRONT, DIFFUSE, ColorContact);
							break;
						case 4:
							gl.Material(FRONT, DIFFUSE, ColorExcluded);
							break;
					}

					{
						// The face normal is used rather than the vertex normals from
						// ProcessPrimitives, so each triangle is shaded flat.
						gl.Normal(f.nx, f.ny, f.nz);

						gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
						gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
						gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
					}
				}
			}

			gl.End();
		}




		/// <summary>
		/// Same pass as DrawSolidPart, but only for faces where IsRegion holds and IsRegionSkip
		/// does not, in material colours.
		/// </summary>
		internal void DrawMRegion(OpenGL gl)
		{
			if (!showSolid) return;
			if (tfaces.Length == 0) return;

			Normal nrm = new Normal();

			float[] ColorFree = ColorArray(colorSolidFree);
			float[] ColorFixed = ColorArray(colorSolidFixed);
			float[] ColorContact = ColorArray(colorSolidContact);
			float[] ColorExcluded = ColorArray(colorSolidExcluded);
			float[] ColorYInner = ColorArray(colorSolidInner);

			// OpenGl constants
			const uint FRONT = 1028;
			const uint BACK = 1029;
			const uint DIFFUSE = 5634;
			const uint LINES = 1;
			const uint TRIANGLES = 4;

			gl.Material(BACK, DIFFUSE, ColorYInner);
			gl.Begin(TRIANGLES);

			foreach (var f in tfaces)
			{
				if (f.IsRegion() && !f.IsRegionSkip())
				{
					switch (solidColorsInx[f.matid])
					{
						case 1:
							gl.Material(FRONT, DIFFUSE, ColorFree);
							break;
						case 2:
							gl.Material(FRONT, DIFFUSE, ColorFixed);
							break;
						case 3:
							gl.Material(FRONT, DIFFUSE, ColorContact);
							break;
						case 4:
							gl.Material(FRONT, DIFFUSE, ColorExcluded);
							break;
					}

					{
						gl.Normal(f.nx, f.ny, f.nz);

						gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
						gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
						gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
					}
				}
			}

			gl.End();
		}




		/// <summary>
		/// Ignores showSolid and draws only non-interface faces carrying a support or load bit set
		/// by FlagLCases.
		/// </summary>
		internal void DrawSolidLCases(OpenGL gl)
		{
			if (tfaces.Length == 0) return;

			Normal nrm = new Normal();

			float[] ColorLoad = ColorArray(colorBCLoad);
			float[] ColorSupp = ColorArray(colorBCSupp);
			float[] ColorYInner = ColorArray(colorSolidInner);

			// OpenGl constants
			const uint FRONT = 1028;
			const uint BACK = 1029;
			const uint DIFFUSE = 5634;
			const uint LINES = 1;
			const uint TRIANGLES = 4;

			gl.Material(BACK, DIFFUSE, ColorYInner);
			gl.Begin(TRIANGLES);

			foreach (var f in tfaces)
			{
				if (!f.IsInterface())
				{
					// Support is tested first, so a face with both bits shows the support colour.
					if (f.IsBCSupp())
					{
						gl.Material(FRONT, DIFFUSE, ColorSupp);
					}
					else if (f.IsBCLoad())
					{
						gl.Material(FRONT, DIFFUSE, ColorLoad);
					}
					else
					{
						continue; // skip this face
					}

					gl.Normal(f.nx, f.ny, f.nz);

					gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
					gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
					gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
				}
			}

			gl.End();
		}

		/// <summary>
		/// One highlight front colour is set before the batch; faces are chosen as in DrawMRegion.
		/// </summary>
		internal void DrawVSRegionHigh(OpenGL gl)
		{

			if (tfaces.Length == 0) return;

			Normal nrm = new Normal();

			float[] ColorHigh = ColorArray(colorSolidHighlight);
			float[] ColorYInner = ColorArray(colorSolidInner);

			// OpenGl constants
			const uint FRONT = 1028;
			const uint BACK = 1029;
			const uint DIFFUSE = 5634;
			const uint LINES = 1;
			const uint TRIANGLES = 4;

			gl.Material(FRONT, DIFFUSE, ColorHigh);
			gl.Material(BACK, DIFFUSE, ColorYInner);
			gl.Begin(TRIANGLES);

			foreach (var f in tfaces)
			{
				if (f.IsRegion() && !f.IsRegionSkip())
				{
					gl.Normal(f.nx, f.ny, f.nz);

					gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
					gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
					gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
				}
			}

			gl.End();
		}

		internal void DrawWirePart(OpenGL gl, float scaling)
		{
			if (!showWireframe) return;
			if (tfaces.Length == 0) return;

			// The offset grows with scaling: 0.002 × 10 gives 0.02, passed to the vertex Nudge
			// methods.
			float nudge = NudgeEps * scaling;
			float[] ColorLines = ColorArray(colorWireframe, opacityWireframe);
			float[] ColorBCSup = ColorArray(colorBCSupp);
			float[] ColorBCLoa = ColorArray(colorBCLoad);

			// OpenGl constants
			const uint FRONT = 1028;
			const uint DIFFUSE = 5634;
			const uint LINES = 1;
			const uint TRIANGLES = 4;

			gl.LineWidth(1.0f);
			// Lines use glColor rather than a material; alpha comes from OpacityWire.
			gl.Color(ColorLines[0], ColorLines[1], ColorLines[2], ColorLines[3]);
			gl.Begin(LINES);

			foreach (var f in tfaces)
			{
				if (!f.IsInterface())
				{
					// An edge is emitted only where its first index is smaller, so an edge shared
					// by two faces of opposite winding is drawn once. For face (3, 7, 5) only 3–7
					// passes; 7–5 and 5–3 are left to the neighbouring faces.
					if (f.i1 < f.i2)
					{
						gl.Vertex(vtx[f.i1].NudgeX(nudge), vtx[f.i1].NudgeY(nudge), vtx[f.i1].NudgeZ(nudge));
						gl.Vertex(vtx[f.i2].NudgeX(nudge), vtx[f.i2].NudgeY(nudge), vtx[f.i2].NudgeZ(nudge));
					}
					if (f.i2 < f.i3)
					{
						gl.Vertex(vtx[f.i2].NudgeX(nudge), vtx[f.i2].NudgeY(nudge), vtx[f.i2].NudgeZ(nudge));
						gl.Vertex(vtx[f.i3].NudgeX(nudge), vtx[f.i3].NudgeY(nudge), vtx[f.i3].NudgeZ(nudge));
					}
					if (f.i3 < f.i1)
					{
						gl.Vertex(vtx[f.i3].NudgeX(nudge), vtx[f.i3].NudgeY(nudge), vtx[f.i3].NudgeZ(nudge));
						gl.Vertex(vtx[f.i1].NudgeX(nudge), vtx[f.i1].NudgeY(nudge), vtx[f.i1].NudgeZ(nudge));
					}
				}
			}

			gl.End();
		}

		internal void DrawWireFast(OpenGL gl)
		{
			if (tfaces.Length == 0) return;

			// speedup for large mesh
			int skipoddlines = 0;
			// One face in skiplimit is drawn: 1,200,000 faces give 1 + 2 = 3, so every third face;
			// under 500,000 faces every face. This pass ignores showWireframe and the interface
			// test.
			int skiplimit = 1 + tfaces.Length / 500000;

			float[] ColorFree = ColorArray(colorSolidFree);
			float[] ColorFixed = ColorArray(colorSolidFixed);
			float[] ColorContact = ColorArray(colorSolidContact);
			float[] ColorExcluded = ColorArray(colorSolidExcluded);

			// OpenGl constants
			const uint LINES = 1;


			// simple wireframe
			gl.LineWidth(1.0f);
			gl.Begin(LINES);


			foreach (var f in tfaces)
			{

				if (++skipoddlines >= skiplimit)
				{
					skipoddlines = 0;

					// As in the solid passes, class 0 keeps the previous colour.
					switch (solidColorsInx[f.matid])
					{
						case 1:
							gl.Color(ColorFree);
							break;
						case 2:
							gl.Color(ColorFixed);
							break;
						case 3:
							gl.Color(ColorContact);
							break;
						case 4:
							gl.Color(ColorExcluded);
							break;
					}

					if (f.i1 < f.i2)
					{
						gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
						gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
					}
					if (f.i2 < f.i3)
					{
						gl.Vertex(vtx[f.i2].x, vtx[f.i2].y, vtx[f.i2].z);
						gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
					}
					if (f.i3 < f.i1)
					{
						gl.Vertex(vtx[f.i3].x, vtx[f.i3].y, vtx[f.i3].z);
						gl.Vertex(vtx[f.i1].x, vtx[f.i1].y, vtx[f.i1].z);
					}
				}
			}

			gl.End();
		}


		// private data handling methods
		private static float NudgeEps = 0.002f;

		// private file reader methods
		private void LoadMxmShell(string filename)
		{
			// Layout: int32 count, then 16 bytes per triangle: int16 material (1-based), int16
			// flags and three int32 node numbers (1-based). Node indices are only shifted here;
			// LoadMxNodes checks them.
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader br = new BinaryReader(fs))
			{
				// shell triangle count - int
				var nt = br.ReadInt32();
				// Rejects a count larger than the remaining bytes can hold before allocating; 160
				// bytes after the count allow at most 10 triangles.
				if (nt < 0 || nt > (fs.Length - fs.Position) / 16)
					throw new InvalidDataException("Invalid triangle count in " + filename + ".");

				// prepare primitives
				tfaces = new ETFace[nt];

				short matid, flags; // type follows
				int i1, i2, i3;

				// read number of elems
				for (int i = 0; i < nt; ++i)
				{
					// read triplets                    
					matid = Convert.ToInt16(br.ReadInt16() - 1);
					flags = br.ReadInt16();
					i1 = br.ReadInt32() - 1;
					i2 = br.ReadInt32() - 1;
					i3 = br.ReadInt32() - 1;
					// After the shift the id must index solidColorsInx, so with 64 entries the
					// file values 1..64 are accepted.
					if (matid < 0 || matid >= solidColorsInx.Length)
						throw new InvalidDataException("Invalid material index in " + filename + ".");

					// save triplets
					tfaces[i] = new ETFace(matid, flags, i1, i2, i3);
				}
				br.Close();
			}
		}
		/// <summary>
		/// Layout: int32 version (ignored), int32 node count, then three floats (12 bytes) per
		/// node. Used nodes get 1-based numbers in file order, face indices are rewritten to those
		/// numbers minus one, and only used coordinates are kept. With nn 5 and face (0, 1, 4),
		/// nodemap becomes {1, 2, 0, 0, 3} and the face becomes (0, 1, 2).
		/// </summary>
		private void LoadMxNodes(string filename)
		{
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader br = new BinaryReader(fs))
			{
				// int - version (ignore)
				br.ReadInt32();

				// number of nodes
				int nn = br.ReadInt32();
				if (nn < 0 || nn > (fs.Length - fs.Position) / 12)
					throw new InvalidDataException("Invalid node count in " + filename + ".");

				foreach (var f in tfaces)
				{
					// Every face is checked before nodemap is replaced, so a bad index throws
					// InvalidDataException and leaves nodemap as it was.
					if (f.i1 < 0 || f.i1 >= nn || f.i2 < 0 || f.i2 >= nn || f.i3 < 0 || f.i3 >= nn)
						throw new InvalidDataException("Triangle references a node missing from " + filename + ".");
				}

				nodemap = new int[nn];

				// prepare primitives
				foreach (var f in tfaces)
				{
					nodemap[f.i1] = 1;
					nodemap[f.i2] = 1;
					nodemap[f.i3] = 1;
				}

				// Turns the 1 markers into running 1-based numbers; unused nodes stay 0.
				int inm = 0;
				for (int i = 0; i < nn; ++i)
				{
					if (nodemap[i] > 0)
					{
						++inm;
						nodemap[i] = inm;
					}
				}

				// renumber nodes
				foreach (var f in tfaces)
				{
					f.i1 = nodemap[f.i1] - 1;
					f.i2 = nodemap[f.i2] - 1;
					f.i3 = nodemap[f.i3] - 1;
				}

				int numnodes = inm;
				vtx = new Vertex[numnodes];

				// read nodal coordinates
				inm = 0;
				for (int i = 0; i < nn; ++i)
				{
					if (nodemap[i] > 0)
					{
						float x = br.ReadSingle();
						float y = br.ReadSingle();
						float z = br.ReadSingle();
						vtx[inm] = new Vertex(x, y, z);
						++inm;
					}
					else
					{
						// Skips the 12 bytes of an unused node so the following reads stay
						// aligned.
						br.ReadBytes(12);
					}
				}

				br.Close();
			}
		}

		/// <summary>
		/// All face normals are set before any is added to vertices; each vertex then receives,
		/// through AddNormal, the normal of every face that uses it, and Normalize is called on
		/// each vertex.
		/// </summary>
		private void ProcessPrimitives()
		{
			// calculate normals at vertex
			var nrm = new Normal();
			foreach (var f in tfaces)
			{
				nrm.Compute(vtx[f.i1], vtx[f.i2], vtx[f.i3]);
				f.SetNormal(nrm);
			}

			foreach (var f in tfaces)
			{
				vtx[f.i1].AddNormal(f.nx, f.ny, f.nz);
				vtx[f.i2].AddNormal(f.nx, f.ny, f.nz);
				vtx[f.i3].AddNormal(f.nx, f.ny, f.nz);
			}

			foreach (var v in vtx)
				v.Normalize();
		}


		// partition MECHANICAL bitmask reader
		private static short SetBit(short operand, int position)
		{
			// Shifts in int and truncates to short: SetBit(0, 9) is 512, the value of F_BCLoad.
			int op = (int)operand;
			return (short)(op | (1 << position));
		}
		private static short ClearBit(short operand, int position)
		{
			int bitop = (int)operand;
			// All bits set except the one at position.
			int mask = ~(1 << position); // inverted
			return (short)(bitop & mask);
		}

		/// <summary>
		/// Layout: int32 version, a support count with 56-byte records, then a load count with
		/// 20-byte records; the second int32 of each record is a 1-based mx.nodes number. Each
		/// node's bits collect per vertex in lmarray, and each face then gets them from its
		/// corners.
		/// </summary>
		private void FlagMxLCase(string filename, bool expanded)
		{

			// storage for each node
			short[] lmarray = new short[vtx.Length];

			// load cload and bcsupp from file
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader br = new BinaryReader(fs))
			{
				// int - version (ignore)
				br.ReadInt32();

				int n = br.ReadInt32(), inx;

				// read bcsupp
				for (int i = 0; i < n; ++i)
				{
					// The remaining bytes of the record are skipped unread; out-of-range or unused
					// nodes are ignored.
					br.ReadBytes(4);
					inx = br.ReadInt32() - 1;
					br.ReadBytes(48);
					if (inx < 0 || inx >= nodemap.Length)
						continue;
					inx = nodemap[inx];
					if (inx > 0)
						lmarray[inx - 1] |= F_BCSupp;
				}

				// read cload
				n = br.ReadInt32();
				for (int i = 0; i < n; ++i)
				{
					br.ReadBytes(4);
					inx = br.ReadInt32() - 1;
					br.ReadBytes(12);
					if (inx < 0 || inx >= nodemap.Length)
						continue;
					inx = nodemap[inx];
					if (inx > 0)
						lmarray[inx - 1] |= F_BCLoad;
				}

				br.Close();
			}

			// clear feature flags
			short res;

			foreach (var f in tfaces)
			{
				f.flags &= 0xFF; // clear all flags
				// Expanded marks a face if any corner has the bit, otherwise only if all three do:
				// corners (supp, supp, none) give support only in expanded mode.
				if (expanded)
					res = (short)(lmarray[f.i1] | lmarray[f.i2] | lmarray[f.i3]);
				else
					res = (short)(lmarray[f.i1] & lmarray[f.i2] & lmarray[f.i3]);
				f.flags |= res;
			}
		}

		/// <summary>
		/// Layout: int32 version, int32 count, then pairs of int32 patch number and node number,
		/// both 1-based. Only region faces are changed, and flags are OR-ed in, never cleared, so
		/// F_VSPatch from an earlier call stays until the flags are masked, for example by
		/// FlagVReg.
		/// </summary>
		private void FlagMxPatches(string filename, long sflags, bool invert)
		{

			// storage for each node
			short[] lmarray = new short[vtx.Length];

			// load patch nodes from file
			using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader br = new BinaryReader(fs))
			{
				// int - version (ignore)
				br.ReadInt32();

				int n = br.ReadInt32(), patinx, inx;

				// read patch nodes
				for (int i = 0; i < n; ++i)
				{
					patinx = br.ReadInt32();
					inx = br.ReadInt32() - 1;
					// Patch p is selected by bit p − 1: sflags 0b10 selects patch 2.
					if (IsBitSet(sflags, patinx - 1))
					{
						if (inx < 0 || inx >= nodemap.Length)
							continue;
						inx = nodemap[inx];
						if (inx > 0)
							lmarray[inx - 1] |= F_VSPatch;
					}
				}

				br.Close();
			}

			// set patch flags
			short res;

			foreach (var f in tfaces)
			{
				if (f.IsRegion())
				{
					// A face is on the patch only if all three corners are.
					res = (short)(lmarray[f.i1] & lmarray[f.i2] & lmarray[f.i3]);
					if (invert)
					{
						// Flips the result, so region faces off the selected patches get F_VSPatch
						// and those on them get nothing new.
						res ^= F_VSPatch;
					}

					f.flags |= res;
				}
			}
		}

		private static bool IsBitSet(long flags, int ibit)
		{
			// Tests bit ibit of a 64-bit mask: IsBitSet(5, 2) is true, IsBitSet(5, 1) false.
			return !((flags & ((long)1 << ibit)) == 0);
		}
	}
}
