/*
 * Loads GEngine's configured, analysed and optimised stages from small shell and result files
 * written by Files. It checks the face classes, the field and scale ranges and the vertex lines
 * through the XOBJ that the shown stage saves. GEngine is static, so the constructor resets it
 * before every test, loads metrics centred at the origin with scale 1 and rebuilds the materials
 * table. Draw mode, load case and scale settings are set before each load, because the load reads
 * them.
 */
using System.IO;
using System.Linq;
using TorsaNor.Ds;
using TorsaNor.Gr;
using Xunit;

namespace Gr.Tests
{
    // Configured, analysed and optimised stages: face classes from the materials and the shell
    // flags, and the field range each result mode gives.
    public class FieldStageTests
    {
        /// <summary>
        /// xUnit creates an instance per test, so each test gets its own temporary folder.
        /// </summary>
        readonly string dir = Files.NewDir();

        static readonly float[][] Square = { new[] { 0f, 0f, 0f }, new[] { 1f, 0f, 0f }, new[] { 1f, 1f, 0f }, new[] { 0f, 1f, 0f } };
        // full-domain node of each vertex (1-based): the results of vertices 0..3 are values 3, 1, 2, 4
        static readonly int[] Map = { 3, 1, 2, 4 };

        public FieldStageTests()
        {
            GEngine.Empty();
            Files.Metrics(dir, 0f, 0f, 0f, 1f);
            GEngine.LoadMetrics(dir);
            // Row order gives the material ids the faces use: 1 is Shapable (class 1) and 2 is
            // Fixed (class 2).
            Session.DsMain.Materials.Clear();
            foreach (var t in new[] { "Shapable", "Fixed" })
            {
                var row = Session.DsMain.Materials.NewMaterialsRow();
                row.RegType = t;
                Session.DsMain.Materials.AddMaterialsRow(row);
            }
        }

        [Fact]
        public void PartConfig_ClassesFromMaterialsStrippedCutAndInterface()
        {
            // material 1 free, 2 fixed; flags 4 stripped, 16 cut, 1 interface
            Files.Shell(Path.Combine(dir, "mxp.shell"), new[] {
                new[] { 1, 0, 1, 2, 3 }, new[] { 2, 0, 1, 3, 4 }, new[] { 1, 4, 1, 2, 4 },
                new[] { 1, 4 | 16, 2, 3, 4 }, new[] { 2, 1, 1, 2, 3 } }, Square, Map);
            GEngine.PartCfgLoad(dir);
            Assert.Equal(GEngine.DrawPartTypes.PartCfg, GEngine.DrawPartType);
            // Face 3 (stripped) becomes class 5 and face 4 (stripped and cut) becomes class 6,
            // whatever their material; face 5, the interface face, is not among the expected f
            // lines.
            var faces = new[] { "f 1 2 3 1", "f 1 3 4 2", "f 1 2 4 5", "f 2 3 4 6" };
            Assert.Equal(faces, Files.SavedXobj(dir, "f "));

            // more than 64 materials
            for (int i = 0; i < 70; i++)
                Session.DsMain.Materials.AddMaterialsRow(Session.DsMain.Materials.NewMaterialsRow());
            // With 72 materials, 70 of them without a RegType, the classes must not change.
            GEngine.PartCfgLoad(dir);
            Assert.Equal(faces, Files.SavedXobj(dir, "f "));
        }

        void AnaShell(string fieldfile, params float[] values)
        {
            Files.Shell(Path.Combine(dir, "rep_mxp.shell"), new[] { new[] { 1, 0, 1, 2, 3 }, new[] { 1, 0, 1, 3, 4 } }, Square, Map);
            Files.Values(Path.Combine(dir, fieldfile), values);
        }

