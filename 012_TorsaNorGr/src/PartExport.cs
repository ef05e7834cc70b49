using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;

namespace TorsaNor.Gr
{
    /// <summary>
    /// A class containing information of a reduced part FE model.
    /// </summary>
    /// <exclude/>
    public partial class PartExport
    {
  /// <summary>
  /// This is the count saved by the last LoadGeo and is exposed as float only for display.
  /// </summary>
  [Category(catGeometry)]
  [Description("Total number of triangles.")]
  [DisplayName("Triangles")]
  public float NumTriangles
  {
   get { return numTriangles; }
  }

  [Category(catGeometry)]
  [Description("Total number of vertices.")]
  [DisplayName("Vertices")]
  public float NumVertices
  {
   // This is set together with NumTriangles, and Empty resets both to 0.
   get { return numVertices; }
  }

  /// <summary>
        /// Indicates whether to show the reduced part shell as a solid.
        /// </summary>
  [DisplayName("Solid")]
  [Category(catDisplay)]
  [Description("Indicates whether to render the part as a solid.")]
  public bool ShowSolid
  {
   get { return showSolid; }
   set { showSolid = value; }
  }

  [Description("Indicates whether to render the part as a wireframe.")]
  [Category(catDisplay)]
  [DisplayName("Wireframe")]
  public bool ShowWireframe
  {
   get { return showWireframe; }
   set { showWireframe = value; }
  }

  /// <summary>
        /// Color of material regions free for optimization.
        /// </summary>
  [DisplayName("Free")]
  [Category(catMaterials)]
    [Description("Color of material regions free for optimization.")]
    public Color ColorFree
  {
   // This value is copied into the palette at the start of each draw, so changes apply on the next
   // frame.
   get { return colorSolidFree; }
   set
   {
    colorSolidFree = value;
   }
  }

  /// <summary>
        /// Color of fixed material regions excluded from optimization.
        /// </summary>
  [Category(catMaterials)]
  [DisplayName("Fixed")]
  [Description("Color of fixed material regions excluded from optimization.")]
  public Color ColorFixed
  {
   get { return colorSolidFixed; }
   set
   {
    colorSolidFixed = value;
   }
  }

  /// <summary>
        /// Color of surfaces exposed by the element removal.
        /// </summary>
  [DisplayName("Stripped")]
  [Category(catMaterials)]
  [Description("Color of surfaces exposed by the element removal.")]
  public Color ColorStripped
  {
   get { return colorSolidStripped; }
   set
   {
    colorSolidStripped = value;
   }
  }

  /// <summary>
        /// Color of surfaces with zero level material function.
        /// </summary>
  [DisplayName("Cut")]
  [Category(catMaterials)]
  [Description("Color of surfaces with zero level material function.")]
  public Color ColorCut
  {
   // The cut colour is used when the node's cut flag is set and it is not changed, selected or
   // stripped.
   get { return colorSolidCut; }
   set
   {
    colorSolidCut = value;
   }
  }

  /// <summary>
  /// Color of inner faces in cross-section view.
  /// </summary>
  [DisplayName("Inner")]
  [Description("Color of inner faces in cross-section view.")]
  [Category(catMaterials)]
  public Color ColorInner
  {
   get { return colorSolidInner; }
   set
   {
    colorSolidInner = value;
   }
  }

  /// <summary>
        /// Color of selected surface regions.
        /// </summary>
  [Description("Color of selected surface regions.")]
  [DisplayName("Selected")]
  [Category(catMaterials)]
  public Color ColorSelected
  {
   // The selected colour outranks every other state except changed.
   get { return colorSolidSelected; }
   set
   {
    colorSolidSelected = value;
   }
  }

  /// <summary>
        /// Color of changed surface regions.
        /// </summary>
  [Category(catMaterials)]
  [DisplayName("Changed")]
  [Description("Color of changed surface regions.")]
  public Color ColorChanged
  {
   // The changed colour has the highest priority in NodeColorIndex.
   get { return colorSolidChanged; }
   set
   {
    colorSolidChanged = value;
   }
  }

        /// <summary>
  /// Wireframe color with variable opacity.
        /// </summary>
  [DisplayName("Color")]
  [Category(catWireframe)]
  [Description("Wireframe color with variable opacity.")]
  public Color ColorWire
  {
   get { return colorWireframe; }
   set
   {
    colorWireframe = value;
   }
  }

  /// <summary>
  /// Wireframe color opacity.
  /// </summary>
  [Category(catWireframe)]
        [DisplayName("Opacity")]
        [Description("Wireframe color opacity.")]
  public float OpacityWire
  {
   get { return opacityWireframe; }
   set
   {
    // Values are clamped to 0..1, so any input gives a valid alpha.
    opacityWireframe = Math.Max((float) 0.0, Math.Min((float)1.0, value));
   }
  }
    }
}
