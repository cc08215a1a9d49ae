using System.Drawing;
using System.Drawing.Imaging;

using Ralvemex.UICore.Base.ImageBox;



/// <summary>
/// Owns the bitmap passed in. Current is the same object as Source, not a copy, so selecting a
/// frame changes what Current shows. Rotated is a separate copy that rotations act on.
/// </summary>
internal sealed class MultiFrameImage
{
	#region Constructor
	public MultiFrameImage(Bitmap bitmap)
	{
		this.SetOriginalBitmap(bitmap);

		// Starts on frame 0, so SelectFrame(0) right after construction does nothing.
		this.FrameIndex = 0;
		this.Current = this.Source;
		this.CurrentSize = new Size(this.Current.Size.Width, this.Current.Size.Height);
	}//end of constructor
	#endregion Constructor



	#region PublicMethods

	#region Get
	internal Bitmap GetRotatedBitmap()
	{
		return this.Rotated;
	}//end of method GetRotatedBitmap


	internal Bitmap GetCurrentBitmap()
	{
		return this.Current;
	}//end of method GetCurrentBitmap


	internal Size GetCurrentSize()
	{
		return this.CurrentSize;
	}//end of method GetCurrentSize

	internal RotationType GetRotation()
	{
		return this.Rotation;
	}//end of method GetRotation
	#endregion Get



	#region Set
	/// <summary>
	/// Disposes any earlier Source first. The new Bitmap copies only the active frame, unrotated.
	/// </summary>
	private void SetOriginalBitmap(Bitmap bitmap)
	{
		if (this.Source != null)
		{
			this.Source.Dispose();
			this.Source = null;
		}//end of if statement

		this.Source = bitmap;

		if (this.Rotated != null)
		{
			this.Rotated.Dispose();
			this.Rotated = null;
		}//end of if statement

		this.Rotated = new Bitmap(this.Source);
	}//end of method SetOriginalBitmap


	/// <summary>
	/// Moves the active frame of Source without updating FrameIndex or Rotated. Returns a new
	/// bitmap that the caller must dispose, or null when there is no source or the frame is outside
	/// 0 to count minus one.
	/// </summary>
	internal Bitmap ExtractFrame(int frame)
	{
		if (this.Source != null)
		{
			int numberOfFrames = this.Source.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);

			if (numberOfFrames > frame
				&& frame >= 0)
			{
				//get bitmap
				this.Source.SelectActiveFrame(FrameDimension.Page, frame);
				this.Current = this.Source;
				this.CurrentSize = new Size(this.Current.Size.Width, this.Current.Size.Height);

				return new Bitmap(this.Current);
			}//end of if statement
		}//end of if statement

		return null;
	}//end of method ExtractFrame


	/// <summary>
	/// The same index or an out-of-range index changes nothing.
	/// </summary>
	internal void SelectFrame(int value)
	{
		if (this.Source != null
			&& this.FrameIndex != value)
		{
			//animated or not, not all icons have multiple frames

			//get number of frames
			int numberOfFrames = this.Source.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);

			if (numberOfFrames > value
				&& value >= 0)
			{
				this.FrameIndex = value;
				this.Source.SelectActiveFrame(FrameDimension.Page, value);
				this.Current = this.Source;
				this.CurrentSize = new Size(this.Current.Size.Width, this.Current.Size.Height);

				//redraw bitmap with selected frame
				if (this.Rotated != null)
				{
					this.Rotated.Dispose();
					this.Rotated = null;
				}//end of if statement

				// Rebuilt unrotated from the new frame. Rotation keeps its old value, so
				// SetRotation must be called again to turn it.
				this.Rotated = new Bitmap(this.Current);
			}//end of if statement
		}//end of if statement
	}//end of method SelectFrame


	/// <summary>
	/// Rotates Rotated in place from its current orientation, so turns accumulate.
	/// </summary>
	internal void SetRotation(RotationType value)
	{
		this.Rotation = value;

		switch (this.Rotation)
		{
			case RotationType.Degree0:
				{
					this.Rotated.RotateFlip(RotateFlipType.RotateNoneFlipNone);
					break;
				}
			case RotationType.Degree90:
				{
					this.Rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				}
			case RotationType.Degree180:
				{
					this.Rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				}
			case RotationType.Degree270:
				{
					this.Rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				}
		}// end of switch statement
	}//end of method SetRotation
	#endregion Set


	#endregion PublicMethods



	#region Cleanup

	internal void DisposeImages()
	{
		if (this.Source != null)
		{
			this.Source.Dispose();
			this.Source = null;
		}//end of if statement

		if (this.Rotated != null)
		{
			this.Rotated.Dispose();
			this.Rotated = null;
		}//end of if statement
	}//end of method DisposeImages

	#endregion Cleanup



	#region Variables
	internal Bitmap Source;

	internal Bitmap Rotated;

	internal RotationType Rotation;

	internal int FrameIndex;

	internal Bitmap Current;

	internal Size CurrentSize;
	#endregion Variables
}
