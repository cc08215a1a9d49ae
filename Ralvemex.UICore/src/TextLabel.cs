using System;
using System.Drawing;
using System.Windows.Forms;



/// <summary>
/// Label sized to its measured text and drawn by hand. It raises click and size events through
/// compare-and-swap handler lists.
/// </summary>
internal sealed class TextLabel : Control
{

	#region Constructor
	public TextLabel()
	{
		ConfigureStyles();

		this.BackColor = SystemColors.Window;
		this.Size = GetPreferredSize();
		TabStop = false;

		// Assigning FormatFlags replaces the typographic flags. Trailing spaces count toward the
		// width, so text ending in spaces sizes wider.
		this.TextFormat = StringFormat.GenericTypographic;
		this.TextFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
	}
	#endregion Constructor



	#region Events
	private EventHandler<ClickEventArgs> MouseDownEvent;

	private EventHandler<EventArgs> SizeChangedEvent;


	public void AddClicked(EventHandler<ClickEventArgs> eventHandler)
	{
		EventHandler<ClickEventArgs> currentEventHandler = this.MouseDownEvent;
		EventHandler<ClickEventArgs> comparisonEventHandler;

		// Delegates are immutable, so a new list is built and stored only if no other thread
		// swapped the field since it was read; otherwise it retries with the newer value.
		do
		{
			comparisonEventHandler = currentEventHandler;

			EventHandler<ClickEventArgs> newEventHandler = (EventHandler<ClickEventArgs>)Delegate.Combine(comparisonEventHandler, eventHandler);

			currentEventHandler = System.Threading.Interlocked.CompareExchange(ref this.MouseDownEvent, newEventHandler, comparisonEventHandler);
		}
		while (currentEventHandler != comparisonEventHandler);
	}//end of method AddClicked

	public void RemoveClicked(EventHandler<ClickEventArgs> eventHandler)
	{
		EventHandler<ClickEventArgs> currentEventHandler = this.MouseDownEvent;
		EventHandler<ClickEventArgs> comparisonEventHandler;

		// Removing a handler that is not in the list leaves the list unchanged; removing the last
		// one stores null.
		do
		{
			comparisonEventHandler = currentEventHandler;

			EventHandler<ClickEventArgs> newEventHandler = (EventHandler<ClickEventArgs>)Delegate.Remove(comparisonEventHandler, eventHandler);

			currentEventHandler = System.Threading.Interlocked.CompareExchange(ref this.MouseDownEvent, newEventHandler, comparisonEventHandler);
		}
		while (currentEventHandler != comparisonEventHandler);
	}//end of method RemoveClicked


	public void AddSizeChangedEvent(EventHandler<EventArgs> eventHandler)
	{
		EventHandler<EventArgs> currentEventHandler = this.SizeChangedEvent;
		EventHandler<EventArgs> comparisonEventHandler;

		do
		{
			comparisonEventHandler = currentEventHandler;

			EventHandler<EventArgs> newEventHandler = (EventHandler<EventArgs>)Delegate.Combine(comparisonEventHandler, eventHandler);

			currentEventHandler = System.Threading.Interlocked.CompareExchange(ref this.SizeChangedEvent, newEventHandler, comparisonEventHandler);
		}
		while (currentEventHandler != comparisonEventHandler);
	}//end of method AddSizeChangedEvent

	public void RemoveSizeChangedEvent(EventHandler<EventArgs> eventHandler)
	{
		EventHandler<EventArgs> currentEventHandler = this.SizeChangedEvent;
		EventHandler<EventArgs> comparisonEventHandler;

		do
		{
			comparisonEventHandler = currentEventHandler;

			EventHandler<EventArgs> newEventHandler = (EventHandler<EventArgs>)Delegate.Remove(comparisonEventHandler, eventHandler);

			currentEventHandler = System.Threading.Interlocked.CompareExchange(ref this.SizeChangedEvent, newEventHandler, comparisonEventHandler);
		}
		while (currentEventHandler != comparisonEventHandler);
	}//end of method RemoveSizeChangedEvent
	#endregion Events



	#region PublicMethods

	#region Get
	public Point GetCenterPoint()
	{
		Point location = this.Location;
		// Centre in parent coordinates with integer halves, so a 7-pixel width offsets by 3.
		location.Offset(this.Width / 2, this.Height / 2);
		return location;
	}//end of method GetCenterPoint

	public Size GetPreferredSize()
	{
		return MeasureText();
	}//end of method GetPreferredSize

	public bool GetHighlighted()
	{
		return this.Highlighted;
	}//end of method GetHighlighted


