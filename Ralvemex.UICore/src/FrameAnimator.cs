/*
 * Plays a multi-frame bitmap by moving its active frame on a timer and calling the owning
 * control's OnFrameChanged after each move. FrameAnimator keeps one Bitmap and changes its
 * selected frame in place, so CurrentBitmap is only ever that same object. The timer drives
 * AdvanceFrame, while ShowFrame and GetFrame let callers pick a frame directly. After
 * construction, each frame selection holds the bitmap's lock, and Dispose sets Image to null under
 * that lock to end playback. FrameChangedEventArgs is a plain holder for a source, target, frame
 * index and mode, with each value left at its default until set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Timers.Timer;
using ImageBoxControl = Ralvemex.UICore.Base.ImageBox.ImageBoxControl;
using RotationType = Ralvemex.UICore.Base.ImageBox.RotationType;

internal sealed class FrameChangedEventArgs : EventArgs {
	private ImageSource source;

	private ImageTarget target;

	private int frameIndex;

	private AnimationMode mode;

	public FrameChangedEventArgs() {
	}

	public ImageSource GetSource() {
		return source;
	}

	public void SetSource(ImageSource value) {
		source = value;
	}

	public ImageTarget GetTarget() {
		return target;
	}

	public void SetTarget(ImageTarget value) {
		target = value;
	}

	public int GetFrameIndex() {
		return frameIndex;
	}

	public void SetFrameIndex(int value) {
		frameIndex = value;
	}

	public AnimationMode GetMode() {
		return mode;
	}

	public void SetMode(AnimationMode value) {
		mode = value;
	}
}

internal sealed class FrameAnimator : IDisposable {
	internal readonly ImageBoxControl Control;
	internal Bitmap Image;
	internal readonly FrameDimension Dimension;
	internal readonly int FrameCount;
	/// <summary>
	/// Milliseconds between ticks, derived as 1000 / fps: 25 fps gives 40 ms.
	/// </summary>
	internal double IntervalMs;
	internal bool Running;
	// Frame Index
	internal int CurrentFrame;
	internal Bitmap CurrentBitmap;
	internal Size CurrentSize;
	internal RotationType Rotation;
	internal readonly Timer Timer;

	public FrameAnimator(ImageBoxControl control, Bitmap bitmap, bool running, double fps) {
		this.Control = control;
		this.Image = bitmap;
		// Only the first frame dimension of the image is used for counting and selecting frames.
		this.Dimension = new FrameDimension(this.Image.FrameDimensionsList[0]);
		this.FrameCount = this.Image.GetFrameCount(this.Dimension);
		// Frame 0 is selected first, so CurrentSize reflects the first frame.
		this.Image.SelectActiveFrame(this.Dimension, 0);
		this.CurrentFrame = 0;
		this.CurrentBitmap = this.Image;
		this.CurrentSize = new Size(this.CurrentBitmap.Size.Width, this.CurrentBitmap.Size.Height);
		this.IntervalMs = 1000.0 / fps;
		this.Running = running;
		this.Timer = new Timer();
		this.Timer.Enabled = this.Running;
		this.Timer.Interval = this.IntervalMs;
		this.Timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
	}

	internal double GetFps() {
		return 1000.0 / this.IntervalMs;
	}

	internal void SetFps(double fps) {
		// Values outside (0, 30] are ignored and the old interval stays: 60 changes nothing, while
		// 30 gives about 33.3 ms.
		if (fps <= 30.0 && fps > 0.0) {
			this.IntervalMs = 1000.0 / fps;
			if (this.Timer != null) {
				this.Timer.Interval = this.IntervalMs;
			}
		}
	}

	internal bool GetRunning() {
		return this.Running;
	}

	internal void SetRunning(bool running) {
		this.Running = running;
		if (this.Timer != null) {
			this.Timer.Enabled = this.Running;
		}
	}

	internal Size GetSize() {
		return this.CurrentSize;
	}

	internal Bitmap GetCurrentBitmap() {
		return this.CurrentBitmap;
	}

	internal RotationType GetRotation() {
		return this.Rotation;
	}

	internal int GetFrameCount() {
		return this.FrameCount;
	}

	/// <summary>
	/// Returns an independent copy of the frame, or null for an index out of range or a disposed
	/// image. It moves the shared active frame, but AdvanceFrame reselects CurrentFrame on each
	/// tick, so playback order is unaffected.
	/// </summary>
	internal Bitmap GetFrame(int index) {
		Bitmap lockTarget = this.Image;
		if (lockTarget != null) {
			// The timer's ticks select frames on the same bitmap from a pool thread, so the
			// selection and the copy hold its lock, as AdvanceFrame does.
			lock (lockTarget) {
				if (this.Image != null) {
					int count = this.Image.GetFrameCount(this.Dimension);
					if (count > index && index >= 0) {
						this.Image.SelectActiveFrame(this.Dimension, index);
						return new Bitmap(this.Image);
					}
				}
			}
		}
		return null;
	}

	internal void ShowFrame(int index) {
		Bitmap lockTarget = this.Image;
		if (lockTarget != null) {
			lock (lockTarget) {
				try {
					// Indexes past the end show frame 0. A negative index makes SelectActiveFrame
					// fail, and the catch drops it. CurrentFrame is not changed, so the next tick
					// continues from where the timer was.
					if (index >= this.FrameCount) {
						index = 0;
					}
					this.Image.SelectActiveFrame(this.Dimension, index);
					this.CurrentBitmap = this.Image;
					this.CurrentSize = new Size(this.CurrentBitmap.Size.Width, this.CurrentBitmap.Size.Height);
					this.Control.OnFrameChanged();
				} catch {
				}
			}
		}
	}

	internal void AdvanceFrame() {
		Bitmap lockTarget = this.Image;
		if (lockTarget != null) {
			lock (lockTarget) {
				try {
					// CurrentFrame holds the next frame to show: it is selected and then advanced
					// with wraparound, so with 3 frames the ticks show 0, 1, 2, 0.
					this.Image.SelectActiveFrame(this.Dimension, this.CurrentFrame);
					this.CurrentFrame++;
					if (this.CurrentFrame >= this.FrameCount) {
						this.CurrentFrame = 0;
					}
					this.CurrentBitmap = this.Image;
					this.CurrentSize = new Size(this.CurrentBitmap.Size.Width, this.CurrentBitmap.Size.Height);
					this.Control.OnFrameChanged();
				} catch {
				}
			}
		}
	}

	internal void Rotate(RotationType rotation) {
		// The two enum values are added as integers and reduced modulo 360. For example, 270 plus
		// 180 gives 450, which becomes 90.
		this.Rotation = (RotationType)(((int)this.Rotation + (int)rotation) % 360);
	}

	internal void OnTimerElapsed(Object sender, ElapsedEventArgs args) {
		this.AdvanceFrame();
	}

	public void Dispose() {
		// Ticks are stopped before the image is released, under its lock, so a tick already
		// running finishes first. AdvanceFrame does nothing once Image is null.
		this.Timer.Enabled = false;
		lock (this.Image) {
			this.Image.Dispose();
			this.Image = null;
		}
		this.Timer.Dispose();
	}
}
