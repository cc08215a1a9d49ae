/*
 * Presets the inherited image box control with default values. It starts with no image, a 250 by
 * 250 size and every Allow option turned on. It also sets scaling, menu, preview and navigation
 * styling, and a zoom range.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralvemex.UICore
{
    /// <summary>
    /// This class represents the advanced implementation of the Image Box Control user control.
    /// It presets the standard Image Box Control with default values.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class AdvancedImageBox : Base.ImageBox.ImageBoxControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedImageBox()
        {
            // Layout
            Size = new Size(250, 250);
            // Image, its name and the name list all start null, so the control is created empty
            // and content must be assigned afterwards.
            Image = null;        
            ImageName = null;
            ImageNameList = null;
            AllowKeys = true;
            AllowPreview = true;
            AllowFullScreen = true;
            AllowRotation = true;
            AllowSelection = true;
            AllowZoom = true;
            AllowEffect = true;
            // The same scaling type, None, is used for the initial image, for loading and for
            // switching between images.
            ScalingInitial = Base.ImageBox.ScalingType.None;
            ScalingLoad = Base.ImageBox.ScalingType.None;
            ScalingSwitch = Base.ImageBox.ScalingType.None;

            // Menu Image
            MenuVisible = true;

            // Preview
            PreviewVisible = true;

            // AllowScrollbars
            AllowScrollbars = true;

            // Specific
            Effect = Base.ImageBox.EffectType.Original;
            AnimationEnabled = false;
            AnimationSpeed = 1.0;

            // Style
            BackColor = Color.Transparent;
            ForeColor = SystemColors.ControlText;
            ImageBackgroundColor = SystemColors.ControlLight;
            ImageBorderStyle = BorderStyle.Fixed3D;
            ImageMenuBackgroundColor = Color.DarkGray;
            ImageMenuBorderStyle = BorderStyle.Fixed3D;
            PreviewBackgroundColor = Color.Transparent;
            PreviewBorderStyle = BorderStyle.None;
            PreviewMenuBackgroundColor = Color.DarkGray;
            PreviewMenuForegroundColor = Color.White;
            PreviewMenuBorderStyle = BorderStyle.FixedSingle;
            // A new Font is created for each instance, in 9 point regular Microsoft Sans Serif
            // with GDI character set 0.
            PreviewMenuFont = new Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PreviewMenuText = string.Empty;
            PreviewSelectionColor = Color.Orange;
            PreviewSelectionWidth = 2;
            NavigationBackgroundColor = Color.DarkGray;
            NavigationForegroundColor = Color.White;
            NavigationBorderStyle = BorderStyle.Fixed3D;
            
            // Image            
            Rotation = Base.ImageBox.RotationType.Degree0;
            // Zoom 100 lies on the 25 step grid from 25 to 250: (100 - 25) / 25 = 3 steps above
            // the minimum, and the range holds ten values, 25, 50 and so on up to 250.
            Zoom = 100;
            ZoomMaximum = 250;
            ZoomMinimum = 25;
            ZoomStep = 25;
        }
    }
}
