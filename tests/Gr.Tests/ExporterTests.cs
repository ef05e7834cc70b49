/*
 * Runs each of GEngine's shell exporters on one stage: a unit square split into two triangles,
 * saved as mxr.surface with a metrics centre of 10, 20, 30 and a scale factor of 0.5. xUnit makes
 * a new instance for each test, so every test gets a fresh folder and a freshly loaded stage. The
 * assertions check each format's framing, and check that vertex (0,1,0) is written as (10,22,30).
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using TorsaNor.Gr;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gr.Tests
{
    // Each exporter writes the export stage (mxr.surface, normalised) back in model units:
    // x / ScF + Cx with Cx, Cy, Cz = 10, 20, 30 and ScF = 0.5.
    public class ExporterTests
    {
        readonly string dir;

        public ExporterTests()
        {
            dir = Files.NewDir();
            Files.Metrics(dir, 10f, 20f, 30f, 0.5f);
            Files.Surface(dir,
                new[] { new[] { 0f, 0f, 0f }, new[] { 1f, 0f, 0f }, new[] { 1f, 1f, 0f }, new[] { 0f, 1f, 0f } },
                new short[4], new[] { new[] { 1, 2, 3 }, new[] { 1, 3, 4 } });
            // The engine's static state is cleared before the metrics and then the stage are
            // loaded.
            GEngine.Empty();
            GEngine.LoadMetrics(dir);
            GEngine.PartExpLoad(dir);
        }

        string Out(string name) { return Path.Combine(dir, name); }

        [Fact]
        public void StlBinary_HeaderCountFacetsInModelUnits()
        {
            GEngine.ExportShellToSTLBinary(Out("part.stl"));
            var b = File.ReadAllBytes(Out("part.stl"));
            // Binary STL has an 80-byte header plus a 4-byte count, then 50 bytes per facet (12
            // floats plus a 2-byte attribute): 84 + 2 × 50 = 184.
            Assert.Equal(84 + 50 * 2, b.Length);
            // The header is the part name padded with spaces to 80 bytes.
            Assert.Equal("RalnoVioPart".PadRight(80), Encoding.ASCII.GetString(b, 0, 80));
            Assert.Equal(2u, BitConverter.ToUInt32(b, 80));
            // facet 1: normal (0,0,1), second vertex (12,20,30)
            Assert.Equal(1f, BitConverter.ToSingle(b, 84 + 8));
            // The second vertex starts 24 bytes into the facet, after the normal and the first
            // vertex. Vertex (1,0,0) becomes 1 / 0.5 + 10 = 12, then 20 and 30.
            Assert.Equal(new[] { 12f, 20f, 30f }, new[] { 0, 4, 8 }.Select(o => BitConverter.ToSingle(b, 84 + 24 + o)));
        }

        [Fact]
        public void StlAscii_SolidFacetsAndInvariantNumbers()
        {
            GEngine.ExportShellToSTLAscii(Out("part.stl"));
            var lines = File.ReadAllLines(Out("part.stl"));
            Assert.Equal("solid RalnoVioPart", lines.First());
            Assert.Equal("endsolid RalnoVioPart", lines.Last());
            Assert.Equal(2, lines.Count(l => l.StartsWith("facet normal")));
            Assert.Equal("vertex 1.2000000E+01 2.0000000E+01 3.0000000E+01", lines[4]);
        }

        [Fact]
        public void Obj_VerticesAndOneBasedFaces()
        {
            GEngine.ExportShellToOBJ(Out("part.obj"));
            var lines = File.ReadAllLines(Out("part.obj"));
            Assert.Equal(4, lines.Count(l => l.StartsWith("v ")));
            Assert.Contains("v 1.2000000E+01 2.0000000E+01 3.0000000E+01", lines);
            // OBJ faces keep the one-based vertex numbers of the stage.
            Assert.Equal(new[] { "f 1 2 3", "f 1 3 4" }, lines.Where(l => l.StartsWith("f ")));
        }

        [Fact]
        public void Step_Part21WithOneFacePerTriangleAndSharedEdges()
        {
            GEngine.ExportShellToSTEP(Out("part.step"));
            var text = File.ReadAllText(Out("part.step"));
            Assert.StartsWith("ISO-10303-21;", text);
            Assert.Contains("FILE_SCHEMA (('AUTOMOTIVE_DESIGN", text);
            Assert.Matches(@"time_stamp \*/ '\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d'", text);
            // There is one ADVANCED_FACE per triangle.
            Assert.Equal(2, Regex.Matches(text, "=ADVANCED_FACE\\(").Count);
            // square split by a diagonal: 5 distinct edges
            Assert.Equal(5, Regex.Matches(text, "=EDGE_CURVE\\(").Count);
            // Vertex (1,1,0) becomes (12,22,30).
            Assert.Contains("=CARTESIAN_POINT('',(1.2000000E+01,2.2000000E+01,3.0000000E+01));", text);
            Assert.EndsWith("END-ISO-10303-21;", text.TrimEnd());
        }

        [Fact]
        public void Amf_MeshVerticesAndZeroBasedTriangles()
        {
            GEngine.ExportShellToAMF(Out("part.amf"));
            var mesh = XDocument.Load(Out("part.amf")).Root.Element("object").Element("mesh");
            var vertices = mesh.Element("vertices").Elements("vertex").ToList();
            Assert.Equal(4, vertices.Count);
            Assert.Equal(12.0, double.Parse(vertices[1].Element("coordinates").Element("x").Value, System.Globalization.CultureInfo.InvariantCulture));
            var tris = mesh.Element("volume").Elements("triangle").ToList();
            Assert.Equal(2, tris.Count);
            // AMF triangles are zero-based, so face 1 3 4 is written as 0 2 3.
            Assert.Equal(new[] { "0", "2", "3" }, new[] { "v1", "v2", "v3" }.Select(n => tris[1].Element(n).Value));
        }

        [Fact]
        public void Xobj_PlainAndZipped_NothingShownGivesFalse()
        {
            GEngine.SetProjectName("Bracket");
            Assert.True(GEngine.SaveCurrentToXobj(Out("part.xobj")));
            var lines = File.ReadAllLines(Out("part.xobj"));
            Assert.Contains("#[Project]=Bracket", lines);
            Assert.Equal(4, lines.Count(l => l.StartsWith("v ")));
            Assert.Contains("v 1.000000E+01 2.200000E+01 3.000000E+01", lines);
            // The xobj format uses six decimals and appends the material id, which is 0 on this
            // stage.
            Assert.Equal(new[] { "f 1 2 3 0", "f 1 3 4 0" }, lines.Where(l => l.StartsWith("f ")));

            Assert.True(GEngine.SaveCurrentToXobj(Out("part.xobj.zip")));
            using (var zip = ZipFile.OpenRead(Out("part.xobj.zip")))
            {
                // The zip holds one entry, named as the zip file without .zip, with the same lines
                // as the plain file.
                var entry = Assert.Single(zip.Entries);
                Assert.Equal("part.xobj", entry.Name);
                using (var r = new StreamReader(entry.Open()))
                    Assert.Equal(lines, r.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }

            // With nothing shown after Clear, saving returns false and writes no file.
            GEngine.Clear();
            Assert.False(GEngine.SaveCurrentToXobj(Out("none.xobj")));
            Assert.False(File.Exists(Out("none.xobj")));
        }
    }
}
