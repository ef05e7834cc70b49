/*
 * Writes a triangle mesh as an AMF XML file. The constructor copies the vertices, adjusted with
 * the body metrics, and the faces; Export then writes one object whose mesh lists every vertex,
 * followed by one volume of triangles that refer to those vertices by position.
 */
using System.IO;
using System.Globalization;

namespace TorsaNor.Gr
{
    internal class ExporterAMF
    {
        Vertex[] Vertices;
        public TFace[] Triangles;

        /// <summary>
        /// Each Vertex is rebuilt from an input vertex together with metrics, so Export writes
        /// these rebuilt values rather than the raw input; both arrays must be non-null.
        /// </summary>
        internal ExporterAMF(BodyMetrics metrics, Vertex[] verticesArray, TFace[] trianglesArray)
        {
            Vertices = new Vertex[verticesArray.Length];
            for (int i = 0; i < verticesArray.Length; i++)
            {
                Vertices[i] = new Vertex(verticesArray[i], metrics);
            }

            Triangles = new TFace[trianglesArray.Length];
            for (int i = 0; i < trianglesArray.Length; i++)
            {
                Triangles[i] = new TFace(trianglesArray[i]);
            }
        }

        internal void Export(string filename)
        {
            // StreamWriter creates or overwrites the file as UTF-8, which matches the declared
            // encoding, and the using block closes it even if a write throws.
            using (var writer = new StreamWriter(filename))
            {
                writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                writer.WriteLine("<amf>");
                writer.WriteLine("<object id=\"1\">");
                writer.WriteLine("<metadata type=\"name\">Default</metadata>");
                writer.WriteLine("<mesh>");
                writer.WriteLine("<vertices>");
                foreach (Vertex v in Vertices)
                {
                    writer.WriteLine("<vertex>");
                    writer.WriteLine("<coordinates>");
                    writer.WriteLine("<x>" + Str(v.x) + "</x>");
                    writer.WriteLine("<y>" + Str(v.y) + "</y>");
                    writer.WriteLine("<z>" + Str(v.z) + "</z>");
                    writer.WriteLine("</coordinates>");
                    writer.WriteLine("</vertex>");
                }
                writer.WriteLine("</vertices>");

                writer.WriteLine("<volume>");
                writer.WriteLine("<metadata type=\"name\">Default</metadata>");
                // The i1 to i3 values are written unchanged, so they must already be positions in
                // Vertices in the order written above.
                foreach (TFace face in Triangles)
                {
                    writer.WriteLine("<triangle>");
                    writer.WriteLine("<v1>" + face.i1.ToString() + "</v1>");
                    writer.WriteLine("<v2>" + face.i2.ToString() + "</v2>");
                    writer.WriteLine("<v3>" + face.i3.ToString() + "</v3>");
                    writer.WriteLine("</triangle>");
                }
                writer.WriteLine("</volume>");

                writer.WriteLine("</mesh>");
                writer.WriteLine("</object>");
                writer.WriteLine("</amf>");
            }
        }

        static string Str(float val)
        {
            // The invariant culture keeps '.' as the decimal point in every locale; for example,
            // 1.5f becomes " 1.5000000E+00" and -0.25f becomes " -2.5000000E-01".
            return " " + val.ToString("0.0000000E+00", CultureInfo.InvariantCulture);
        }
    }
}
