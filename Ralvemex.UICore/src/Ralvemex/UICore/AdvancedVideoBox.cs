/*
 * Gives the base VideoBoxControl a fixed set of defaults and adds no behaviour of its own: the
 * constructor runs the base constructor first, then sets size, video source, input options,
 * scaling, visibility, colors, borders, font, audio, play state and positions.
 */
#region Namespace using(s)
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Microsoft.DirectX;
using Microsoft.DirectX.AudioVideoPlayback;
#endregion

namespace Ralvemex.UICore
{
    /// <summary>
    /// Reuses the standard PictureBox icon as this control's toolbox image.
    /// </summary>
    [ToolboxBitmap(typeof(PictureBox))]
    public class AdvancedVideoBox : Ralvemex.UICore.Base.VideoBox.VideoBoxControl
    {
        public AdvancedVideoBox() : base()
        {
            this.Size = new Size(250, 350);

            // Both the single name and the list start as null, so a new instance has no video
            // assigned.
            VideoName = null;
            VideoNameList = null;
            AllowCursor = true;
            AllowFullScreen = true;
            AllowKeys = true;
            Scaling = Ralvemex.UICore.Base.VideoBox.ScalingType.Resize;
            MenuVisible = true;
            TrackbarVisible = true;
            BackColor = Color.Transparent;
            ForeColor = SystemColors.ControlText;
            VideoBorderStyle = BorderStyle.FixedSingle;
            VideoMenuBackgroundColor = Color.DarkGray;
            VideoMenuBorderStyle = BorderStyle.FixedSingle;
            VideoTrackbarBackgroundColor = Color.DarkGray;
            VideoTrackbarForegroundColor = SystemColors.ControlText;
            VideoTrackbarBorderStyle = BorderStyle.FixedSingle;
            VideoTrackbarFont = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            AudioState = Ralvemex.UICore.Base.VideoBox.AudioStateType.Normal;
            // The control starts stopped, with normal audio and normal play mode.
            VideoState = Ralvemex.UICore.Base.VideoBox.VideoStateType.Stop;
            PlayMode = Ralvemex.UICore.Base.VideoBox.PlayType.Normal;
            StartPosition = 0.0;
            EndPosition = 0.0;
        }
    }
}
