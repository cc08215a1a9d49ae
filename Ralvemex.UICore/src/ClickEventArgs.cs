using System;
using System.Drawing;



/// <summary>
/// Click data from TextLabel: the screen point of the press and the label's hit offset.
/// </summary>
internal sealed class ClickEventArgs : EventArgs
{
	#region Constructor
	public ClickEventArgs()
	{
	}
	#endregion Constructor



	#region PublicMethods

	#region Get
	public Point GetLocation()
	{
		return this.Location;
	}//end of method GetLocation

	public int GetOffset()
	{
		return this.Offset;
	}//end of method GetOffset
	#endregion Get


	#region Set
	public void SetLocation(Point value)
	{
		this.Location = value;
	}//end of method SetLocation

	public void SetOffset(int value)
	{
		this.Offset = value;
	}//end of method SetOffset
	#endregion Set

	#endregion PublicMethods



	#region Variables
	private Point Location;

	private int Offset;
	#endregion Variables
}
