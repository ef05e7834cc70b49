/*
 * Loads a triangulated shell from the binary mxp.shell file in a model directory, derives face and
 * vertex normals, and draws it through SharpGL as shaded triangles, as a nudged wireframe, or as a
 * thinned wireframe for very large meshes. LoadGeo must run before drawing; until then, or when
 * the file is absent, tfaces and vtx are empty and every draw method returns at once.
 * IndexMaterials maps each row of the session's material table to a category 1–4 in
 * solidColorsInx. The draw methods look up each triangle's matid there to pick a color, so
 * IndexMaterials must run again after the material list changes. Colors come from the fields
 * exposed as properties and are re-read on every draw call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Drawing;
using TorsaNor.Ds;

using SharpGL;

namespace TorsaNor.Gr
{
    partial class PartConfig
    {
  /// <summary>
  /// File name that LoadGeo and DeleteGeo join to the model directory.
  /// </summary>
  const string MxpShellFileName = "mxp.shell";

  /// <summary>
  /// The leading letters make the property grid, which sorts categories alphabetically, show
  /// Display, Materials and Wireframe in that order.
  /// </summary>
  const string catDisplay = "A  Display";
  const string catMaterials = "B  Materials";
  const string catWireframe = "C  Wireframe";

  /// <summary>
  /// Each triangle holds 0-based indices into vtx, a material index into solidColorsInx and
  /// per-face flags.
  /// </summary>
  ETFace[] tfaces;
  Vertex[] vtx;
  /// <summary>
  /// Category per material row: 1 free, 2 fixed, 3 contact, 4 excluded, and 0 while unassigned; the
  /// draw switches map these to colors.
  /// </summary>
  int[] solidColorsInx;

  bool showSolid = true;
  bool showWireframe = true;
  Color colorSolidFree = Color.FromArgb(70, 110, 180);
  Color colorSolidFixed = Color.FromArgb(110, 120, 140);
  Color colorSolidExcluded = Color.FromArgb(90, 80, 70);
  Color colorSolidContact = Color.FromArgb(50, 50, 80);
  Color colorSolidStripped = Color.FromArgb(70, 140, 130);
  Color colorSolidCut = Color.FromArgb(210, 110, 40);
  Color colorSolidInner = Color.FromArgb(70, 60, 70);
  Color colorWireframe = Color.FromArgb(0, 0, 0);
  /// <summary>
  /// Alpha used only for wireframe lines; the OpacityWire setter clamps it to 0..1.
  /// </summary>
  float opacityWireframe = 0.15f;

  public PartConfig()
  {
   tfaces = new ETFace[0];
   vtx = new Vertex[0];
   // This starts with 64 material slots. IndexMaterials grows it when the material list is longer,
   // and a matid beyond the slots overflows while drawing.
   solidColorsInx = new int[64];
  }

  /// <summary>
  /// Clears geometry only; the material categories in solidColorsInx are kept.
  /// </summary>
  internal void Empty()
  {
   tfaces = new ETFace[0];
   vtx = new Vertex[0];
  }

  /// <summary>
  /// A missing file is not an error: the part becomes empty, so HasData returns false and drawing
  /// does nothing.
  /// </summary>
  internal void LoadGeo(string modeldirectory)
  {
   // Load FE model
   string filename = Path.Combine(modeldirectory, MxpShellFileName);
   if (File.Exists(filename))
   {
    LoadMxpShell(filename);
    // Normals are computed only after both arrays are loaded, because they need the vertex
    // positions.
    ProcessPrimitives();
   }
   else
    Empty();
  }

  internal void DeleteGeo(string modeldirectory)
  {
   string filename = Path.Combine(modeldirectory, MxpShellFileName);
   if (File.Exists(filename))
    File.Delete(filename);
  }

  internal bool ExportToXobj(string filename, BodyMetrics metrics, string projname)
  {
   return ExporterXOBJ.Write(filename, projname, metrics, vtx, tfaces, solidColorsInx, null, string.Empty);
  }

  /// <summary>
  /// Row k gets category k. The checks run in sequence, so a row matching several tests keeps the
  /// last one: excluded beats contact, contact beats fixed, and fixed beats free.
  /// </summary>
  internal void IndexMaterials()
  {
   SDataSetEx ds = Session.DsMain;
   int k = -1;
   // The array only grows, so a later, shorter material list leaves the slots past its end as they
   // were.
   if (ds.Materials.Rows.Count > solidColorsInx.Length)
    Array.Resize(ref solidColorsInx, ds.Materials.Rows.Count);
   foreach (SDataSet.MaterialsRow row in ds.Materials)
   {
    k++;
    if (ds.IsFreeMaterial(row))
     solidColorsInx[k] = 1;
    if (ds.IsFixedMaterial(row))
     solidColorsInx[k] = 2;
    if (ds.IsContactMaterial(row))
     solidColorsInx[k] = 3;
    if (ds.IsExcludedMaterial(row))
     solidColorsInx[k] = 4;
   }
  }

  /// <summary>
  /// Keeps the low 8 bits of each face's flags and clears the rest; for example, 0x1234 becomes
  /// 0x0034.
  /// </summary>
  private void ClearFeatureFlags()
  {
   const int feature_flg_mask = 0xff;
   foreach (ETFace f in tfaces)
   {
    f.flags &= feature_flg_mask; // clears all bits of featured flag
   }
  }

  /// <summary>
  /// Scales 0–255 channels to the 0–1 floats OpenGL expects; R = 70 gives about 0.275.
  /// </summary>
  private float[] ColorArray(Color c)
  {
   float[] rgba = new float[4];
   rgba[0] = c.R / 255.0f;
   rgba[1] = c.G / 255.0f;
   rgba[2] = c.B / 255.0f;
   rgba[3] = c.A / 255.0f;
   return rgba;
  }

  /// <summary>
  /// Same as the overload above, but alpha comes from the opacity argument instead of the color.
  /// </summary>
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

   float[] colorFreeRGB = ColorArray(colorSolidFree);
   float[] colorFixedRGB = ColorArray(colorSolidFixed);
   float[] colorContactRGB = ColorArray(colorSolidContact);
   float[] colorExcludedRGB = ColorArray(colorSolidExcluded);
   float[] colorStrippedRGB = ColorArray(colorSolidStripped);
   float[] colorCutRGB = ColorArray(colorSolidCut);
   float[] colorInnerRGB = ColorArray(colorSolidInner);
   // Front and back faces get the inner color first. The loop below changes only GL_FRONT, so back
   // faces seen through a cut keep the inner color.
   gl.Material((uint)OpenGL.GL_FRONT_AND_BACK, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorInnerRGB); // whole mesh

   gl.Begin(OpenGL.GL_TRIANGLES);
   foreach (ETFace t in tfaces)
   {
    // Interface triangles are left out of both the solid view and the nudged wireframe.
    if (t.IsInterface())
     continue;

    // A category of 0 matches no case, so that triangle reuses the front material set for the
    // previous one.
    switch (solidColorsInx[t.matid])
    {
     case 1:
      if (t.IsStripped())
       gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorStrippedRGB);
      else
       if (t.IsCut())
        gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorCutRGB);
       else
        gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorFreeRGB);
      break;

     case 2:
      gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorFixedRGB);
      break;

     case 3:
      gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorContactRGB);
      break;

     case 4:
      gl.Material((uint)OpenGL.GL_FRONT, (uint)OpenGL.GL_AMBIENT_AND_DIFFUSE, colorExcludedRGB);
      break;
    }
    // One face normal serves all three vertices, so each triangle is shaded flat even though
    // vertex normals are also computed.
    gl.Normal(t.nx, t.ny, t.nz);
    gl.Vertex(vtx[t.i1].x, vtx[t.i1].y, vtx[t.i1].z);
    gl.Vertex(vtx[t.i2].x, vtx[t.i2].y, vtx[t.i2].z);
    gl.Vertex(vtx[t.i3].x, vtx[t.i3].y, vtx[t.i3].z);
   }
   gl.End();
  }

  internal void DrawWirePart(OpenGL gl, float scaling)
  {
   if (!showWireframe) return;
   //
   if (tfaces.Length == 0) return;

   // The offset scales with the view; with scaling 10 it is 0.002 × 10 = 0.02, and it is passed to
   // each endpoint's Nudge accessors.
   float nudge = NudgeEps * scaling;
   //
   float[] colorEdgeRGB = ColorArray(colorWireframe, opacityWireframe);

   gl.LineWidth(1);
   gl.Color(colorEdgeRGB[0], colorEdgeRGB[1], colorEdgeRGB[2], colorEdgeRGB[3]);
   //
   gl.Begin(OpenGL.GL_LINES);
   foreach (ETFace t in tfaces)
   {
    if (t.IsInterface())
     continue;

    // An edge is emitted only when it runs from a lower to a higher index. Adjacent triangles with
    // consistent winding traverse a shared edge in opposite directions, so each shared edge is
    // drawn once. Triangle (3,7,5), for example, draws only edge 3–7.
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

  /// <summary>
  /// Draw edges of a decimated subset of triangles for large models.
  /// </summary>
  /// <param name="gl">OpenGL control.</param>
  internal void DrawWireFast(OpenGL gl)
  {
   if (tfaces.Length == 0) return;

   int decimate_counter = 0;
   // With 1,200,000 triangles the interval is 1 + 2 = 3: the counter skips at 1 and 2, draws at 3
   // and resets, so every third triangle is drawn.
   int decimate_interval = 1 + (tfaces.Length / 500000); // ==1 for 500,000 or less triangles

   float[] colorFreeRGB = ColorArray(colorSolidFree);
   float[] colorFixedRGB = ColorArray(colorSolidFixed);
   float[] colorContactRGB = ColorArray(colorSolidContact);
   float[] colorExcludedRGB = ColorArray(colorSolidExcluded);
   float[] colorCutRGB = ColorArray(ColorCut);
   float[] colorInnerRGB = ColorArray(colorSolidInner);

   gl.LineWidth(1);
   //
   gl.Begin(OpenGL.GL_LINES);
   foreach (ETFace t in tfaces)
   {
    decimate_counter++;
    if (decimate_counter < decimate_interval)
     continue;
    else
     decimate_counter = 0;

    // nudging will not help here
    switch (solidColorsInx[t.matid])
    {
     // Unlike DrawSolidPart, interface triangles are not skipped here, and free material has only
     // the cut or free color, with no stripped color.
     case 1:
      if (t.IsCut())
       gl.Color(colorCutRGB);
      else
       gl.Color(colorFreeRGB);
      break;

     case 2:
      gl.Color(colorFixedRGB);
      break;

     case 3:
      gl.Color(colorContactRGB);
      break;

     case 4:
      gl.Color(colorExcludedRGB);
      break;
    }
    //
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
   gl.End();
  }

  private void LoadMxpShell(string filename)
  {
   // Data are saved in binary file which specification is:
   //
   // number of triangles    : 4 byte integer
   //  For each triangle
   //  material index       : 2 byte short integer
   //  feature flags        : 2 byte short integer
   //  index vertex P1      : 4 byte integer
   //  index vertex P2      : 4 byte integer
   //  index vertex P3      : 4 byte integer
   // number of vertices     : 4 byte integer
   //  For each vertex
   //  Index to reduced model  : 4 byte integer, index of next reduced surface, -1 if no more
   //  coordiante X          : 4 byte float
   //  coordiante Y          : 4 byte float
   //  coordiante Z          : 4 byte float

   using (FileStream fs = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
   {
    using (BinaryReader br = new BinaryReader(fs))
    {
     // BinaryReader reads little-endian values. The triangle block comes before the vertex block,
     // so indices are read before the vertices they refer to exist.
     int n = br.ReadInt32();
     tfaces = new ETFace[n];

     for (int i = 0; i < n; i++)
     {
      // The file is 1-based, so material 1 becomes matid 0. Convert.ToInt16 throws
      // OverflowException when the subtraction leaves short range, as with a stored -32768.
      short matid = Convert.ToInt16(br.ReadInt16() - 1);  // Matlab indexing starting from zero
      short flags = br.ReadInt16();
      int i1 = br.ReadInt32() - 1;  // Matlab indexing starting from zero
      int i2 = br.ReadInt32() - 1;
      int i3 = br.ReadInt32() - 1;

      tfaces[i] = new ETFace(matid, flags, i1, i2, i3);
     }

     n = br.ReadInt32();
     vtx = new Vertex[n];

     for (int i = 0; i < n; i++)
     {
      // Read only to move the stream past this part of the 16-byte vertex record.
      int n2 = br.ReadInt32();  // index to reduced model, not used
      float x = br.ReadSingle();
      float y = br.ReadSingle();
      float z = br.ReadSingle();
      vtx[i] = new Vertex(x, y, z);
     }
     br.Close();
    }
   }
  }

  /// <summary>
  /// Works in two passes. First every face stores its own normal; then each vertex sums the stored
  /// normals of all faces that use it and is normalized, which gives averaged vertex normals.
  /// </summary>
  private void ProcessPrimitives()
  {
   // Set normals in vertexes and primitives
   Normal n = new TorsaNor.Gr.Normal();
   foreach (ETFace f in tfaces)
   {
    n.Compute(vtx[f.i1], vtx[f.i2], vtx[f.i3]);
    f.SetNormal(n);
   }
   foreach (ETFace f in tfaces)
   {
    // Uses the normal the first pass stored on the face, so that pass must finish first.
    vtx[f.i1].AddNormal(f.nx, f.ny, f.nz);
    vtx[f.i2].AddNormal(f.nx, f.ny, f.nz);
    vtx[f.i3].AddNormal(f.nx, f.ny, f.nz);
   }
   foreach (Vertex v in vtx)
   {
    v.Normalize();
   }
  }

  /// <summary>
  /// True when bit ibit is set; ibit 3 tests the value 8.
  /// </summary>
  static bool IsBitSet(long flags, int ibit)
  {
   return ((flags & (((long)0x0001) << ibit)) != 0);
  }

  /// <summary>
  /// Widens to int, sets the bit and narrows back to short; SetBit(0, 3) returns 8.
  /// </summary>
  static short SetBit(short operand, int position)
  {
   int a = operand;
   return (short)(a | (0x0001 << position));
  }

  /// <summary>
  /// Clears one bit through an inverted mask; ClearBit(0x000F, 1) returns 0x000D.
  /// </summary>
  static short ClearBit(short operand, int position)
  {
   int a = operand;
   int mask = ~(0x0001 << position);
   return (short)(a & mask);
  }

  /// <summary>
  /// Base wireframe offset, multiplied by the view scaling in DrawWirePart.
  /// </summary>
  static float NudgeEps = 0.002f;
 }
}
