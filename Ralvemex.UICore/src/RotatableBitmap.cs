/*
 * Holds a bitmap together with the last rotation applied to it. SetRotation records the requested
 * rotation and turns the held bitmap in place, and Dispose releases that bitmap.
 */
using System;
using System.Drawing;

using Ralvemex.UICore.Base.ImageBox;



internal sealed class RotatableBitmap : IDisposable
{

	#region Constructor
	public RotatableBitmap(Bitmap bitmap)
	{
		Picture = bitmap;
	}
	#endregion Constructor



	#region PublicMethods

	#region Get
	internal Bitmap GetBitmap()
	{
		return this.PeekBitmap();
	}

	internal RotationType GetRotation()
	{
		return this.Rotation;
	}

	internal Bitmap PeekBitmap()
	{
		return this.Picture;
	}
	#endregion Get


	#region Set
	internal void SetRotation(RotationType value)
	{
		this.Rotation = value;

		// RotateFlip acts on the current pixels, so turns add up: Degree90 applied twice leaves
		// the picture turned 180 while Rotation reads Degree90.
		switch (this.Rotation)
		{
			case RotationType.Degree0:
				{
					this.Picture.RotateFlip(RotateFlipType.RotateNoneFlipNone);
					break;
				}
			case RotationType.Degree90:
				{
					this.Picture.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				}
			case RotationType.Degree180:
				{
					this.Picture.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				}
			case RotationType.Degree270:
				{
					this.Picture.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				}
		}// end of switch statement
	}//end of method SetRotation
	#endregion Set


	#endregion PublicMethods



	#region IDisposible Member

	public void Dispose()
	{
		// The wrapped bitmap is released here and Picture set to null, so GetBitmap then returns
		// null.
		this.Picture.Dispose();
		this.Picture = null;
	}

	#endregion IDisposable Member



	#region Variables
	internal Bitmap Picture;

	internal RotationType Rotation;
	#endregion Variables
}
