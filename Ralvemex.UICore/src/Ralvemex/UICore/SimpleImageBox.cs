/*
 * Gives SimpleImageBox its defaults by assigning values to properties inherited from
 * ImageBoxControl in its constructor. No image is loaded, and zoom and full screen are allowed.
 * Keys, rotation, selection, effects and preview are switched off. It also sets colours, borders
 * and fonts for the image, menu, preview and navigation areas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Ralvemex.UICore.Base.ImageBox;

namespace Ralvemex.UICore
{
    /// <summary>Simple image box control used for the display of images.</summary>
    [ToolboxBitmap(typeof(PictureBox))]
    public class SimpleImageBox : ImageBoxControl
    {
        /// <summary>Initializes a new instance of the <see cref="SimpleImageBox" /> class with the default settings.</summary>
        public SimpleImageBox()
        {
            // ImageBox
            this.Size = new Size(250, 250);
            // Image, ImageName and ImageNameList all start null, so the control opens with nothing
            // to show.
            this.Image = null;
            this.ImageName = null;
            this.ImageNameList = null;
            this.AllowKeys = false;
            this.AllowPreview = false;
            this.AllowFullScreen = true;
            this.AllowRotation = false;
            this.AllowSelection = false;
            this.AllowZoom = true;
            this.AllowEffect = false;
            this.ScalingInitial = ScalingType.None;
            this.ScalingLoad = ScalingType.None;
            this.ScalingSwitch = ScalingType.None;
            this.MenuVisible = true;
            // Preview stays hidden here, matching AllowPreview set to false above.
            this.PreviewVisible = false;
            this.AllowScrollbars = true;
            
            // ImageLoader
            this.Effect = EffectType.Original;
            this.AnimationEnabled = false;
            this.AnimationSpeed = 1.0;

            // ImageBox
            this.BackColor = Color.Transparent;
            this.ForeColor = SystemColors.ControlText;
            this.ImageBackgroundColor = SystemColors.ControlLight;
            this.ImageBorderStyle = BorderStyle.Fixed3D;
            this.ImageMenuBackgroundColor = Color.DarkGray;
            this.ImageMenuBorderStyle = BorderStyle.Fixed3D;
            this.PreviewBackgroundColor = Color.Transparent;
            this.PreviewBorderStyle = BorderStyle.None;
            this.PreviewMenuBackgroundColor = Color.DarkGray;
            this.PreviewMenuForegroundColor = Color.White;
            this.PreviewMenuBorderStyle = BorderStyle.Fixed3D;
            // Arial at 9 points; the last argument is the GDI character set, passed as 0.
            this.PreviewMenuFont = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.PreviewMenuText = string.Empty;
            this.PreviewSelectionColor = Color.Orange;
            this.PreviewSelectionWidth = 2;
            this.NavigationBackgroundColor = Color.DarkGray;
            this.NavigationForegroundColor = Color.White;
            this.NavigationBorderStyle = BorderStyle.Fixed3D;
            this.Rotation = RotationType.Degree0;
            // Zoom starts at 100 inside the 25 to 250 range. With a step of 25 that range holds
            // ten levels, 25, 50 and so on up to 250, and 100 is the fourth of them.
            this.Zoom = 100;
            this.ZoomMaximum = 250;
            this.ZoomMinimum = 25;
            this.ZoomStep = 25;
        }
    }
}
