namespace ScreenControl.Properties
{
    /// <summary>
    /// The images of the setup dialog (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("ScreenControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap osi
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("osi"); }
        }

        internal static System.Drawing.Bitmap ScreenControl
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ScreenControl"); }
        }

        internal static System.Drawing.Bitmap screenjump
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("screenjump"); }
        }

        internal static System.Drawing.Bitmap speechrecognition
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("speechrecognition"); }
        }

        internal static System.Drawing.Bitmap power
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("power"); }
        }

        internal static System.Drawing.Bitmap sun
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sun"); }
        }

        internal static System.Drawing.Bitmap browse
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("browse"); }
        }

        internal static System.Drawing.Bitmap resolution
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("resolution"); }
        }

        internal static System.Drawing.Bitmap development
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("development"); }
        }

        internal static System.Drawing.Bitmap settings
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("settings"); }
        }
    }
}
