/*
 * Converts a stage's vertices and triangle faces into the text mesh format read by the field
 * viewer, optionally zipped. Write drives the sequence. PushVertices fills nodes with 1-based ids
 * and optional per-vertex field values. One PushFaces overload fills triangles with 1-based
 * corners and a colour class. RemoveRedundant drops vertices that no kept face uses and renumbers
 * the rest, and Export writes the result. Node.id carries three meanings in turn: the original
 * position, a used marker, and finally the output index or -1.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace TorsaNor.Gr;

internal class ExporterXOBJ
{
    /// <summary>
    /// True only when a field array with one value per vertex was pushed; it adds a fourth number
    /// to every vertex line.
    /// </summary>
    private bool haveNodeField;

    private int numNodes;
    private Node[] nodes;

    private int numTriangles;
    private Triangle[] triangles;

    internal ExporterXOBJ()
    {
        haveNodeField = false;
        numNodes = 0;
        numTriangles = 0;
    }

    /// <summary>
    /// One stage's shell for the field viewer: faces with their colour classes (plain faces when
    /// colorsInx is null), the field with the vertices only when one is named and loaded. False
    /// when the stage has no faces.
    /// </summary>
    internal static bool Write(string filename, string projname, BodyMetrics metrics, Vertex[] vtx, TFace[] faces, int[] colorsInx, float[] field, string fieldname)
    {
        // A stage without faces writes no file at all.
        if (faces.Length == 0) return false;
        // The field goes out only when it has exactly one value per vertex and a non-empty name;
        // otherwise vertices carry coordinates alone and the Field metadata line stays empty.
        bool withField = field != null && fieldname.Length > 0 && field.Length == vtx.Length;
        ExporterXOBJ exp = new ExporterXOBJ();
        exp.PushVertices(metrics, vtx, withField ? field : null);
        // With colour indices the faces must actually be ETFace instances, or the array cast
        // throws.
        if (colorsInx != null) exp.PushFaces((ETFace[])faces, colorsInx);
        else exp.PushFaces(faces);
        exp.RemoveRedundant();
        exp.Export(filename, projname, withField ? fieldname : string.Empty);
        return true;
    }

    internal void PushVertices(BodyMetrics metrics, Vertex[] verticesArray, float[] fieldArray)
    {
        numNodes = verticesArray.Length;
        nodes = new Node[numNodes];

        haveNodeField = false;
        if (fieldArray != null)
        {
            haveNodeField = fieldArray.Length == numNodes;
        }

        for (int i = 0; i < numNodes; i++)
        {
            Vertex v = new Vertex(verticesArray[i], metrics);

            Node node = new Node(v.x, v.y, v.z);
            // Ids start 1-based at the array position; RemoveRedundant relies on every id being
            // positive before it marks used nodes with 0.
            node.id = i + 1;
            if (haveNodeField)
            {
                node.f = fieldArray[i];
            }

            nodes[i] = node;
        }
    }

    internal void PushFaces(ETFace[] trianglesArray, int[] solidColoInx)
    {
        numTriangles = trianglesArray.Length;
        triangles = new Triangle[numTriangles];
        for (int i = 0; i < numTriangles; i++)
        {
            ETFace t = trianglesArray[i];

            // Corners become 1-based so they match node ids and the vertex numbering of the face
            // lines.
            Triangle t1 = new Triangle(t.i1 + 1, t.i2 + 1, t.i3 + 1);

            // The face's matid picks a colour class through solidColoInx, and the flag checks
            // below override it in order: a face that is both stripped and cut ends with 6, and an
            // interface face always ends with -1.
            int matid = solidColoInx[(int)t.matid];
            if (t.IsStripped())
            {
                matid = 5;
            }
            if (t.IsCut())
            {
                matid = 6;
            }
            if (t.IsInterface())
            {
                matid = -1; // not exported
            }

            t1.matid = matid;

            triangles[i] = t1;
        }
    }

    internal void PushFaces(TFace[] trianglesArray)
    {
        numTriangles = trianglesArray.Length;
        triangles = new Triangle[numTriangles];
        for (int i = 0; i < numTriangles; i++)
        {
            TFace t = trianglesArray[i];

            // matid stays 0 from the constructor, so every face is kept and written with class 0.
            Triangle t1 = new Triangle(t.i1 + 1, t.i2 + 1, t.i3 + 1);
            triangles[i] = t1;
        }
    }

    /// <summary>
    /// Compacts the numbering. Four nodes where kept faces use 1, 3 and 4 give new ids 1→1, 2→-1,
    /// 3→2, 4→3, and face (1,3,4) becomes (1,2,3). Faces with negative matid keep their old numbers
    /// but are never written. It must run after both Push calls and before Export, because
    /// WriteToStream writes only nodes with positive ids.
    /// </summary>
    internal void RemoveRedundant()
    {
        /// Used nodes in triangles
        foreach (Triangle t in triangles)
        {
            if (t.matid >= 0)
            {
                nodes[t.n1 - 1].id = 0;
                nodes[t.n2 - 1].id = 0;
                nodes[t.n3 - 1].id = 0;
            }
        }

        // Translate node indexes (nodes value become index in vertexes array)
        // unused nodes get id=-1
        int vertexCount = 0;
        foreach (Node n in nodes)
        {
            // Counting in array order keeps the new ids ascending, so the k-th vertex line written
            // is vertex k.
            if (n.id == 0)
            {
                vertexCount++;
                n.id = vertexCount;
            }
            else
            {
                n.id = -1;
            }
        }

        // Update triangle node indexes
        foreach (Triangle t in triangles)
        {
            if (t.matid >= 0)
            { 
                t.n1 = nodes[t.n1 - 1].id;
                t.n2 = nodes[t.n2 - 1].id;
                t.n3 = nodes[t.n3 - 1].id;
            }
        }
    }

    internal void Export(string filename, string projname, string fieldname)
    {
        // Only a name ending in .xobj.zip is zipped; .xobj and any other name are written as plain
        // text.
        XobjFileTypes filetype = GetXobjFileType(filename);
        if (filetype == XobjFileTypes.XobjZip)
        {
            // ZipArchiveMode.Create throws when the file already exists, so an old archive is
            // removed first.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            // The single entry is named after the file minus its last extension, so
            // "part.xobj.zip" yields an entry "part.xobj".
            string fname = Path.GetFileName(Path.ChangeExtension(filename, null));

            using (ZipArchive archive = ZipFile.Open(filename, ZipArchiveMode.Create))
            {
                ZipArchiveEntry entry = archive.CreateEntry(fname, CompressionLevel.Optimal);
                using (Stream zipStream = entry.Open())
                {
                    using (StreamWriter sw = new StreamWriter(zipStream))
                    {
                        WriteToStream(sw, projname, fieldname);
                    }
                }
            }
        }
        else
        {
            using (StreamWriter sw = new StreamWriter(filename))
            {
                WriteToStream(sw, projname, fieldname);
            }
        }
    }

    private void WriteToStream(StreamWriter sw, string projname, string fieldname)
    {
        sw.WriteLine(@"# Part optimized by DORVAVEL RalnoVio.");
        sw.WriteLine(@"# Metadata Begin");
        sw.WriteLine(@"#[Project]=" + projname);
        sw.WriteLine(@"#[Field]=" + fieldname);
        sw.WriteLine(@"# Metadata End");
        sw.WriteLine(@"# Vertices list");
        foreach (Node n in nodes)
        {
            // Unused vertices carry -1 after RemoveRedundant and are skipped here.
            if (n.id > 0)
            {
                if (haveNodeField)
                {
                    sw.WriteLine(@"v" + FStr(n.x) + FStr(n.y) + FStr(n.z) + FStr(n.f)); // array is sorted, we can skip ids
                }
                else
                {
                    sw.WriteLine(@"v" + FStr(n.x) + FStr(n.y) + FStr(n.z));
                }
            }
        }
        sw.WriteLine(@"# Triangle faces list");
        foreach (Triangle t in triangles)
        {
            if (t.matid >= 0)
            {
                // A face line holds three 1-based vertex numbers followed by the colour class.
                sw.WriteLine(@"f" + IStr(t.n1) + IStr(t.n2) + IStr(t.n3) + IStr(t.matid));
            }
        }
        sw.WriteLine(@"# End part optimized by DORVAVEL RalnoVio.");
    }

    private static string IStr(int a) => $@" {a.ToString(CultureInfo.InvariantCulture)}";
    /// <summary>
    /// Writes scientific notation with a six-digit mantissa, invariant culture and a leading space
    /// separator, so 1.5f becomes " 1.500000E+00".
    /// </summary>
    private static string FStr(float a) => $@" {a.ToString(@"0.000000E+00", CultureInfo.InvariantCulture)}";

    private static XobjFileTypes GetXobjFileType(string filename)
    {
        // Only the lowercased file name is compared, so "PART.XOBJ.ZIP" also counts as zipped.
        string filename2 = Path.GetFileName(filename).ToLowerInvariant();

        if (filename2.EndsWith(@".xobj.zip"))
        {
            return XobjFileTypes.XobjZip;
        }

        if (filename2.EndsWith(@".xobj"))
        {
            return XobjFileTypes.Xobj;
        }

        return XobjFileTypes.None;
    }

    private enum XobjFileTypes
    {
        None,
        Xobj,
        XobjZip
    }

    private class Node
    {
        public int id;

        public float x;
        public float y;
        public float z;

        public float f;

        public Node(float xx, float yy, float zz)
        {
            id = 0;
            x = xx;
            y = yy;
            z = zz;
            f = 0;
        }
    }

    private class Triangle
    {
        public int n1;
        public int n2;
        public int n3;

        /// <summary>
        /// This colour class is written as the face's last number; a negative value leaves the face
        /// out of the export.
        /// </summary>
        public int matid;

        public Triangle(int i1, int i2, int i3)
        {
            n1 = i1;
            n2 = i2;
            n3 = i3;
            matid = 0;
        }
    }
}