        [Fact]
        public void PartAnalyzed_FieldRangePerMode()
        {
            // Through Map the corners get 1, -4, 2 and 0.5; both files hold these values, so no
            // range depends on which file a mode reads.
            AnaShell("rep_mxr.nams", -4f, 2f, 1f, 0.5f);
            AnaShell("rep_mxr.negm", -4f, 2f, 1f, 0.5f);

            // magnitudes, scale from 0
            GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.AMStress;
            GEngine.PartAnaLoad(dir);
            Assert.Equal(GEngine.DrawPartTypes.Analysis, GEngine.DrawPartType);
            // Magnitudes 1, 4, 2 and 0.5 give a field of 0.5..4, and vertex 0's v line carries its
            // value 1 as a fourth number.
            Assert.Equal(new[] { 0.5f, 4f, 0f, 4f }, new[] { GEngine.PartAna.FieldValueMin, GEngine.PartAna.FieldValueMax, GEngine.PartAna.ScaleValueMin, GEngine.PartAna.ScaleValueMax });
            Assert.Equal("v 0.000000E+00 0.000000E+00 0.000000E+00 1.000000E+00", Files.SavedXobj(dir, "v ")[0]);
            Assert.Equal("#[Field]=AMStress", Files.SavedXobj(dir, "#[Field]").Single());

            // signed, scale centred on zero
            GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.SgnAMStress;
            GEngine.PartAnaLoad(dir);
            // The scale spans the larger magnitude, 4, on both sides of zero.
            Assert.Equal(new[] { -4f, 2f, -4f, 4f }, new[] { GEngine.PartAna.FieldValueMin, GEngine.PartAna.FieldValueMax, GEngine.PartAna.ScaleValueMin, GEngine.PartAna.ScaleValueMax });

            // eigenmode normalised to 1
            GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Eigenmode;
            GEngine.PartAnaLoad(dir);
            // Each magnitude is divided by the largest, 4, so 0.5 gives 0.125.
            Assert.Equal(new[] { 0.125f, 1f, 0f, 1f }, new[] { GEngine.PartAna.FieldValueMin, GEngine.PartAna.FieldValueMax, GEngine.PartAna.ScaleValueMin, GEngine.PartAna.ScaleValueMax });

            // a custom scale outlives the reload
            GEngine.PartAna.CustomScaleFlag = true;
            GEngine.PartAnaSetRange(-1f, 10f);
            GEngine.PartAnaLoad(dir);
            Assert.Equal(new[] { -1f, 10f }, new[] { GEngine.PartAna.ScaleValueMin, GEngine.PartAna.ScaleValueMax });
            // Cleared so that later loads compute their scale again.
            GEngine.PartAna.CustomScaleFlag = false;

            // geometry: no field is written
            GEngine.DrawPartAnaMode = GEngine.DrawPartAnaModes.Geometry;
            GEngine.PartAnaLoad(dir);
            Assert.Equal("v 0.000000E+00 0.000000E+00 0.000000E+00", Files.SavedXobj(dir, "v ")[0]);
        }

        [Fact]
        public void PartOptimized_DefaultResultAndAutoScaledDeformation()
        {
            Files.Shell(Path.Combine(dir, "mxr.shell"), new[] { new[] { 1, 0, 1, 2, 3 }, new[] { 1, 0, 1, 3, 4 } }, Square, Map);
            // Through Map the corners get 1, 3, -6 and 2, so the magnitudes give a field of 1..6
            // and a scale of 0..6.
            Files.Values(Path.Combine(dir, "mxr.ndis"), 3f, -6f, 1f, 2f);
            GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Displacements;
            GEngine.DrawLoadCaseId = 0;
            GEngine.PartOptLoadDefault(dir);
            Assert.Equal(GEngine.DrawPartTypes.Optimization, GEngine.DrawPartType);
            Assert.Equal(2, GEngine.PartOpt.NumTriangles());
            Assert.Equal(new[] { 1f, 6f, 0f, 6f }, new[] { GEngine.PartOpt.FieldValueMin, GEngine.PartOpt.FieldValueMax, GEngine.PartOpt.ScaleValueMin, GEngine.PartOpt.ScaleValueMax });

            // load case 1: state vector (type 1, 3 x 4 scalars); the largest shown component moves
            // its vertex by 0.2
            using (var bw = new BinaryWriter(File.Create(Path.Combine(dir, "mxr.sstate.0001"))))
            {
                // Type comes first, then the count; the floats run x, y, z per node, so only node
                // 1 (z 0.5) and node 3 (z 0.25) move.
                bw.Write(1); bw.Write(12);
                foreach (var f in new[] { 0f, 0f, 0.5f, 0f, 0f, 0f, 0f, 0f, 0.25f, 0f, 0f, 0f }) bw.Write(f);
            }
            GEngine.DrawPartOptMode = GEngine.DrawPartOptModes.Geometry;
            GEngine.DrawLoadCaseId = 1;
            // -1 asks for an automatic scale: 0.5 maps to 0.2, a factor of 0.4, so 0.25 becomes
            // 0.1.
            GEngine.PartOpt.DeformScaleFactor = -1f;
            GEngine.PartOptLoadDefault(dir);
            // Reset for later tests; the stage that is already loaded keeps its deformed vertices.
            GEngine.DrawLoadCaseId = 0;
            // vertex 0 is node 3 (z 0.25 -> 0.1), vertex 1 is node 1 (z 0.5 -> 0.2)
            Assert.Equal(new[] { "v 0.000000E+00 0.000000E+00 1.000000E-01", "v 1.000000E+00 0.000000E+00 2.000000E-01" }, Files.SavedXobj(dir, "v ").Take(2));
        }
    }
}
