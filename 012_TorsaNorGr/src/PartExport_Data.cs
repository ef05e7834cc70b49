/*
 * Loads a triangulated surface with per-node flags from the binary mxr.surface file and computes
 * face and vertex normals. It draws the surface with SharpGL and hands the same vertex and
 * triangle arrays to the XOBJ, STL, STEP, AMF and OBJ exporters. Color is chosen per node:
 * NodeColorIndex turns a node's flag bits, plus the flags shared by all three nodes of its
 * triangle, into an index into the seven-entry trenutneBarve table. Both colored draw methods
 * refresh that table from the color fields before drawing, so property changes show on the next
 * frame. LoadGeo must run first; until then, or when the file is missing, the arrays are empty and
 * drawing returns at once.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;

using SharpGL;

namespace TorsaNor.Gr
{
    partial class PartExport
    {
  /// <summary>
  /// Holds one color both as 0–255 integers and as 0–1 floats; the draw calls pass the float array.
  /// </summary>
  private class Barva
  {
   public int[] irgb;   // integer RGB components
   public float[] rgb;  // float RGB components

   /// <summary>
   /// Barva(70, 110, 180) stores rgb values of about 0.275, 0.431 and 0.706.
   /// </summary>
   public Barva(int ir, int ig, int ib)
   {
    irgb = new int[3];
    rgb = new float[3];
    irgb[0] = ir;
    irgb[1] = ig;
    irgb[2] = ib;
    rgb[0] = ir / 255.0f;
    rgb[1] = ig / 255.0f;
    rgb[2] = ib / 255.0f;
   }
   //
   public void Set(Color c)
   {
    // Overwrites the existing arrays instead of allocating new ones; the alpha channel is ignored.
    irgb[0] = c.R;
    irgb[1] = c.G;
    irgb[2] = c.B;
    rgb[0] = c.R / 255.0f;
    rgb[1] = c.G / 255.0f;
    rgb[2] = c.B / 255.0f;
   }
  }

  const string
   MxrSurfaceFileName = "mxr.surface";

  const string catGeometry = "A  Geometry";
  const string catDisplay = "B  Display";
  const string catMaterials = "C  Materials";
  const string catWireframe = "D  Wireframe";

  /// <summary>
  /// One flag word per vertex, parallel to vtx, read from the file and tested by NodeColorIndex.
  /// </summary>
  short[] nodeFlags;
  TFace[] tfaces;
  Vertex[] vtx;
  /// <summary>
  /// Counts exposed through the read-only properties; only LoadGeo and Empty change them.
  /// </summary>
  int numTriangles = 0;
  int numVertices = 0;

  /// <summary>
  /// Index 0 is inner, 1 free, 2 fixed, 3 stripped, 4 cut, 5 selected and 6 changed; NumberOfColors
  /// matches these seven entries. The contents are overwritten from the color fields at the start
  /// of each colored draw.
  /// </summary>
  Barva[] trenutneBarve = {new Barva(0, 0, 0),new Barva(0, 0, 0),new Barva(0, 0, 0),new Barva(0, 0, 0),
     new Barva(0, 0, 0),new Barva(0, 0, 0),new Barva(0, 0, 0),};
  const int NumberOfColors = 7;

  bool showSolid = true;
  bool showWireframe = true;
  Color colorSolidFree = Color.FromArgb(70, 110, 180);
  Color colorSolidFixed = Color.FromArgb(110, 120, 140);
  Color colorSolidStripped = Color.FromArgb(70, 140, 130);
  Color colorSolidCut = Color.FromArgb(210, 110, 40);
  Color colorSolidInner = Color.FromArgb(70, 60, 70);
  Color colorSolidSelected = Color.FromArgb(20, 160, 250);
  Color colorSolidChanged = Color.FromArgb(200, 60, 100);
  Color colorWireframe = Color.FromArgb(0, 0, 0);
  float opacityWireframe = 0.15f;

  public PartExport()
  {
   nodeFlags = new short[0];
   tfaces = new TFace[0];
   vtx = new Vertex[0];
  }
  //
  public bool HasData()
  {
   return vtx.Length > 0;
  }

  internal void Empty()
  {
   nodeFlags = new short[0];
   tfaces = new TFace[0];
   vtx = new Vertex[0];
   numTriangles = 0;
   numVertices = 0;
  }
  //
  internal void LoadGeo(string modeldirectory)
  {
   // Load FE model
   string filename = Path.Combine(modeldirectory, MxrSurfaceFileName);
   if (File.Exists(filename))
   {
    LoadMxrSurface(filename);
    ProcessPrimitives();
    // The counts are updated after loading, so the property grid shows the new sizes.
    numTriangles = tfaces.Length;
    numVertices = vtx.Length;
   }
   else
    Empty();
  }

  private float[] ColorArray(Color c)
  {
   float[] rgba = new float[4];
   rgba[0] = c.R / 255.0f;
   rgba[1] = c.G / 255.0f;
   rgba[2] = c.B / 255.0f;
   rgba[3] = c.A / 255.0f;
   return rgba;
  }

  private float[] ColorArray(Color c, float opacity)
  {
   float[] rgba = new float[4];
   rgba[0] = c.R / 255.0f;
   rgba[1] = c.G / 255.0f;
   rgba[2] = c.B / 255.0f;
   rgba[3] = opacity;
   return rgba;
  }

  internal void DrawSolidPart(OpenGL gl)
  {
   if (!showSolid) return;
   //
   if (tfaces.Length == 0) return;

   Normal unused_normal = new Normal(); // unit normal

   // colors
   // inner region of the part
   trenutneBarve[0].Set(colorSolidInner);
   // available material
   trenutneBarve[1].Set(colorSolidFree);
   // fixed material
   trenutneBarve[2].Set(colorSolidFixed);
   trenutneBarve[3].Set(colorSolidStripped);
   trenutneBarve[4].Set(colorSolidCut);
   // selected region
   trenutneBarve[5].Set(colorSolidSelected);
   trenutneBarve[6].Set(colorSolidChanged);

   // The inner color goes on both sides first. Later calls change only GL_FRONT, so back faces
   // keep the inner color.
   gl.Material((uint)OpenGL.GL_FRONT_AND_BACK, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[0].rgb); // whole mesh

   gl.Begin(OpenGL.GL_TRIANGLES);
   foreach (TFace t in tfaces)
   {
    // for triangle, all nodes should have the same color
    int node_feature = nodeFlags[t.i1] & nodeFlags[t.i2] & nodeFlags[t.i3];

    gl.Normal(t.nx, t.ny, t.nz);

    // assume same color for all
    int col_index = NodeColorIndex(nodeFlags[t.i1], node_feature);
    gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[col_index].rgb);
    gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);

    col_index = NodeColorIndex(nodeFlags[t.i2], node_feature);
    gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[col_index].rgb);
    gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);

    col_index = NodeColorIndex(nodeFlags[t.i3], node_feature);
    gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, trenutneBarve[col_index].rgb);
    gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
   }
   gl.End();
  }

  internal void DrawWirePart(OpenGL gl, float scaling)
  {
   if (!showWireframe) return;
   //
   if (tfaces.Length == 0) return;

   // With scaling 10 the offset is 0.02, and it is passed to each endpoint's Nudge accessors.
   float nudge = NudgeEps * scaling;
   //
   float[] colorWireRGB = ColorArray(colorWireframe, opacityWireframe);

   gl.LineWidth(1);
   gl.Color(colorWireRGB[0], colorWireRGB[1], colorWireRGB[2], colorWireRGB[3]);
   //
   gl.Begin(OpenGL.GL_LINES);
   foreach (TFace t in tfaces)
   {
    // Each edge is emitted only from the lower to the higher index, so a shared edge between
    // consistently wound neighbours is drawn once.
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

  internal void DrawWireFast(OpenGL gl)
  {
   if (tfaces.Length == 0) return;

   int decimate_counter = 0;
   // For 600,000 triangles the interval is 1 + 1 = 2, so every second triangle is drawn.
   int decimate_interval = 1 + (tfaces.Length / 500000); // ==1 for 500,000 or less triangles

   // colors
   // inner region of the part
   trenutneBarve[0].Set(colorSolidInner);
   // available material
   trenutneBarve[1].Set(colorSolidFree);
   // fixed material
   trenutneBarve[2].Set(colorSolidFixed);
   trenutneBarve[3].Set(colorSolidStripped);
   trenutneBarve[4].Set(colorSolidCut);
   // selected region
   trenutneBarve[5].Set(colorSolidSelected);
   trenutneBarve[6].Set(colorSolidChanged);

   gl.LineWidth(1);
   gl.Begin(OpenGL.GL_LINES);
   foreach (TFace t in tfaces)
   {
    decimate_counter++;
    if (decimate_counter < decimate_interval)
     continue;
    else
     decimate_counter = 0;

    int node_feature = nodeFlags[t.i1] & nodeFlags[t.i2] & nodeFlags[t.i3];
    int ci1 = NodeColorIndex(nodeFlags[t.i1], node_feature);
    int ci2 = NodeColorIndex(nodeFlags[t.i2], node_feature);
    int ci3 = NodeColorIndex(nodeFlags[t.i3], node_feature);
    // for triangle, all nodes should have the same color
    if (t.i1 < t.i2)
    {
     // Each endpoint takes the color of its own node, so one line can join two different category
     // colors.
     gl.Color(trenutneBarve[ci1].rgb);
     gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
     gl.Color(trenutneBarve[ci2].rgb);
     gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
    }
    if (t.i2 < t.i3)
    {
     gl.Color(trenutneBarve[ci2].rgb);
     gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
     gl.Color(trenutneBarve[ci3].rgb);
     gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
    }
    if (t.i3 < t.i1)
    {
     gl.Color(trenutneBarve[ci3].rgb);
     gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
     gl.Color(trenutneBarve[ci1].rgb);
     gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
    }
   }
   gl.End();
  }

  private void LoadMxrSurface(string filename)
  {
   // Data are saved in binary file which specification is:
   //
   // header: 8 x 4 byte float, not used
   // number of vertices     : 4 byte integer
   // For each vertex
   // node feature: 2 byte short integer, not used
   // node flags: 2 byte short integer
   // coordiante X: 4 byte float
   // coordiante Y: 4 byte float
   // coordiante Z: 4 byte float
   // number of triangles    : 4 byte integer
   // For each triangle
   // index vertex P1, P2, P3: 4 byte integer each

   using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
   {
    using (BinaryReader br = new BinaryReader(fs))
    {
     // The 32-byte header of eight floats is read and discarded.
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     br.ReadSingle();
     //
     int n;
     float x;
     float y;
     float z;

     // The vertex block comes first here; its count sizes both nodeFlags and vtx, so the two
     // arrays stay parallel.
     n = br.ReadInt32();
     nodeFlags = new short[n];
     vtx = new Vertex[n];
     for (int i = 0; i < n; i++)
     {
      br.ReadInt16(); // node_feature not used
      nodeFlags[i] = br.ReadInt16();
      x = br.ReadSingle();
      y = br.ReadSingle();
      z = br.ReadSingle();
      vtx[i] = new Vertex(x, y, z);
     }

     n = br.ReadInt32();
     tfaces = new TFace[n];
     for (int i = 0; i < n; i++)
     {
      // Stored 1-based, so vertex 1 in the file becomes index 0; the vertex records themselves are
      // indexed by position.
      int i1 = br.ReadInt32() - 1;  // Matlab indexing starting from zero
      int i2 = br.ReadInt32() - 1;
      int i3 = br.ReadInt32() - 1;

      tfaces[i] = new TFace(i1, i2, i3);
     }
     br.Close();
    }
   }
  }

  /// <summary>
  /// Adds each face normal to its three vertices as soon as it is computed, then normalizes every
  /// vertex once all faces are done.
  /// </summary>
  private void ProcessPrimitives()
  {
   // Set normals in vertexes and primitives
   Normal n = new TorsaNor.Gr.Normal();
   foreach (TFace f in tfaces)
   {
    n.Compute(vtx[f.i1], vtx[f.i2], vtx[f.i3]);
    f.SetNormal(n);
    vtx[f.i1].AddNormal(n.nx, n.ny, n.nz);
    vtx[f.i2].AddNormal(n.nx, n.ny, n.nz);
    vtx[f.i3].AddNormal(n.nx, n.ny, n.nz);
   }
   foreach (Vertex v in vtx)
   {
    v.Normalize();
   }
  }

  /// <summary>
  /// Tests run in order of precedence. Changed, selected, stripped and cut use the node's own
  /// flags, while fixed uses tflags, the triangle's shared flags. Flags 0x0104 (bits 8 and 2) give
  /// 5, selected, because selected is tested before stripped.
  /// </summary>
  short NodeColorIndex(short flg, int tflags)
  {
   if (IsBitSet((int)flg, FlagBit_Changed))
    return 6;
   if (IsBitSet((int)flg, FlagBit_Selected))
    return 5;
   if (IsBitSet((int)flg, FlagBit_Stripped))
    return 3;
   if (IsBitSet((int)flg, FlagBit_Cut))
    return 4;
   if (IsBitSet((int)tflags, FlagBit_Fixed))
    return 2;
   else
    return 1;  // defalt is "free"
  }

  internal bool ExportToXobj(string filename, BodyMetrics metrics, string projname)
  {
   // Passes no material category table, unlike the exporter call in PartConfig.
   return ExporterXOBJ.Write(filename, projname, metrics, vtx, tfaces, null, null, string.Empty);
  }

  /// <summary>
  /// Every exporter here gets the same vertex and triangle arrays along with the body metrics.
  /// </summary>
  internal void ExportShellToSTLBinary(string filename, BodyMetrics metrics)
  {
   ExporterSTL expSTL = new ExporterSTL(metrics, vtx, tfaces);
   expSTL.ExportBinary(filename);
  }

  internal void ExportShellToSTLAscii(string filename, BodyMetrics metrics)
  {
   ExporterSTL expSTL = new ExporterSTL(metrics, vtx, tfaces);
   expSTL.ExportAscii(filename);
  }

  internal void ExportShellToSTEP(string filename, BodyMetrics metrics)
  {
   ExporterSTEP stepexp = new ExporterSTEP();
   stepexp.LoadPartData(metrics, vtx, tfaces);
   stepexp.Export(filename);
  }

  internal void ExportShellToAMF(string filename, BodyMetrics metrics)
  {
   ExporterAMF amfexp = new ExporterAMF(metrics, vtx, tfaces);
   amfexp.Export(filename);
  }

  internal void ExportShellToOBJ(string filename, BodyMetrics metrics)
  {
   ExporterOBJ exp = new ExporterOBJ(metrics, vtx, tfaces);
   exp.Export(filename);
  }

  /// <summary>
  /// NodeColorIndex uses this int overload, through its (int) casts.
  /// </summary>
  static bool IsBitSet(int flags, int ibit)
  {
   return ((flags & (0x0001 << ibit)) != 0);
  }

  static bool IsBitSet(long flags, int ibit)
  {
   return ((flags & (((long)0x0001) << ibit)) != 0);
  }

  static short SetBit(short operand, int position)
  {
   int a = operand;
   return (short)(a | (0x0001 << position));
  }

  static short ClearBit(short operand, int position)
  {
   int a = operand;
   int mask = ~(0x0001 << position);
   return (short)(a & mask);
  }

  /// <summary>
  /// These are bit positions, not masks; FlagBit_Cut = 4 tests the value 16.
  /// </summary>
  static int FlagBit_Fixed = 1;
  static int FlagBit_Stripped = 2;
  static int FlagBit_Cut = 4;
  static int FlagBit_Selected = 8;
  static int FlagBit_Changed = 10;

  /// <summary>
  /// Base wireframe offset, multiplied by the view scaling in DrawWirePart.
  /// </summary>
  static float NudgeEps = 0.002f;
 }
}