	/// <summary>
	/// Each character becomes its own escaped one-character class: "a.b" gives "[a][\.][b]", and
	/// empty text gives an empty pattern.
	/// </summary>
	public string BuildCharClassPattern()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		foreach (char charText in this.Text)
		{
			sb.Append('[');
			sb.Append(System.Text.RegularExpressions.Regex.Escape(charText.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			sb.Append(']');
		}//end of foreach loop

		return sb.ToString();
	}//end of method BuildCharClassPattern

	public int GetHitOffset()
	{
		return this.HitOffset;
	}//end of method GetHitOffset

	public FontStyle GetStyle()
	{
		return this.Style;
	}//end of method GetStyle


	#endregion Get


	#region Set
	public override string Text
	{
		get
		{
			return base.Text;
		}
		set
		{
			base.Text = value;
			// Resize after the base setter so that MeasureText reads the new text.
			this.Size = GetPreferredSize();
		}
	}//end of method Text

	public void SetHighlighted(bool value)
	{
		this.Highlighted = value;
		this.Invalidate();
	}//end of method SetHighlighted

	public void SetHitOffset(int value)
	{
		this.HitOffset = value;
	}//end of method SetHitOffset

	/// <summary>
	/// Affects drawing only, and only from the next paint; MeasureText uses Font as it is.
	/// </summary>
	public void SetFontStyle(FontStyle value)
	{
		this.Style = value;
	}//end of method SetFontStyle
	#endregion Set


	public override string ToString()
	{
		return this.Text;
	}//end of method


	#endregion PublicMethods



	#region PrivateMethods

	internal void ConfigureStyles()
	{
		// FixedWidth and FixedHeight keep auto-scaling from resizing the control, so its size
		// comes from MeasureText.
		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		this.SetStyle(ControlStyles.UserPaint, true);
		this.SetStyle(ControlStyles.FixedHeight, true);
		this.SetStyle(ControlStyles.FixedWidth, true);
	}//end of method ConfigureStyles


	internal Size MeasureText()
	{
		// Caches TextSize, which OnPaint uses to centre the text. Reading Handle creates the
		// window if it does not exist yet.
		using (Graphics graphics = Graphics.FromHwnd(this.Handle))
		{
			this.TextSize = graphics.MeasureString(this.Text, this.Font, -1, this.TextFormat);
		}//end of using statement

		// One pixel of extra height. ToSize then truncates, so 20.6 by 14.2 becomes 20 by 15.
		this.TextSize.Height += 1;

		return TextSize.ToSize();
	}//end of method MeasureText
	#endregion PrivateMethods



	#region Overrides

	protected override void OnFontChanged(EventArgs e)
	{
		base.OnFontChanged(e);
		this.Size = this.GetPreferredSize();
	}//end of method OnFontChanged

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);

		// Read once: a handler removed from another thread after the check is still called.
		EventHandler<ClickEventArgs> mouseDownEvent = this.MouseDownEvent;
		if (mouseDownEvent != null)
		{
			ClickEventArgs arguments = new ClickEventArgs();
			// Handlers get screen coordinates and the offset last set by SetHitOffset. This is
			// raised for any mouse button.
			arguments.SetLocation(this.PointToScreen(e.Location));
			arguments.SetOffset(this.GetHitOffset());

			mouseDownEvent(this, arguments);
		}//end of if statement
	}//end of method OnMouseDown

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);


		Color backgroundColor = this.BackColor;

		// Once the parent colour is inherited, disabled and highlighted states no longer change
		// the background.
		if (this.InheritBackColor == false)
		{
			if (this.Enabled == false
			    || this.GetHighlighted() == true)
			{
				backgroundColor = SystemColors.Control;
			}//end of if statement
		}//end of if statement


		//foreground color
		Color foregroundColor = this.ForeColor;

		// Disabled wins over highlighted.
		if (this.Enabled == false)
		{
			foregroundColor = SystemColors.GrayText;
		}//end of if statement
		else
		{
			if (this.GetHighlighted() == true
				&& this.InheritBackColor == false)
			{
				foregroundColor = SystemColors.WindowText;
			}//end of if statement
		}//end of else statement


		//background brush
		using (SolidBrush background = new SolidBrush(backgroundColor))
		{
			//background
			e.Graphics.FillRectangle(background, this.ClientRectangle);
		}//end of using statement

		//forground brush
		using (SolidBrush foreground = new SolidBrush(foregroundColor))
		{
			//text
			float x = (this.ClientRectangle.Width / 2f) - (this.TextSize.Width / 2f);
			// Centred horizontally using the cached TextSize. Style is applied to the control's
			// own font family and size, in a font released after the text is drawn.
			using (Font font = new Font(this.Font.FontFamily, this.Font.Size, this.Style))
			{
				e.Graphics.DrawString(this.Text, font, foreground, new RectangleF(x, 0, this.TextSize.Width, TextSize.Height), this.TextFormat);
			}
		}//end of using statement
	}//end of method OnPaint

	protected override void OnParentBackColorChanged(EventArgs e)
	{
		base.OnParentBackColorChanged(e);
		// InheritBackColor is never set back to false here, so the next parent colour change
		// overwrites any BackColor set since.
		this.BackColor = this.Parent.BackColor;
		this.InheritBackColor = true;
	}//end of method

	protected override void OnSizeChanged(EventArgs e)
	{
		base.OnSizeChanged(e);

		// Raised after the base handler so handlers see the new Size. The Text setter and font
		// changes reach here through the Size assignment when the size actually changes.
		EventHandler<EventArgs> sizeChangedEvent = this.SizeChangedEvent;
		if (sizeChangedEvent != null)
		{
			sizeChangedEvent(this, EventArgs.Empty);
		}//end of if statement

	}//end of method OnSizeChanged
	#endregion Overrides



	#region Variables
	internal int HitOffset;

	internal bool Highlighted;

	internal bool InheritBackColor;

	internal readonly StringFormat TextFormat;

	internal SizeF TextSize;

	internal FontStyle Style;
	#endregion Variables
}
