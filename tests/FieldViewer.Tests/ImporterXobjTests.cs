/*
 * Tests ImporterXobj, which reads a text surface. Comment lines carry the metadata, each v line
 * gives x, y, z and one field value, and each f line gives three one-based vertex numbers and a
 * material id. Import takes either the plain file or a zip holding it and fills ProjectName,
 * FieldName, Vertices, Field and Faces, with zero-based face indices. On bad input it throws
 * FileNotFoundException or InvalidDataException. One test writes the file through GEngine's
 * exporter from binary stage files, so writer and reader are checked against each other.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using PTFieldView.Gr;
using TorsaNor.Ds;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FieldViewer.Tests
{
    // Reading the XOBJ surface (plain, zipped, and as RalnoVio writes it) and the errors it reports.
    public class ImporterXobjTests
    {
        /// <summary>
        /// Four vertices form a 4 by 2 rectangle at z = 0, with field values 1, 3, 5 and 7 as their
        /// fourth numbers. The two faces have materials 1 and 5.
        /// </summary>
        internal const string Xobj =
            "# Part optimized by DORVAVEL RalnoVio.\n# Metadata Begin\n#[Project]=Bracket\n#[Field]=AMStress\n# Metadata End\n" +
            "# Vertices list\nv 0.000000E+00 0.000000E+00 0.000000E+00 1.000000E+00\nv 4.000000E+00 0.000000E+00 0.000000E+00 3.000000E+00\n" +
            "v 4.000000E+00 2.000000E+00 0.000000E+00 5.000000E+00\nv 0.000000E+00 2.000000E+00 0.000000E+00 7.000000E+00\n" +
            "# Triangle faces list\nf 1 2 3 1\nf 1 3 4 5\n# End part optimized by DORVAVEL RalnoVio.\n";

        internal static string NewDir()
        {
            // A GUID makes the folder name unique, so tests never share files.
            var d = Path.Combine(Path.GetTempPath(), "fvtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        internal static string Write(string name, string text)
        {
            // Each written file gets a new folder of its own.
            var f = Path.Combine(NewDir(), name);
            File.WriteAllText(f, text);
            return f;
        }

        [Fact]
        public void Import_PlainAndZipped_MetadataVerticesFieldAndClasses()
        {
            var plain = Write("part.xobj", Xobj);
            var zipped = plain + ".zip";
            // The zip holds a single entry named part.xobj with the same text as the plain file.
            using (var zip = ZipFile.Open(zipped, ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("part.xobj").Open())) w.Write(Xobj);

            foreach (var f in new[] { plain, zipped })
            {
                var imp = new ImporterXobj();
                imp.Import(f);
                Assert.Equal("Bracket", imp.ProjectName);
                Assert.Equal("AMStress", imp.FieldName);
                Assert.Equal(4, imp.Vertices.Length);
                Assert.Equal(new[] { 4f, 2f, 0f }, new[] { imp.Vertices[2].x, imp.Vertices[2].y, imp.Vertices[2].z });
                Assert.Equal(new[] { 1f, 3f, 5f, 7f }, imp.Field);
                // The face line "f 1 3 4 5" is read as indices 0, 2, 3 with matid 5.
                Assert.Equal(new[] { 0, 2, 3, 5 }, new[] { imp.Faces[1].i1, imp.Faces[1].i2, imp.Faces[1].i3, (int)imp.Faces[1].matid });
            }
        }

        [Fact]
        public void Import_FileWrittenByRalnoVio()
        {
            // an analysed stage (two triangles of material "Shapable", AM stress field) saved by
            // TorsaNor.Gr as .xobj.zip through its ExporterXOBJ
            var dir = NewDir();
            // GEngine and Session keep static state, so the engine is emptied and the material
            // table cleared before this stage is built.
            TorsaNor.Gr.GEngine.Empty();
            Bin(Path.Combine(dir, "mxm.mmetr"), w => { foreach (var v in new[] { 0f, 0f, 0f, 1f, 2f, 2f, 0f }) w.Write(v); });
            TorsaNor.Gr.GEngine.LoadMetrics(dir);
            Session.DsMain.Materials.Clear();
            var row = Session.DsMain.Materials.NewMaterialsRow();
            row.RegType = "Shapable";
            Session.DsMain.Materials.AddMaterialsRow(row);
            // Layout: a triangle count of 2, then two shorts and three vertex numbers for each
            // triangle. A vertex count of 4 follows, then an id and x, y, z for each vertex of the
            // unit square.
            Bin(Path.Combine(dir, "rep_mxp.shell"), w =>
            {
                w.Write(2);
                foreach (var t in new[] { new[] { 1, 2, 3 }, new[] { 1, 3, 4 } }) { w.Write((short)1); w.Write((short)0); foreach (var i in t) w.Write(i); }
                w.Write(4);
                var xy = new[] { 0f, 0f, 1f, 0f, 1f, 1f, 0f, 1f };
                for (int i = 0; i < 4; i++) { w.Write(i + 1); w.Write(xy[2 * i]); w.Write(xy[2 * i + 1]); w.Write(0f); }
            });
            // The value count comes first, then one float per vertex. The -2 written for the
            // second vertex is read back as 2.
            Bin(Path.Combine(dir, "rep_mxr.nams"), w => { w.Write(4); foreach (var v in new[] { 1f, -2f, 3f, 4f }) w.Write(v); });
            // Choosing AMStress before PartAnaLoad is what makes the exported FieldName read
            // AMStress.
            TorsaNor.Gr.GEngine.DrawPartAnaMode = TorsaNor.Gr.GEngine.DrawPartAnaModes.AMStress;
            TorsaNor.Gr.GEngine.PartAnaLoad(dir);
            var file = Path.Combine(dir, "shown.xobj.zip");
            Assert.True(TorsaNor.Gr.GEngine.SaveCurrentToXobj(file));

            var imp = new ImporterXobj();
            imp.Import(file);
            Assert.Equal("AMStress", imp.FieldName);
            Assert.Equal(new[] { 1f, 1f, 0f }, new[] { imp.Vertices[2].x, imp.Vertices[2].y, imp.Vertices[2].z });
            Assert.Equal(new[] { 1f, 2f, 3f, 4f }, imp.Field);
            // Both faces come back with matid 1.
            Assert.Equal(new[] { 1, 1 }, imp.Faces.Select(t => (int)t.matid));
        }

        static void Bin(string path, Action<BinaryWriter> body)
        {
            using (var w = new BinaryWriter(File.Create(path))) body(w);
        }

        [Fact]
        public void Import_MissingOrMalformed_GivesItsMessage()
        {
            Assert.Throws<FileNotFoundException>(() => new ImporterXobj().Import(Path.Combine(NewDir(), "none.xobj")));

            // Each case writes a new bad.xobj, and the helper returns the message of the
            // InvalidDataException.
            string Error(string text) => Assert.Throws<InvalidDataException>(() => new ImporterXobj().Import(Write("bad.xobj", text))).Message;
            // Only three v lines exist, so vertex number 4 on the fourth line is rejected, and the
            // message names that line.
            Assert.Equal("Invalid vertex number '4' in xobj line 4.", Error("v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 4 1\n"));
            Assert.Equal("Invalid xobj line 1: vt 0 0", Error("vt 0 0\n"));
            // Vertices without any f line are still an error.
            Assert.Equal("The file holds no triangle faces.", Error("# empty\nv 0 0 0\n"));
        }
    }
}
