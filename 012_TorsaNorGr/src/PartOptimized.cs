/*
 * Loads an optimized shell mesh and its results from binary files in a work directory, then draws
 * it with SharpGL. Geometry loading reads the faces, the vertices and a map from each shell vertex
 * into the full-domain result arrays. It can then move the vertices by a state vector and derive
 * face and vertex normals. Result loading maps full-domain values through the same map into
 * per-vertex values and palette levels, so geometry must be loaded before results. DrawSolidPart
 * records whether it skipped drawing, and DrawWirePart reads that flag, so the solid pass runs
 * before the wire pass. IndexMaterials must run before DrawSolidPartGeometry.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using SharpGL;
using TorsaNor.Ds;

namespace TorsaNor.Gr {
    /// <summary>
    /// Holds one mesh and one field at a time; each load or clear replaces the arrays rather than
    /// appending to them.
    /// </summary>
    public class PartOptimized {
        #region Constants
        // file names for blob storage
        const String MxrShellFileName = "mxr.shell";
        const String MxrNDisFileName = "mxr.ndis";
        const String MxrNAmsFileName = "mxr.nams";
        const String MxrNEgmFileName = "mxr.negm";
        /// <summary>
        /// The four name roots get the load case id appended as four digits, so load case 7 gives
        /// mxr.sstate.0007.
        /// </summary>
        const String MxrSStateFileNameRoot = "mxr.sstate.";
        const String MxrDisValFileNameRoot = "mxr.disval.";
        const String MxrAmsValFileNameRoot = "mxr.amsval.";
        const String MxrEgmValFileNameRoot = "mxr.egmval.";
        /// <summary>
        /// Matches the length of both palettes, so ComputeColorLevels produces indexes 0 through 11
        /// into either one.
        /// </summary>
        private const int NumberOfColors = 12;
        /// <summary>
        /// Applied by Barva to every palette channel, so a channel of 255 becomes 0.7 in the float
        /// color sent to OpenGL.
        /// </summary>
        private const float FieldsDarkenFactor = 0.7F;

        /// <summary>
        /// Multiplied by the scaling argument of DrawWirePart; with scaling 1 each wire vertex
        /// moves 0.002 along its unit vertex normal.
        /// </summary>
        private static float NudgeWireEps = 0.002F;

        // categories
        const string catDisplay = "A  Display";
        const string catMaterials = "B  Materials";
        const string catWireframe = "C  Wireframe";
        #endregion

        #region Instance variables
        // color arrays
        private Barva[] trenutneBarve;
        // for solids
        private int[] solidColorsInx;
        // model arrays
        int[] nodemap;
        /// <summary>
        /// Triangles whose i1, i2, i3 are 0-based indexes into vtx.
        /// </summary>
        ETFace[] tfaces;
        /// <summary>
        /// Positions, possibly displaced by LoadDeformed, with vertex normals accumulated by
        /// ProcessPrimitives.
        /// </summary>
        Vertex[] vtx;
        // values for plotting the vector field
        float[] fieldValues;
        /// <summary>
        /// Palette index 0 to 11 per vertex, always created together with fieldValues so the two
        /// lengths match.
        /// </summary>
        byte[] fieldColorLevels;
        /// <summary>
        /// Extremes of fieldValues after the absolute value and any normalization are applied.
        /// </summary>
        float fieldValueMin = 0;
        float fieldValueMax = 0;
        /// <summary>
        /// Limits that ComputeColorLevels maps onto the palette; LoadFeaRes sets them from the data
        /// unless customScaleFlag is set, and SetScale sets them directly.
        /// </summary>
        float scaleValueMin = 0;
        float scaleValueMax = 0;
        /// <summary>
        /// When true, LoadFeaRes keeps the scale last given to SetScale instead of deriving one
        /// from the data.
        /// </summary>
        bool customScaleFlag = false;
        // flag to skip solid draw
        bool solidDrawSkipped;
        #endregion

        #region Public fields
        /// <summary>
        /// Deformation scaling factor, a negative value means automatic scaling.
        /// </summary>
        public float DeformScaleFactor = 0f;
        /// <summary>
        /// Draws wireframe over non-deformed body in case deformation is less than 0.001, ignored if 
        /// DeformScaleFactor is set automatic (negative).
        /// </summary>
        public bool DrawInitialWire = false;
        #endregion

        /// <summary>
        /// Index 0 (gray) receives values at or below the scale minimum, 1 to 10 run from blue to
        /// red, and 11 (magenta) receives values at or above the maximum; used by every mode except
        /// SgnAMStress.
        /// </summary>
        private Barva[] barveAsymmetric = new Barva[] {
            new Barva(200, 200, 200), // light gray
            new Barva( 40,  72, 224), // dark blue
            new Barva( 32, 127, 255), // blue
            new Barva( 16, 180, 255), // cyan
            new Barva( 16, 255, 255), // light cyan
            new Barva(  8, 245, 127), // light green
            new Barva(144, 255,   8), // green
            new Barva(255, 255,   8), // yellow
            new Barva(255, 196,   8), // orange
            new Barva(255, 112,   8), // light red
            new Barva(255,   8,   8), // red
            new Barva(255,   0, 224)  // magenta
        };

        /// <summary>
        /// Mirrored around the middle for signed values. With a scale of -m..m, a value just above
        /// zero lands on level 6 and one just below on level 5, and both entries are gray.
        /// </summary>
        private Barva[] barveSymmetric = new Barva[] {
            new Barva( 16,   0, 112), // deep
            new Barva(  0,   0, 196), // indigo
            new Barva( 32,  64, 224), // blue
            new Barva( 96, 112, 255), // light blue
            new Barva(154, 184, 255), // light blue
            new Barva(200, 200, 200), // medium gray
            new Barva(200, 200, 200), // medium gray
            new Barva(255, 154, 184), // light red
            new Barva(255,  96, 112), // light red
            new Barva(224,  32,  64), // orange
            new Barva(196,   0,   0), // red
            new Barva(112,   0,  16)  // deep
        };

        /// <summary>
        /// Starting with empty arrays makes HasData false and makes every draw method return at
        /// once on an empty tfaces. solidColorsInx starts as 64 zeros until IndexMaterials fills
        /// it.
        /// </summary>
        public PartOptimized()
        {
            nodemap = new int[0];
            tfaces = new ETFace[0];
            vtx = new Vertex[0];
            fieldValues = new float[0];
            fieldColorLevels = new byte[0];

            fieldValueMin = 0;
            fieldValueMax = 0;
            scaleValueMin = 0;
            scaleValueMax = 0;
            customScaleFlag = false;
            trenutneBarve = barveAsymmetric;
            solidColorsInx = new int[64];
            DeformScaleFactor = 0;
            DrawInitialWire = false;
        }

        #region Display properties
        /// <summary>
        /// Indicates whether to render the part as a solid.
        /// </summary>
        [Category(catDisplay), DisplayName("Solid"), Description("Indicates whether to render the part as a solid.")]
        public bool ShowSolid
        {
            get { return showSolid; }
            set { showSolid = value; }
        } bool showSolid = true;

        /// <summary>
        /// Indicates whether to render the part as a wireframe.
        /// </summary>
        [Category(catDisplay), DisplayName("Wireframe"), Description("Indicates whether to render the part as a wireframe.")]
        public bool ShowWireframe
        {
            get { return showWireframe; }
            set { showWireframe = value; }
        } bool showWireframe = true;

        /// <summary>
        /// Indicates whether to render the wireframe of the part domain design.
        /// </summary>
        [Category(catDisplay), DisplayName("Domain wireframe"), Description("Indicates whether to render the wireframe of the part domain design.")]
        public bool ShowDomainWire
        {
            get { return showDomainWire; }
            set { showDomainWire = value; }
        } bool showDomainWire = false;

        /// <summary>
        /// Color of material regions free for optimization.
        /// </summary>
        [Category(catMaterials), DisplayName("Free"), Description("Color of material regions free for optimization.")]
        public Color ColorFree
        {
            get { return colorSolidFree; }
            set { colorSolidFree = value; }
        }
        /// <summary>
        /// Color.FromArgb with three arguments gives alpha 255, which ColorArray passes on as the
        /// fourth component.
        /// </summary>
        Color colorSolidFree = Color.FromArgb(070, 110, 180);

        /// <summary>
        /// Color of fixed material regions excluded from optimization.
        /// </summary>
        [Category(catMaterials), DisplayName("Fixed"), Description("Color of fixed material regions excluded from optimization.")]
        public Color ColorFixed
        {
            get { return colorSolidFixed; }
            set { colorSolidFixed = value; }
        }
        Color colorSolidFixed = Color.FromArgb(110, 120, 140);

        /// <summary>
        /// Color of fixed material regions excluded from FEA.
        /// </summary>
        [Category(catMaterials), DisplayName("Excluded"), Description("Color of fixed material regions excluded from FEA.")]
        public Color ColorExcluded
        {
            get { return colorSolidExcluded; }
            set { colorSolidExcluded = value; }
        }
        Color colorSolidExcluded = Color.FromArgb(090, 080, 070);

        /// <summary>
        /// Color of fixed material regions with semicontact elements.
        /// </summary>
        [Category(catMaterials), DisplayName("Contact"), Description("Color of fixed material regions with semicontact elements.")]
        public Color ColorContact
        {
            get { return colorSolidContact; }
            set { colorSolidContact = value; }
        }
        Color colorSolidContact = Color.FromArgb(050, 050, 080);

        /// <summary>
        /// Color of surfaces exposed by the element removal.
        /// </summary>
        [Category(catMaterials), DisplayName("Stripped"), Description("Color of surfaces exposed by the element removal.")]
        public Color ColorStripped
        {
            get { return colorSolidStripped; }
            set { colorSolidStripped = value; }
        }
        Color colorSolidStripped = Color.FromArgb(070, 140, 130);

        /// <summary>
        /// Color of surfaces corresponding to cut material.
        /// </summary>
        [Category(catMaterials), DisplayName("Cut"), Description("Color of surfaces corresponding to cut material.")]
        public Color ColorCut
        {
            get { return colorSolidCut; }
            set { colorSolidCut = value; }
        }
        Color colorSolidCut = Color.FromArgb(210, 110, 040);

        /// <summary>
        /// Color of inner faces in cross-section view.
        /// </summary>
        [Category(catMaterials), DisplayName("Inner"), Description("Color of inner faces in cross-section view.")]
        public Color ColorInner
        {
            get { return colorSolidInner; }
            set { colorSolidInner = value; }
        }
        Color colorSolidInner = Color.FromArgb(070, 60, 70);

        /// <summary>
        /// Wireframe color with variable opacity.
        /// </summary>
        [Category(catWireframe), DisplayName("Color"), Description("Wireframe color with variable opacity.")]
        public Color ColorWire
        {
            get { return colorWireframe; }
            set { colorWireframe = value; }
        }
        /// <summary>
        /// DrawWireFast sends this color with its own alpha, while DrawWirePart replaces the alpha
        /// with OpacityWire.
        /// </summary>
        Color colorWireframe = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// Wireframe color opacity.
        /// </summary>
        [Category(catWireframe), DisplayName("Opacity"), Description("Wireframe color opacity.")]
        public float OpacityWire
        {
            get { return opacityWireframe; }
            // Clamped to 0..1, so 1.5 is stored as 1 and -0.2 as 0.
            set { opacityWireframe = Math.Max(0f, Math.Min(1f, value)); }
        }
        float opacityWireframe = 0.15F;
        #endregion

        #region Option and result metrics
        /// <summary>
        /// Tests the vertex array only, so it is the negation of IsEmpty.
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
        /// <summary>
        /// After an eigenmode load this is relative to the maximum, since LoadFeaRes divides both
        /// extremes by it.
        /// </summary>
        [Browsable(false)]
        public float FieldValueMin { get { return fieldValueMin; } }
        [Browsable(false)]
        public float FieldValueMax { get { return fieldValueMax; } }
        [Browsable(false)]
        public float ScaleValueMin { get { return scaleValueMin; } }
        [Browsable(false)]
        public float ScaleValueMax { get { return scaleValueMax; } }

        [Browsable(false)]
        public bool CustomScaleFlag { get { return customScaleFlag; } set { customScaleFlag = value; } }
        /// <summary>
        /// True after construction, after Empty, or after LoadGeo finds no shell file.
        /// </summary>
        public bool IsEmpty()
        {
            return vtx.Length == 0;
        }
        public bool IsEmptyField()
        {
            return fieldValues.Length == 0;
        }
        /// <summary>
        /// Drops geometry and field together but leaves the scale limits, DeformScaleFactor and the
        /// material index untouched; GC.Collect then forces a collection so the released arrays are
        /// reclaimed.
        /// </summary>
        internal void Empty()
        {
            nodemap = new int[0];
            tfaces = new ETFace[0];
            vtx = new Vertex[0];
            fieldValues = new float[0];
            fieldColorLevels = new byte[0];
            fieldValueMin = 0;
            fieldValueMax = 0;
            GC.Collect();
        }
        /// <summary>
        /// Keeps the geometry and clears only the field; the scale limits survive for a later
        /// SetScale or custom scale.
        /// </summary>
        internal void EmptyField()
        {
            fieldValues = new float[0];
            fieldColorLevels = new byte[0];
            fieldValueMin = 0;
            fieldValueMax = 0;
            GC.Collect();
        }
        #endregion

        #region Data loading and clearing
        /// <summary>
        /// Checks only for the shell file; the state and result files are checked later, when
        /// LoadGeo and LoadFea open them.
        /// </summary>
        public bool CanBeLoaded(String workdirectory)
        {
            String filename = Path.Combine(workdirectory, MxrShellFileName);
            return File.Exists(filename);
        }
        /// <summary>
        /// The order matters: the shell supplies vtx and nodemap, deformation moves those vertices
        /// through nodemap, and normals are computed last so they match the displaced shape. A
        /// loadCaseId of zero or less draws the undeformed shape by forcing the factor to 0.
        /// </summary>
        internal void LoadGeo(String workdirectory, int loadCaseId)
        {
            // check file existence
            String filename = Path.Combine(workdirectory, MxrShellFileName);
            if (File.Exists(filename))
            {
                LoadOptShell(filename);
                // do the deform calculation
                if (loadCaseId > 0)
                {
                    String state_filename = Path.Combine(workdirectory, MxrSStateFileNameRoot + loadCaseId.ToString("0000"));
                    // When DeformScaleFactor is negative, LoadDeformed overwrites it with the
                    // computed factor, so later loads reuse that positive value instead of scaling
                    // automatically again.
                    LoadDeformed(state_filename);
                }
                else DeformScaleFactor = 0f;

                // Must run exactly once per shell load, because vertex normals accumulate into the
                // fresh zero normals of the Vertex objects just read.
                ProcessPrimitives();
            }
            else
            {
                DeformScaleFactor = 0f;
                Empty();
            }
        }

        /// <summary>
        /// Writes the arrays as they currently are, so vertices may be displaced and the field may
        /// be empty.
        /// </summary>
        internal bool ExportToXobj(String filename, BodyMetrics metrics, String projname, String fieldname)
        {
            return ExporterXOBJ.Write(filename, projname, metrics, vtx, tfaces, solidColorsInx, fieldValues, fieldname);
        }

        // indexes materials on change
        internal void IndexMaterials()
        {
            // The material table comes from the shared session data set rather than from this
            // object.
            SDataSetEx ds = Session.DsMain;
            int j = -1;
            // Entries follow the row order of ds.Materials, and the 0-based matid of each shell
            // face indexes this same array. Later checks override earlier ones, so a material both
            // fixed and excluded gets 4. A material matching none keeps its previous entry, 0 at
            // start. More than 64 materials grow the array.
            if (ds.Materials.Rows.Count > solidColorsInx.Length)
                Array.Resize(ref solidColorsInx, ds.Materials.Rows.Count);
            foreach (SDataSet.MaterialsRow mat in ds.Materials)
            {
                j++;
                if (ds.IsFreeMaterial(mat)) // free
                    solidColorsInx[j] = 1;
                if (ds.IsFixedMaterial(mat)) // fixed
                    solidColorsInx[j] = 2;
                if (ds.IsContactMaterial(mat)) // contact
                    solidColorsInx[j] = 3;
                if (ds.IsExcludedMaterial(mat)) // excluded from FEA
                    solidColorsInx[j] = 4;
            }
        }
        /// <summary>
        /// A negative id clears the field, 0 picks the default file for the mode, and a positive id
        /// picks the per-case file. An unrecognized mode leaves filename empty, File.Exists returns
        /// false for it, the field is cleared, and the palette is left as it was.
        /// </summary>
        internal void LoadFea(String workdirectory, GEngine.DrawPartOptModes mode, int loadCaseId)
        {
            if (loadCaseId < 0)
            {
                EmptyField();
                return;
            }

            String filename = string.Empty;
            if (mode == GEngine.DrawPartOptModes.Displacements)
            {
                if (loadCaseId == 0) // load default
                    filename = Path.Combine(workdirectory, MxrNDisFileName);
                else if (loadCaseId > 0)
                    filename = Path.Combine(workdirectory, MxrDisValFileNameRoot + loadCaseId.ToString("0000"));
                trenutneBarve = barveAsymmetric;
            }
            else if (mode == GEngine.DrawPartOptModes.AMStress)
            {
                if (loadCaseId == 0) // load default
                    filename = Path.Combine(workdirectory, MxrNAmsFileName);
                else if (loadCaseId > 0)
                    filename = Path.Combine(workdirectory, MxrAmsValFileNameRoot + loadCaseId.ToString("0000"));
                trenutneBarve = barveAsymmetric;
            }
            else if (mode == GEngine.DrawPartOptModes.SgnAMStress)
            {
                if (loadCaseId == 0) // load default
                    filename = Path.Combine(workdirectory, MxrNAmsFileName);
                else if (loadCaseId > 0)
                    filename = Path.Combine(workdirectory, MxrAmsValFileNameRoot + loadCaseId.ToString("0000"));
                trenutneBarve = barveSymmetric;
            }
            else if (mode == GEngine.DrawPartOptModes.Eigenmode)
            {
                if (loadCaseId == 0) // load default
                    filename = Path.Combine(workdirectory, MxrNEgmFileName);
                else if (loadCaseId > 0)
                    filename = Path.Combine(workdirectory, MxrEgmValFileNameRoot + loadCaseId.ToString("0000"));
                trenutneBarve = barveAsymmetric;
            }

            // Only SgnAMStress keeps the sign of values, and only Eigenmode scales them so the
            // maximum is 1.
            bool symmmode = mode == GEngine.DrawPartOptModes.SgnAMStress;
            bool normalize = mode == GEngine.DrawPartOptModes.Eigenmode;

            // result loading
            if (File.Exists(filename))
                LoadFeaRes(filename, symmmode, normalize);
            else EmptyField();
        }

        /// <summary>
        /// Does not set CustomScaleFlag itself; without that flag the next LoadFeaRes replaces
        /// these limits. Levels are recomputed at once, and with no field loaded the loop has
        /// nothing to do.
        /// </summary>
        public void SetScale(float scalemin, float scalemax)
        {
            scaleValueMin = scalemin; scaleValueMax = scalemax;
            ComputeColorLevels();
        }

        /// <summary>
        /// Maps each 0..255 channel to 0..1, so 128 becomes about 0.502.
        /// </summary>
        private float[] ColorArray(Color c)
        {
            return new float[] { c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f };
        }

        /// <summary>
        /// Takes the opacity as the alpha in place of the color's own alpha.
        /// </summary>
        private float[] ColorArray(Color c, float opacity)
        {
            return new float[] { c.R / 255f, c.G / 255f, c.B / 255f, opacity };
        }
        #endregion

        #region Screen drawing
        // plot solid part for material
        internal void DrawSolidPartGeometry(OpenGL gl)
        {
            // Reset first, because this pass never skips for lack of a field, so DrawWirePart must
            // not see an earlier skip.
            solidDrawSkipped = false;
            if (tfaces.Length == 0) return;
            if (!showSolid) return;

            Normal fn = new Normal();

            // set up material colors
            var c1 = ColorArray(colorSolidFree);
            var c2 = ColorArray(colorSolidFixed);
            var c3 = ColorArray(colorSolidContact);
            var c4 = ColorArray(colorSolidExcluded);
            var c5 = ColorArray(colorSolidStripped);
            var c6 = ColorArray(colorSolidCut);
            var c7 = ColorArray(colorSolidInner);

            // plot each triangle with flat shading
            gl.Material(OpenGL.GL_BACK, OpenGL.GL_AMBIENT_AND_DIFFUSE, c7);
            gl.Begin(OpenGL.GL_TRIANGLES);
            foreach (ETFace t in tfaces)
            {
                // matid indexes solidColorsInx, so it must be below its length and IndexMaterials
                // must have run. An entry of 0, or any value matching no case, leaves the front
                // material of the previous triangle in effect.
                switch (solidColorsInx[t.matid])
                {
                    case 1: 
                        // A free-material face checks its stripped flag before its cut flag, so a
                        // face with both flags gets the stripped color.
                        if (t.IsStripped())
                            gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c5);
                        else if (t.IsCut())
                            gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c6);
                        else gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c1); break;
                    case 2: gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c2); break;
                    case 3: gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c3); break;
                    case 4: gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, c4); break;
                }
                // One face normal for all three vertices gives flat shading.
                gl.Normal(t.nx, t.ny, t.nz);
                gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
                gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
                gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
            }
            gl.End();
        }

        // plot triangles with Gouraud shading
        internal void DrawSolidPart(OpenGL gl)
        {
            // With no field loaded, the solid is not drawn, and the flag lets DrawWirePart show
            // the shape as a wireframe instead.
            solidDrawSkipped = false;
            if (tfaces.Length == 0) return;
            if (!showSolid) return;
            if (fieldValues.Length == 0)
            {
                solidDrawSkipped = true;
                return;
            }
            gl.Begin(OpenGL.GL_TRIANGLES);
            int ci;
            foreach (ETFace t in tfaces)
            {
                // The face normal is shared by the three vertices, so only the color varies across
                // a triangle, blended between the vertex levels.
                gl.Normal(t.nx, t.ny, t.nz);
                // Vertex index into the per-vertex levels; a level of 0..11 then picks the
                // darkened palette color.
                ci = fieldColorLevels[t.i1];
                gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[ci].rgb);
                gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
                ci = fieldColorLevels[t.i2];
                gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[ci].rgb);
                gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
                ci = fieldColorLevels[t.i3];
                gl.Material(OpenGL.GL_FRONT, OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[ci].rgb);
                gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
            }
            gl.End();
        }

        // plot wireframe with edges nudged along vertex normals
        internal void DrawWirePart(OpenGL gl, float scaling)
        {
            if (tfaces.Length == 0) return;
            // Returns only when the wireframe is hidden and the last solid pass did not skip; the
            // non-short-circuit & on two bools behaves as a logical AND here.
            if (!showWireframe & !solidDrawSkipped) return;

            // Scales the offset with the view, so with a scaling of 10 each wire vertex moves 0.02
            // along its normal.
            float nudge = NudgeWireEps * scaling;

            float[] cwire = ColorArray(colorWireframe, opacityWireframe);
            gl.LineWidth(1f);
            gl.Color(cwire[0], cwire[1], cwire[2], cwire[3]);

            gl.Begin(OpenGL.GL_LINES);
            foreach (ETFace t in tfaces)
            {
                // An edge is emitted only from its lower to its higher vertex index. Where two
                // neighbouring triangles run a shared edge in opposite directions, exactly one of
                // them passes the test, so the edge is drawn once.
                if (t.i1 < t.i2)
                {
                    gl.Vertex(vtx[t.i1].NudgeX(nudge), vtx[t.i1].NudgeY(nudge), vtx[t.i1].NudgeZ(nudge));
                    gl.Vertex(vtx[t.i2].NudgeX(nudge), vtx[t.i2].NudgeY(nudge), vtx[t.i2].NudgeZ(nudge));
                }
                if (t.i2 < t.i3)
                {
                    gl.Vertex(vtx[t.i2].NudgeX(nudge), vtx[t.i2].NudgeY(nudge), vtx[t.i2].NudgeZ(nudge));
                    gl.Vertex(vtx[t.i3].NudgeX(nudge), vtx[t.i3].NudgeY(nudge), vtx[t.i3].NudgeZ(nudge));
                }
                if (t.i3 < t.i1)
                {
                    gl.Vertex(vtx[t.i3].NudgeX(nudge), vtx[t.i3].NudgeY(nudge), vtx[t.i3].NudgeZ(nudge));
                    gl.Vertex(vtx[t.i1].NudgeX(nudge), vtx[t.i1].NudgeY(nudge), vtx[t.i1].NudgeZ(nudge));
                }
            }
            gl.End();
        }

        // plot wireframe (limit the number of drawn triangles to about 500 000)
        internal void DrawWireFast(OpenGL gl)
        {
            // Draws when either the solid or the wireframe is shown, and ignores solidDrawSkipped.
            if (tfaces.Length == 0) return;
            if (!showSolid & !showWireframe) return;
            bool coloredge = fieldValues.Length > 0;

            float[] cwire = ColorArray(colorWireframe);
            int cq = 0;
            // Draws one triangle in cm. For 1,200,000 faces cm is 3 and about 400,000 triangles
            // are drawn; below 500,000 faces cm is 1 and every triangle is drawn.
            int cm = 1 + tfaces.Length / 500000;
            gl.LineWidth(1f);
            // Sets the plain wire color; with a field loaded, each drawn triangle overrides it
            // below.
            gl.Color(cwire);
            gl.Begin(OpenGL.GL_LINES);
            int ci;
            foreach (ETFace t in tfaces)
            {
                cq++;
                // cq counts up to cm and resets, so with cm 3 the 3rd, 6th, 9th triangle and so on
                // are drawn.
                if (cq >= cm)
                {
                    cq = 0;
                    if (coloredge) // edge coloring
                    {
                        // Integer mean of the three vertex levels, for example (2+3+5)/3 = 3,
                        // which always stays within 0..11.
                        ci = (fieldColorLevels[t.i1] + fieldColorLevels[t.i2] + fieldColorLevels[t.i3]) / 3;
                        gl.Color(trenutneBarve[ci].rgb);
                    }
                    if (t.i1 < t.i2)
                    {
                        gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
                        gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
                    }
                    if (t.i2 < t.i3)
                    {
                        gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
                        gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
                    }
                    if (t.i3 < t.i1)
                    {
                        gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
                        gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
                    }
                }
            }
            gl.End();
        }
        #endregion

        #region Optimized structure loading methods
        // loads optimized shell finite element mesh
        private void LoadOptShell(String filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    // unified faces
                    int num_faces = reader.ReadInt32();
                    tfaces = new ETFace[num_faces];

                    short matid, flags;
                    int vnb1, vnb2, vnb3;
                    for (int j = 0; j < num_faces; j++)
                    {
                        // Shifts the material id to 0-based for indexing solidColorsInx;
                        // Convert.ToInt16 throws if the result leaves the short range.
                        matid = Convert.ToInt16(reader.ReadInt16() - 1);
                        flags = reader.ReadInt16();
                        vnb1 = reader.ReadInt32() - 1;
                        vnb2 = reader.ReadInt32() - 1;
                        vnb3 = reader.ReadInt32() - 1;
                        tfaces[j] = new ETFace(matid, flags, vnb1, vnb2, vnb3);
                    }
                    // vertices
                    int num_vertices = reader.ReadInt32();
                    // Each nodemap entry drops the sign of the stored node number before shifting
                    // to 0-based, so -12 and 12 both map to node 11.
                    nodemap = new int[num_vertices];
                    vtx = new Vertex[num_vertices];

                    float vx, vy, vz;
                    for (int j = 0; j < num_vertices; j++)
                    {
                        // mapping to full domain
                        nodemap[j] = Math.Abs(reader.ReadInt32()) - 1;
                        vx = reader.ReadSingle();
                        vy = reader.ReadSingle();
                        vz = reader.ReadSingle();
                        vtx[j] = new Vertex(vx, vy, vz);
                    }
                    reader.Close();
                }
            }
        }

        // loads results and defines deformation vector
        private void LoadDeformed(String filename)
        {
            int dtype, len;
            float[] xu, yu, zu;

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    dtype = reader.ReadInt32();
                    // The stored count covers all components, so 300 values give 100 nodes of x,
                    // y, z.
                    len = reader.ReadInt32() / 3;
                    // Type 2 files carry one extra float before the vectors; it is read only to
                    // skip it.
                    if (dtype == 2) reader.ReadSingle(); // ignore design vector value
                    // read deflections

                    xu = new float[len];
                    yu = new float[len];
                    zu = new float[len];
                    for (int j = 0; j < len; j++) 
                    {
                        xu[j] = reader.ReadSingle();
                        yu[j] = reader.ReadSingle();
                        zu[j] = reader.ReadSingle();
                    }
                    reader.Close();
                }
            }

            float maxdis = 0f;
            // The largest absolute component is taken over shell vertices only, through nodemap,
            // and only when it is needed for auto scaling or for type 2 normalization.
            if (DeformScaleFactor < 0f | dtype == 2) // calculate deform scale  or normalize in case of disp. vect.
            {
                for (int j = 0; j < vtx.Length; j++)
                {
                    maxdis = Math.Max(maxdis, Math.Abs(xu[nodemap[j]]));
                    maxdis = Math.Max(maxdis, Math.Abs(yu[nodemap[j]]));
                    maxdis = Math.Max(maxdis, Math.Abs(zu[nodemap[j]]));
                }
            }
            // normalize
            if (dtype == 2 & maxdis > 0f)
            {
                for (int j = 0; j < len; j++)
                {
                    xu[j] = xu[j] / maxdis;
                    yu[j] = yu[j] / maxdis;
                    zu[j] = zu[j] / maxdis;
                }
                maxdis = 1f;
            }
            // compute deform scale factor if negative value
            if (DeformScaleFactor < 0f) // calculate deform scale
            {
                // du below then equals 0.2 / maxdis, so the largest component moves 0.2 model
                // units. For example maxdis 0.05 gives du 4 and a largest move of 0.2. A zero
                // maximum disables deformation.
                if (maxdis > 0f)
                    DeformScaleFactor = 0.2f / (maxdis * GEngine.ModelMetricsScale);
                else DeformScaleFactor = 0f;
            }

            // Displacement is added in place to the vertices just read, so the shell must be
            // reloaded before each deformation; LoadGeo does this.
            if (DeformScaleFactor > 0f)
            {
                float du = DeformScaleFactor * GEngine.ModelMetricsScale;
                for (int j = 0; j < vtx.Length; j++)
                {
                    vtx[j].x += xu[nodemap[j]] * du;
                    vtx[j].y += yu[nodemap[j]] * du;
                    vtx[j].z += zu[nodemap[j]] * du;
                }
            }
        }

        // computes normals
        private void ProcessPrimitives()
        {
            // Normal is reused for every face; each face copies its components out through
            // SetNormal.
            Normal n = new Normal();
            {
                // triangle normals
                foreach (ETFace t in tfaces)
                {
                    n.Compute(vtx[t.i1], vtx[t.i2], vtx[t.i3]);
                    t.SetNormal(n);
                }
                // vertex normals
                foreach (ETFace t in tfaces)
                {
                    vtx[t.i1].AddNormal(t.nx, t.ny, t.nz);
                    vtx[t.i2].AddNormal(t.nx, t.ny, t.nz);
                    vtx[t.i3].AddNormal(t.nx, t.ny, t.nz);
                }
                // vertex normals normalize
                foreach (Vertex v in vtx)
                    v.Normalize();
            }
        }

        /// <summary>
        /// The layout is an int32 count followed by that many float32 values, one per full-domain
        /// node.
        /// </summary>
        private void LoadFeaRes(String filename, bool symmetric, bool normalize)
        {
            int values;
            float[] inp;

            // load values
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    values = reader.ReadInt32();
                    inp = new float[values];
                    for (int j = 0; j < values; j++)
                        inp[j] = reader.ReadSingle();
                    reader.Close();
                }
            }

            // An empty file clears the field instead of leaving stale values.
            if (values == 0)
            {
                EmptyField();
                return;
            }
            // build the local array
            fieldValues = new float[nodemap.Length];
            fieldColorLevels = new byte[nodemap.Length];
            // Signed mode copies values as they are; otherwise only the magnitude is kept, so -3.2
            // becomes 3.2.
            if (symmetric)
            {
                for (int j = 0; j < nodemap.Length; j++)
                    fieldValues[j] = inp[nodemap[j]];
            }
            else
            {
                for (int j = 0; j < nodemap.Length; j++)
                    fieldValues[j] = Math.Abs(inp[nodemap[j]]);
            }
            // compute minimum and maximum value
            if (fieldValues.Length == 0)
            {
                fieldValueMin = 0f;
                fieldValueMax = 0f;
            }
            else
            {
                fieldValueMin = fieldValues[0];
                fieldValueMax = fieldValueMin;
            }
            for (int j = 0; j < fieldValues.Length; j++)
            {
                fieldValueMin = Math.Min(fieldValueMin, fieldValues[j]);
                fieldValueMax = Math.Max(fieldValueMax, fieldValues[j]);
            }
            // normalize values
            if (normalize & fieldValueMax > 0f)
            {
                // normalize to 1.0f
                for (int j = 0; j < nodemap.Length; j++)
                    fieldValues[j] = fieldValues[j] / fieldValueMax;
                fieldValueMin /= fieldValueMax;
                fieldValueMax = 1f;
            }
            // determine max scale value
            if (!customScaleFlag)
            {
                if (symmetric)
                {
                    scaleValueMax = Math.Max(Math.Abs(fieldValueMin), Math.Abs(FieldValueMax));
                    scaleValueMin = -scaleValueMax;
                }
                else
                {
                    scaleValueMax = fieldValueMax;
                    scaleValueMin = 0f;
                }
            }
            // determine colors
            ComputeColorLevels();
        }

        // computes color levels from field values
        private void ComputeColorLevels()
        {
            // color indexes: up to scale minimum -> index 0, inside the scale -> index 1..10, from scale maximum -> index 11
            float crange = (scaleValueMax - scaleValueMin) / 10.0f;
            // With equal limits every value is at or below the minimum or at or above the maximum,
            // so it gets level 0 or 11 and the substitute range is never used.
            if (crange == 0f) crange = 1f;
            for (int j = 0; j < fieldValues.Length; j++)
            {
                // For a 0..10 scale, crange is 1. A value of 3.4 gives 3.9, which Convert.ToInt32
                // rounds to level 4, while 9.9 gives 10.4 and then 10; results are clamped to
                // 1..10.
                if (fieldValues[j] <= scaleValueMin) fieldColorLevels[j] = (byte)0;
                else if (fieldValues[j] >= scaleValueMax) fieldColorLevels[j] = (byte)(NumberOfColors - 1);
                else fieldColorLevels[j] = (byte)(Math.Max(1,
                    Math.Min(NumberOfColors - 2, (int)(Convert.ToInt32((fieldValues[j] - scaleValueMin) / crange + 0.5f)))));
            }
        }
        #endregion

        #region Bit manipulation routines
        /// <summary>
        /// Tests one bit of a 64-bit value, so flags 5 and bit 2 give true.
        /// </summary>
        private static bool IsBitSet(long flags, int ibit)
        {
            return !((flags & (((long)1) << ibit)) == 0);
        }
        /// <summary>
        /// Sets one bit and returns it as a short; for example operand 1 and position 3 give 9.
        /// </summary>
        private static Int16 SetBit(short operand, int position)
        {
            int intoper = (int)operand;
            return (short)(intoper | (1 << position));
        }
        /// <summary>
        /// Clears one bit and returns it as a short; for example operand 9 and position 0 give 8.
        /// </summary>
        private static Int16 ClearBit(short operand, int position)
        {
            int intoper = (int)operand;
            int mask = ~(1 << position);
            return (short)(intoper & mask);
        }
        #endregion

        #region Private classes
        // Barva = Color
        private class Barva
        {
            /// <summary>
            /// Keeps the undarkened 0..255 channels.
            /// </summary>
            public int[] irgb;
            /// <summary>
            /// Darkened 0..1 channels for OpenGL, for example 200 becomes about 0.549.
            /// </summary>
            public float[] rgb;
            public Barva(int ir, int ig, int ib)
            {
                irgb = new int[3];
                rgb = new float[3];
                irgb[0] = ir; irgb[1] = ig; irgb[2] = ib;
                rgb[0] = ir / 255f * FieldsDarkenFactor;
                rgb[1] = ig / 255f * FieldsDarkenFactor;
                rgb[2] = ib / 255f * FieldsDarkenFactor;
            }
        }
        #endregion
    }

    #region Geometry substructures
    /// <summary>
    /// Describes a body by its center, a scale factor and extents along each axis. Apply maps a
    /// point into centered, scaled coordinates, and the Vertex constructor and CopyFrom that take a
    /// BodyMetrics undo it.
    /// </summary>
    public class BodyMetrics
    {
        public float Cx = 0.0F, Cy = 0.0F, Cz = 0.0F, ScF = 1.0F;
        /// <summary>
        /// These defaults, repeated by SetDefault, give a centered identity mapping with extents of
        /// 2.
        /// </summary>
        public float LenX = 2F, LenY = 2F, LenZ = 2F;

        public BodyMetrics()
        {
        }

        public void SetDefault()
        {
            Cx = 0.0F; Cy = 0.0F; Cz = 0.0F; ScF = 1.0F;
            LenX = 2F; LenY = 2F; LenZ = 2F;
        }

        /// <summary>
        /// Reads seven float32 values in this order: center x, y, z, the scale factor, then the
        /// three extents.
        /// </summary>
        public void Load(String filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    Cx = reader.ReadSingle();
                    Cy = reader.ReadSingle();
                    Cz = reader.ReadSingle();
                    ScF = reader.ReadSingle();
                    LenX = reader.ReadSingle();
                    LenY = reader.ReadSingle();
                    LenZ = reader.ReadSingle();
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// With Cx 10 and ScF 0.5, x 14 becomes (14 - 10) * 0.5 = 2.
        /// </summary>
        public void Apply(ref float x, ref float y, ref float z)
        {
            x = (x - Cx) * ScF;
            y = (y - Cy) * ScF;
            z = (z - Cz) * ScF;
        }
    }

    /// <summary>
    /// A mutable three-component float vector; DivideBy scales each component in place.
    /// </summary>
    public class Vector
    {
        public float x, y, z;

        public Vector(float vx, float vy, float vz)
        {
            x = vx; y = vy; z = vz;
        }

        public void DivideBy(float div)
        {
            this.x /= div;
            this.y /= div;
            this.z /= div;
        }
    }

    /// <summary>
    /// Stores a position and a normal. ProcessPrimitives builds the normal by accumulating face
    /// normals and then normalizing the sum.
    /// </summary>
    public class Vertex
    {
        public float x, y, z;
        public float nx, ny, nz;

        public Vertex()
        {
            x = 0F; y = 0F; z = 0F;
            nx = 0F; ny = 0F; nz = 0F;
        }

        public Vertex(float vx, float vy, float vz)
        {
            x = vx; y = vy; z = vz;
            nx = 0F; ny = 0F; nz = 0F;
        }

        /// <summary>
        /// Undoes ToNormalized, so with Cx 10 and ScF 0.5, x 2 becomes 2 / 0.5 + 10 = 14; normals
        /// are copied unchanged because the scale is the same on all axes.
        /// </summary>
        internal Vertex(Vertex v, BodyMetrics m)
        {
            x = v.x / m.ScF + m.Cx;
            y = v.y / m.ScF + m.Cy;
            z = v.z / m.ScF + m.Cz;
            nx = v.nx; ny = v.ny; nz = v.nz;
        }

        public void CopyFrom(Vertex v, BodyMetrics m)
        {
            x = v.x / m.ScF + m.Cx;
            y = v.y / m.ScF + m.Cy;
            z = v.z / m.ScF + m.Cz;
            nx = v.nx; ny = v.ny; nz = v.nz;
        }

        public void ToNormalized(BodyMetrics m)
        {
            x = (x - m.Cx) * m.ScF;
            y = (y - m.Cy) * m.ScF;
            z = (z - m.Cz) * m.ScF;
        }

        public void AddNormal(float norx, float nory, float norz)
        {
            this.nx += norx; this.ny += nory; this.nz += norz;
        }

        /// <summary>
        /// A vertex that no face uses has a zero sum, so the length is 0 and float division gives
        /// NaN components.
        /// </summary>
        public void Normalize()
        {
            float length = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);
            nx = nx / length; ny = ny / length; nz = nz / length;
        }

        /// <summary>
        /// Moves the position along the normal; once the normal is unit length, the offset distance
        /// equals nudge.
        /// </summary>
        public float NudgeX(float nudge)
        {
            return x + nx * nudge;
        }
        public float NudgeY(float nudge)
        {
            return y + ny * nudge;
        }
        public float NudgeZ(float nudge)
        {
            return z + nz * nudge;
        }
    }

    /// <summary>
    /// Three vertex indexes and the face normal, filled by SetNormal.
    /// </summary>
    public class TFace
    {
        public int i1;
        public int i2;
        public int i3;
        public float nx;
        public float ny;
        public float nz;

        public TFace(int j1, int j2, int j3)
        {
            i1 = j1; i2 = j2; i3 = j3;
        }

        /// <summary>
        /// Copies indexes and normal, so the copy does not share state with the source.
        /// </summary>
        public TFace(TFace t)
        {
            this.i1 = t.i1; this.i2 = t.i2; this.i3 = t.i3;
            this.nx = t.nx; this.ny = t.ny; this.nz = t.nz;
        }

        public void SetNormal(Normal n)
        {
            this.nx = n.nx; this.ny = n.ny; this.nz = n.nz;
        }
    }
    #endregion
}
