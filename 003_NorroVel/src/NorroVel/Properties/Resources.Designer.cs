namespace NorroVel.Properties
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

    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          resourceMan = new global::System.Resources.ResourceManager("NorroVel.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static global::System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static global::System.Drawing.Bitmap ConfigA
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConfigA", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap ConfigB
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConfigB", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap Folder
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Folder", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap Apps
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Apps", resourceCulture); }
    }

    internal static global::System.Drawing.Bitmap Ozadje
    {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ozadje", resourceCulture); }
    }
  }
}
