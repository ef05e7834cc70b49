/*
 * Writes a mesh as an STL file, in binary form through ExportBinary or as text through
 * ExportAscii. The constructor builds private vertex and face arrays from the inputs, pairing each
 * vertex with the body metrics. Both export methods walk the faces in order, write each face's
 * stored normal, and look up its three corners by index in the vertex array. Normals are taken as
 * stored on the faces and are not recomputed here.
 */
using System.IO;
using System.Text;
using System.Globalization;

namespace TorsaNor.Gr
{
  // Export of Body as STL file (Binary or Ascii (default))
  internal class ExporterSTL
  {
    Vertex[] Vertices;
    public TFace[] Triangles;

    //----------------------------------------------------------------------------------------
    internal ExporterSTL(BodyMetrics metrics, Vertex[] verticesArray, TFace[] trianglesArray)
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

    #region Binary

    //----------------------------------------------------------------------------------------
    /// <summary>
    /// Writes a binary STL file with the specified name.
    /// </summary>
    /// <param name="filename">Name of the binary output stl file.</param>
    internal void ExportBinary(string filename)
    {
      // The fixed 80-byte header starts with these ASCII bytes and is padded with spaces. Text
      // longer than 80 bytes would be cut off by the loop bound.
      var header = Encoding.ASCII.GetBytes("RalnoVioPart");
      var bytes = new byte[80];
      for (var i=0;i<80;i++)
      {
        if (i < header.Length)
        {
          bytes[i] = header[i];
        }
        else
        {
          bytes[i] = (byte)32; // Space
        }
      }
      // FileMode.Create replaces any existing file of that name. FileShare.Read lets other readers
      // open the file while it is being written.
      using (var fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
      using (var bw = new BinaryWriter(fs))
      {
        // header
        bw.Write(bytes);
        // Number of triangles
        var numberOfTriangles = (uint)Triangles.Length;
        // After the header comes a 4-byte triangle count. Each triangle then takes 12 floats (the
        // normal, then three corners) plus a 2-byte attribute, which is 50 bytes. Two triangles
        // therefore give 80 + 4 + 2*50 = 184 bytes.
        bw.Write(numberOfTriangles);
        // write triangles
        ushort attribute = 0;
        Vertex v;
        foreach (var t in Triangles)
        {
          bw.Write(t.nx);
          bw.Write(t.ny);
          bw.Write(t.nz);
          // A face index outside the vertex array throws IndexOutOfRangeException here, after the
          // earlier bytes have already been written.
          v = Vertices[t.i1];
          bw.Write(v.x);
          bw.Write(v.y);
          bw.Write(v.z);
          v = Vertices[t.i2];
          bw.Write(v.x);
          bw.Write(v.y);
          bw.Write(v.z);
          v = Vertices[t.i3];
          bw.Write(v.x);
          bw.Write(v.y);
          bw.Write(v.z);
          bw.Write(attribute);
        }
        // eof
        bw.Close();
      }
    }

    #endregion

    #region Ascii

    //----------------------------------------------------------------------------------------
    /// <summary>
    /// Writes a ascii STL file with the specified name.
    /// </summary>
    /// <param name="filename">Name of the ascii output stl file.</param>
    internal void ExportAscii(string filename)
    {
      using (var sw = new StreamWriter(filename))
      {
        sw.WriteLine("solid RalnoVioPart");
        Vertex v;
        foreach (var t in Triangles)
        {
          // Each facet block holds the normal, then an outer loop of exactly three vertex lines in
          // the face's own corner order.
          sw.WriteLine("facet normal" + Str(t.nx) + Str(t.ny) + Str(t.nz));
          sw.WriteLine("outer loop");
          v = Vertices[t.i1];
          sw.WriteLine("vertex" + Str(v.x) + Str(v.y) + Str(v.z));
          v = Vertices[t.i2];
          sw.WriteLine("vertex" + Str(v.x) + Str(v.y) + Str(v.z));
          v = Vertices[t.i3];
          sw.WriteLine("vertex" + Str(v.x) + Str(v.y) + Str(v.z));
          sw.WriteLine("endloop");
          sw.WriteLine("endfacet");
        }
        sw.WriteLine("endsolid RalnoVioPart");
      }
    }

  //----------------------------------------------------------------------------------------
  private static string Str(float a)
  {
    // The invariant culture keeps a dot as the decimal mark, so -0.25f becomes " -2.5000000E-01".
    // The leading space separates the values after each keyword.
    return " "+a.ToString("0.0000000E+00",CultureInfo.InvariantCulture);
  }

  #endregion
}
}
