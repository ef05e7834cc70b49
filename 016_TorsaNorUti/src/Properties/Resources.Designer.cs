namespace TorsaNor.Uti.Properties
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          resourceMan = new global::System.Resources.ResourceManager("TorsaNor.Uti.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static global::System.Drawing.Bitmap StatusLogNull
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusLogNull", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap StatusLogInfo
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusLogInfo", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap StatusLogWarning
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusLogWarning", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap StatusLogError
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("StatusLogError", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap DorvavelRalnoVioHead
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DorvavelRalnoVioHead", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap ZoomOut
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ZoomOut", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap ZoomIn
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ZoomIn", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap Search
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Search", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap Clear
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Clear", resourceCulture); }
    }
  }
}
