/*
 * Writes a mesh to a Wavefront OBJ text file. The constructor builds private vertex and face
 * arrays from the given ones, pairing each vertex with the body metrics. Export then writes one
 * "v" line per vertex and one "f" line per triangle between comment lines, reading only the arrays
 * the constructor filled.
 */
using System.IO;
using System.Globalization;

namespace TorsaNor.Gr
{
  // Export of Body as Wavefront OBJ file 
  internal class ExporterOBJ
  {
    Vertex[] Vertices;
    public TFace[] Triangles;

    //----------------------------------------------------------------------------------------
    internal ExporterOBJ(BodyMetrics metrics, Vertex[] verticesArray, TFace[] trianglesArray)
    {
      Vertices = new Vertex[verticesArray.Length];
      for (var v=0;v<verticesArray.Length;v++)
      {
        Vertices[v] = new Vertex(verticesArray[v],metrics);
      }
      Triangles = new TFace[trianglesArray.Length];
      for (var t=0;t<trianglesArray.Length;t++)
      {
        Triangles[t] = new TFace(trianglesArray[t]);
      }
    }

    //----------------------------------------------------------------------------------------
    internal void Export(string filename)
    {
      using (var sw = new StreamWriter(filename))
      {
        sw.WriteLine("# Part optimized by DORVAVEL RalnoVio.");

        // Vertices list
        sw.WriteLine("# Vertices list");
        foreach (var v in Vertices)
        {
          sw.WriteLine("v" + FStr(v.x) + FStr(v.y) + FStr(v.z));
        }

        // Triangles list
        sw.WriteLine("# Triangle faces list");
        foreach (var t in Triangles)
        {
          // OBJ face indices start at 1, so each zero-based index is shifted by one. A triangle
          // with indices 0, 1, 2 becomes "f 1 2 3".
          sw.WriteLine("f" + IStr(t.i1 + 1) + IStr(t.i2 + 1) + IStr(t.i3 + 1));
        }

        sw.WriteLine("# End part optimized by DORVAVEL RalnoVio.");
      }
    }

    //----------------------------------------------------------------------------------------
    private static string IStr(int a)
    {
      return " " + a.ToString(CultureInfo.InvariantCulture);
    }

    //----------------------------------------------------------------------------------------
    private static string FStr(float a)
    {
      // The leading space separates the values after the keyword. The invariant culture keeps a
      // dot as the decimal mark on any system locale, so 1.5f gives " 1.5000000E+00".
      return " "+a.ToString("0.0000000E+00",CultureInfo.InvariantCulture);
    }
  }

}
