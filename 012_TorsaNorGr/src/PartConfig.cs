using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;

namespace TorsaNor.Gr
{
    /// <summary>
    /// A class containing information about a reduced part shell FE model.
    /// </summary>
    /// <exclude/>
    public partial class PartConfig
    {
  /// <summary>
  /// Indicates whether to render the part as a solid.
  /// </summary>
  [DisplayName("Solid")]
  [Description("Indicates whether to render the part as a solid.")]
  [Category(catDisplay)]
  public bool ShowSolid
  {
   // The setter has no side effects, so the change shows only on the next redraw.
   get { return showSolid; }
   set { showSolid = value; }
  }

        /// <summary>
  /// Indicates whether to render the part as a wireframe.
        /// </summary>
  [Description("Indicates whether to render the part as a wireframe.")]
  [DisplayName("Wireframe")]
  [Category(catDisplay)]
  public bool ShowWireframe
  {
   get { return showWireframe; }
   set { showWireframe = value; }
  }

  /// <summary>
        /// Color of material regions free for optimization.
        /// </summary>
  [DisplayName("Free")]
        [Description("Color of material regions free for optimization.")]
        [Category(catMaterials)]
        public Color ColorFree
  {
   // Colour setters store the value only; ColorArray reads it again on every draw.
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
  /// Color of fixed material regions excluded from FEA.
        /// </summary>
  [DisplayName("Excluded")]
  [Category(catMaterials)]
  [Description("Color of fixed material regions excluded from FEA.")]
  public Color ColorExcluded
  {
   get { return colorSolidExcluded; }
   set
   {
    colorSolidExcluded = value;
   }
  }

  /// <summary>
  /// Color of fixed material regions with semicontact elements.
  /// </summary>
  [Category(catMaterials)]
  [DisplayName("Contact")]
  [Description("Color of fixed material regions with semicontact elements.")]
  public Color ColorContact
  {
   get { return colorSolidContact; }
   set
   {
    colorSolidContact = value;
   }
  }

        /// <summary>
  /// Color of surfaces exposed by the element removal.
        /// </summary>
  [DisplayName("Stripped")]
  [Description("Color of surfaces exposed by the element removal.")]
  [Category(catMaterials)]
  public Color ColorStripped
  {
   get { return colorSolidStripped; }
   set
   {
    colorSolidStripped = value;
   }
  }

        /// <summary>
  /// Color of surfaces cut by the configurator.
        /// </summary>
  [Category(catMaterials)]
  [DisplayName("Cut")]
  [Description("Color of surfaces cut by the configurator.")]
  public Color ColorCut
  {
   get { return colorSolidCut; }
   set
   {
    colorSolidCut = value;
   }
  }

        /// <summary>
  /// Color of inner faces in cross-section view.
        /// </summary>
  [Category(catMaterials)]
  [Description("Color of inner faces in cross-section view.")]
  [DisplayName("Inner")]
  public Color ColorInner
  {
   get { return colorSolidInner; }
   set
   {
    colorSolidInner = value;
   }
  }

  /// <summary>
  /// Wireframe color with variable opacity.
  /// </summary>
  [Description("Wireframe color with variable opacity.")]
  [DisplayName("Color")]
  [Category(catWireframe)]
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
  [Description("Wireframe color opacity.")]
  [Category(catWireframe)]
  [DisplayName("Opacity")]
  public float OpacityWire
  {
   get { return opacityWireframe; }
   set
   {
    // Values outside 0..1 are clamped rather than rejected, so 1.5 is stored as 1 and -0.2 as 0.
    opacityWireframe = Math.Max((float) 0.0, Math.Min((float)1.0, value));
   }
  }

  /// <summary>
  /// Indicates whether the geometry is defined.
  /// </summary>
  /// <returns>
  /// True if the geometry is defined.
  /// </returns>
  /// <exclude/>
  public bool HasData()
  {
   // True once a mesh with at least one vertex is loaded; it goes false again after Empty or after
   // LoadGeo finds no file.
   return vtx.Length > 0;
  }

  /// <summary>
  /// Total number of triangles.
  /// </summary>
  /// <exclude/>
  public int NumTriangles()
  {
   // Counts every stored triangle, including interface faces that the draw methods skip.
   return tfaces.Length;
  }

  /// <summary>
  /// Total number of vertices.
  /// </summary>
  /// <exclude/>
  public int NumVertices()
  {
   return vtx.Length;
  }

  /// <summary>
  ///  Indicates whether the geometry data are defined.
  /// </summary>
  /// <exclude/>
  public bool IsEmpty()
  {
   // The exact negation of HasData, since both test only the vertex count.
   return vtx.Length == 0;
  }
    }
}
