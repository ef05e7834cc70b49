using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using TorsaNor.Gr;

namespace PTFieldView.Gr
{
    /// <summary>
    /// Reads a surface in the XOBJ form written by RalnoVio (TorsaNor.Gr ExporterXOBJ): plain text,
    /// or a .xobj.zip holding one entry named after the file without ".zip". Lines "#[Project]=",
    /// "#[Field]=", "v x y z [f]" and "f n1 n2 n3 class" (1-based); other comment lines are skipped.
    /// </summary>
    public class ImporterXobj
    {
        public string ProjectName { get; private set; } = string.Empty;
        public string FieldName { get; private set; } = string.Empty;

        /// <summary>
        /// Vertices in model units.
        /// </summary>
        internal Vertex[] Vertices { get; private set; } = new Vertex[0];

        /// <summary>
        /// One value per vertex, null when not every vertex line carries a field value.
        /// </summary>
        internal float[] Field { get; private set; }

        /// <summary>
        /// Triangles with 0-based indices; matid holds the region class (0 none, 1 free, 2 fixed,
        /// 3 contact, 4 excluded, 5 stripped, 6 cut).
        /// </summary>
        internal ETFace[] Faces { get; private set; } = new ETFace[0];

        public void Import(string filename)
        {
            if (filename.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                using (ZipArchive archive = ZipFile.OpenRead(filename))
                {
                    ZipArchiveEntry entry = archive.GetEntry(Path.GetFileNameWithoutExtension(filename));
                    if (entry == null && archive.Entries.Count > 0) entry = archive.Entries[0];
                    if (entry == null) throw new InvalidDataException("The archive " + Path.GetFileName(filename) + " holds no xobj file.");
                    using (StreamReader sr = new StreamReader(entry.Open()))
                    {
                        Read(sr);
                    }
                }
            }
            else
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    Read(sr);
                }
            }
        }

        private void Read(StreamReader sr)
        {
            List<Vertex> vertices = new List<Vertex>();
            List<float> field = new List<float>();
            List<ETFace> faces = new List<ETFace>();
            ProjectName = string.Empty;
            FieldName = string.Empty;

            string line;
            int lineNo = 0;
            while ((line = sr.ReadLine()) != null)
            {
                lineNo++;
                line = line.Trim();
                if (line.StartsWith("#[Project]=")) { ProjectName = line.Substring(11); continue; }
                if (line.StartsWith("#[Field]=")) { FieldName = line.Substring(9); continue; }
                if (line.Length == 0 || line[0] == '#') continue;

                string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (t[0] == "v" && (t.Length == 4 || t.Length == 5))
                {
                    vertices.Add(new Vertex(Num(t[1], lineNo), Num(t[2], lineNo), Num(t[3], lineNo)));
                    if (t.Length == 5) field.Add(Num(t[4], lineNo));
                }
                else if (t[0] == "f" && (t.Length == 4 || t.Length == 5))
                {
                    int i1 = Index(t[1], lineNo, vertices.Count), i2 = Index(t[2], lineNo, vertices.Count), i3 = Index(t[3], lineNo, vertices.Count);
                    short cls = 0;
                    if (t.Length == 5 && !short.TryParse(t[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out cls))
                        throw new InvalidDataException("Invalid region class '" + t[4] + "' in xobj line " + lineNo + ".");
                    faces.Add(new ETFace(cls, 0, i1, i2, i3));
                }
                else
                {
                    throw new InvalidDataException("Invalid xobj line " + lineNo + ": " + line);
                }
            }
            if (faces.Count == 0) throw new InvalidDataException("The file holds no triangle faces.");

            Vertices = vertices.ToArray();
            Field = (field.Count == vertices.Count) ? field.ToArray() : null;
            Faces = faces.ToArray();
        }

        private static float Num(string s, int lineNo)
        {
            float f;
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                throw new InvalidDataException("Invalid number '" + s + "' in xobj line " + lineNo + ".");
            return f;
        }

        /// <summary>
        /// A 1-based vertex number of a face, among the count vertices read so far, made 0-based.
        /// </summary>
        private static int Index(string s, int lineNo, int count)
        {
            int i;
            if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < 1 || i > count)
                throw new InvalidDataException("Invalid vertex number '" + s + "' in xobj line " + lineNo + ".");
            return i - 1;
        }
    }
}
