/*
 * Gives SimpleVideoBox its defaults by assigning values to properties inherited from
 * VideoBoxControl in its constructor. No video is named and the cursor is allowed, while full
 * screen, keys, menu and trackbar are off. It sets fixed single borders and a stopped, normal play
 * state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Ralvemex.UICore.Base.VideoBox;

namespace Ralvemex.UICore
{
    /// <summary>Simple video box control used for the display and stream of videos.</summary>
    [ToolboxBitmap(typeof(PictureBox))]
    public class SimpleVideoBox : VideoBoxControl
    {
        /// <summary>Initializes a new instance of the <see cref="SimpleVideoBox" /> class with the default settings.</summary>
        public SimpleVideoBox()
        {
            // VideoBox
            this.Size = new Size(250, 350);
            // VideoName and VideoNameList start null, so no video is selected.
            this.VideoName = null;
            this.VideoNameList = null;
            this.AllowCursor = true;
            this.AllowFullScreen = false;
            this.AllowKeys = false;
            this.Scaling = ScalingType.None;
            this.MenuVisible = false;
            this.TrackbarVisible = false;

            // VideoBox
            this.BackColor = Color.Transparent;
            this.ForeColor = SystemColors.ControlText;
            this.VideoBorderStyle = BorderStyle.FixedSingle;
            this.VideoMenuBackgroundColor = Color.DarkGray;
            this.VideoMenuBorderStyle = BorderStyle.FixedSingle;
            this.VideoTrackbarBackgroundColor = Color.DarkGray;
            this.VideoTrackbarForegroundColor = SystemColors.ControlText;
            this.VideoTrackbarBorderStyle = BorderStyle.FixedSingle;
            // Arial at 8.25 points with GDI character set 0; the trackbar colours and font are set
            // here even though TrackbarVisible is false above.
            this.VideoTrackbarFont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.AudioState = AudioStateType.Normal;
            this.VideoState = VideoStateType.Stop;
            this.PlayMode = PlayType.Normal;
            // Start and end positions are both 0.0, matching the Stop state set two lines above.
            this.StartPosition = 0.0;
            this.EndPosition = 0.0;
        }
    }
}
