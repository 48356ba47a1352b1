namespace All_My_Data.Properties {

  /// <summary>
  /// A strongly-typed resource class for the images in Resources.resx.
  /// </summary>
  internal class Resources {

    private static global::System.Resources.ResourceManager resourceMan;

    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        if (resourceMan == null) {
          resourceMan = new global::System.Resources.ResourceManager("All_My_Data.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static global::System.Drawing.Bitmap greencheck {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("greencheck"); }
    }

    internal static global::System.Drawing.Bitmap red_x {
      get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("red_x"); }
    }
  }
}
