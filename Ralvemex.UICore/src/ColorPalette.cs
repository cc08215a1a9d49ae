/*
 * A fixed 10×7 grid of colour swatches drawn as a user control, with up to two optional button
 * rows beneath it, that reports the chosen colour through a change event. The mouse-move handler
 * calls HitTest, which turns the pointer position into a grid cell and sets the two button hover
 * flags. The paint routines and the click handler then read that shared state. A click picks a
 * swatch, asks the registered picker delegate for a colour, or opens the custom dialog. Each
 * swatch is drawn at x = index*15+3, and HitTest inverts that same layout, so the two must change
 * together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[DesignTimeVisible(false)]
internal sealed class ColorPalette
	: UserControl
{
	/// <summary>
	/// Set by HitTest on every mouse move. DrawPickerButton reads it to draw the hover frame, and
	/// OnMouseClick reads it to decide whether to run the picker.
	/// </summary>
	internal bool isPickerHovered;
	internal bool isCustomHovered;
	/// <summary>
	/// Shows the second button row. SetCustomEnabled keeps the control height in step with this
	/// flag.
	/// </summary>
	internal bool isCustomEnabled;

	internal ColorDialog colorDialog;

	/// <summary>
	/// Indexed [horizontal position 0..9, vertical band 0..6]. Band 0 is the top bordered row,
	/// bands 1–5 are the stacked shade block, and band 6 is the bottom bordered row.
	/// </summary>
	internal Color[,]
		swatches;

	private EventHandler
		colorChangedHandler;

	private ColorPickerDelegate
		colorPickerHandler;

	private Font
		displayFont;

	private Color
		textColor;
	private Color
		selectionColor;
	private Color
		gridColor;
	private Color
		borderColor;
	private Color
		backgroundColor;

	/// <summary>
	/// Both the drawing code and HitTest rely on 12-pixel cells placed on a 15-pixel horizontal
	/// pitch.
	/// </summary>
	internal readonly Size
		swatchSize = new Size(12, 12);

	internal Color
		selectedColor = Color.Black;

	/// <summary>
	/// (-1, -1) means no cell is under the pointer. A cell counts as hovered only when both X and Y
	/// are at least 0.
	/// </summary>
	internal Point
		hoverCell = new Point(-1, -1);

	internal bool
		isPickerEnabled = true;

	/// <summary>
	/// The handler may change the colour passed by ref. ShowPicker applies that colour only when
	/// the handler returns OK.
	/// </summary>
	public delegate DialogResult
	ColorPickerDelegate(ref Color color);

	public ColorPalette()
	{
		// The swatches must exist before InitializeComponent hooks up HandlePaint, because
		// painting indexes into them.
		InitializeSwatches();

		ConfigureStyles();

		InitializeComponent();
	}

	#region Handler Registration

	public void
	AddColorChanged(EventHandler value)
	{
		// Lock-free add: this reads the current list, builds a combined copy, and swaps it in only
		// if the field still holds the value that was read. If another thread changed the field in
		// between, the loop retries with the newer list.
		EventHandler invocationList = colorChangedHandler;
		EventHandler currentInvocationList;
		EventHandler newInvocationList;

		do {
			currentInvocationList = invocationList;

			newInvocationList = (EventHandler)Delegate.Combine(currentInvocationList, value);

			invocationList =
				System.Threading.Interlocked.CompareExchange(
					ref
					colorChangedHandler,
					newInvocationList,
					currentInvocationList
				);
		} while (invocationList != currentInvocationList);
	}

	public void
	RemoveColorChanged(EventHandler value)
	{
		EventHandler invocationList = colorChangedHandler;
		EventHandler currentInvocationList;
		EventHandler newInvocationList;

		do {
			currentInvocationList = invocationList;

			// Delegate.Remove returns the list unchanged when the handler is absent, so the
			// exchange then succeeds without changing anything.
			newInvocationList = (EventHandler)Delegate.Remove(currentInvocationList, value);

			invocationList =
				System.Threading.Interlocked.CompareExchange(
					ref
					colorChangedHandler,
					newInvocationList,
					currentInvocationList
				);
		} while (invocationList != currentInvocationList);
	}

	public void
	AddColorPicker(ColorPickerDelegate value)
	{
		ColorPickerDelegate invocationList = colorPickerHandler;
		ColorPickerDelegate currentInvocationList;
		ColorPickerDelegate newInvocationList;

		do {
			currentInvocationList = invocationList;

			newInvocationList = (ColorPickerDelegate)Delegate.Combine(currentInvocationList, value);

			invocationList =
				System.Threading.Interlocked.CompareExchange(
					ref
					colorPickerHandler,
					newInvocationList,
					currentInvocationList
				);
		} while (invocationList != currentInvocationList);
	}

	public void
	RemoveColorPicker(ColorPickerDelegate value)
	{
		ColorPickerDelegate invocationList = colorPickerHandler;
		ColorPickerDelegate currentInvocationList;
		ColorPickerDelegate newInvocationList;

		do {
			currentInvocationList = invocationList;

			newInvocationList = (ColorPickerDelegate)Delegate.Remove(currentInvocationList, value);

			invocationList =
				System.Threading.Interlocked.CompareExchange(
					ref
					colorPickerHandler,
					newInvocationList,
					currentInvocationList
				);
		} while (invocationList != currentInvocationList);
	}

	#endregion

	#region Properties Setters and Getters

	internal Font
	GetFont()
	{
		return displayFont;
	}

	internal void
	SetFont(Font font)
	{
		displayFont = font;
	}

	internal Color
	GetTextColor()
	{
		return textColor;
	}

	internal void
	SetTextColor(Color color)
	{
		textColor = color;
	}

	internal Color
	GetSelectionColor()
	{
		return selectionColor;
	}

	internal void
	SetSelectionColor(Color color)
	{
		selectionColor = color;
	}

	internal Color
	GetGridColor()
	{
		return gridColor;
	}

	internal void
	SetGridColor(Color color)
	{
		gridColor = color;
	}

	internal Color
	GetBorderColor()
	{
		return borderColor;
	}

	internal void
	SetBorderColor(Color color)
	{
		borderColor = color;
	}

	internal Color
	GetBackgroundColor()
	{
		return backgroundColor;
	}

	internal void
	SetBackgroundColor(Color color)
	{
		backgroundColor = color;
	}

	internal bool
	GetPickerEnabled()
	{
		return isPickerEnabled;
	}

	/// <summary>
	/// Changing which buttons are shown changes the control height, so the size is recomputed right
	/// away.
	/// </summary>
	internal void
	SetPickerEnabled(bool showButton)
	{
		isPickerEnabled = showButton;

		UpdateSize();
	}

	internal bool
	GetCustomEnabled()
	{
		return isCustomEnabled;
	}

	internal void
	SetCustomEnabled(bool showButton)
	{
		isCustomEnabled = showButton;

		UpdateSize();
	}

	internal Color
	GetSelectedColor()
	{
		return selectedColor;
	}

	/// <summary>
	/// Refresh repaints synchronously before listeners are told, so they see the control already
	/// showing the new colour.
	/// </summary>
	internal void
	SetSelectedColor(Color color)
	{
		selectedColor = color;

		Refresh();

		RaiseColorChanged();
	}

	#endregion

	private void
	InitializeComponent()
	{
		this.SuspendLayout();

		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		this.Name = ResourceStrings.ResolveString(-1914692979);

		this.Paint += new PaintEventHandler(this.HandlePaint);

		this.ResumeLayout(false);
	}

	/// <summary>
	/// Fills the 10×7 table. The first argument to MakeColor is alpha, so cell [0,0], which has
	/// alpha 0, is fully transparent.
	/// </summary>
	internal void
	InitializeSwatches()
	{
		ColorPalette palette = this;

		Color[,] colors = new Color[10, 7];

		colors[0, 0] = MakeColor(0, 255, 255, 255);
		colors[0, 1] = MakeColor(255, 210, 210, 210);
		colors[0, 2] = MakeColor(255, 186, 186, 186);
		colors[0, 3] = MakeColor(255, 154, 154, 154);
		colors[0, 4] = MakeColor(255, 130, 130, 130);
		colors[0, 5] = MakeColor(255, 114, 114, 114);
		colors[0, 6] = MakeColor(255, 178, 14, 18);

		colors[1, 0] = MakeColor(255, 255, 255, 255);
		colors[1, 1] = MakeColor(255, 114, 114, 114);
		colors[1, 2] = MakeColor(255, 106, 106, 106);
		colors[1, 3] = MakeColor(255, 78, 78, 78);
		colors[1, 4] = MakeColor(255, 54, 54, 54);
		colors[1, 5] = MakeColor(255, 30, 30, 30);
		colors[1, 6] = MakeColor(255, 234, 22, 30);

		colors[2, 0] = MakeColor(255, 0, 0, 0);
		colors[2, 1] = MakeColor(255, 182, 174, 166);
		colors[2, 2] = MakeColor(255, 154, 150, 142);
		colors[2, 3] = MakeColor(255, 114, 110, 106);
		colors[2, 4] = MakeColor(255, 78, 74, 70);
		colors[2, 5] = MakeColor(255, 54, 50, 50);
		colors[2, 6] = MakeColor(255, 254, 186, 10);

		colors[3, 0] = MakeColor(255, 26, 62, 114);
		colors[3, 1] = MakeColor(255, 194, 206, 218);
		colors[3, 2] = MakeColor(255, 134, 154, 182);
		colors[3, 3] = MakeColor(255, 78, 106, 150);
		colors[3, 4] = MakeColor(255, 18, 46, 82);
		colors[3, 5] = MakeColor(255, 10, 30, 54);
		colors[3, 6] = MakeColor(255, 255, 255, 0);

		colors[4, 0] = MakeColor(255, 82, 122, 174);
		colors[4, 1] = MakeColor(255, 210, 222, 243);
		colors[4, 2] = MakeColor(255, 166, 186, 214);
		colors[4, 3] = MakeColor(255, 122, 154, 194);
		colors[4, 4] = MakeColor(255, 58, 86, 126);
		colors[4, 5] = MakeColor(255, 38, 54, 78);
		colors[4, 6] = MakeColor(255, 150, 214, 66);

		colors[5, 0] = MakeColor(255, 186, 70, 66);
		colors[5, 1] = MakeColor(255, 238, 206, 206);
		colors[5, 2] = MakeColor(255, 218, 158, 158);
		colors[5, 3] = MakeColor(255, 202, 114, 110);
		colors[5, 4] = MakeColor(255, 134, 50, 46);
		colors[5, 5] = MakeColor(255, 86, 34, 30);
		colors[5, 6] = MakeColor(255, 26, 170, 66);

		colors[6, 0] = MakeColor(255, 150, 182, 86);
		colors[6, 1] = MakeColor(255, 226, 238, 210);
		colors[6, 2] = MakeColor(255, 202, 218, 170);
		colors[6, 3] = MakeColor(255, 174, 198, 126);
		colors[6, 4] = MakeColor(255, 106, 130, 62);
		colors[6, 5] = MakeColor(255, 66, 82, 38);
		colors[6, 6] = MakeColor(255, 2, 178, 238);

		colors[7, 0] = MakeColor(255, 128, 102, 160);
		colors[7, 1] = MakeColor(255, 223, 216, 231);
		colors[7, 2] = MakeColor(255, 191, 178, 207);
		colors[7, 3] = MakeColor(255, 159, 140, 183);
		colors[7, 4] = MakeColor(255, 96, 76, 120);
		colors[7, 5] = MakeColor(255, 64, 51, 80);
		colors[7, 6] = MakeColor(255, 0, 114, 188);

		colors[8, 0] = MakeColor(255, 75, 172, 198);
		colors[8, 1] = MakeColor(255, 210, 234, 240);
		colors[8, 2] = MakeColor(255, 165, 213, 226);
		colors[8, 3] = MakeColor(255, 120, 192, 212);
		colors[8, 4] = MakeColor(255, 56, 129, 148);
		colors[8, 5] = MakeColor(255, 37, 86, 99);
		colors[8, 6] = MakeColor(255, 47, 54, 153);

		colors[9, 0] = MakeColor(255, 245, 157, 86);
		colors[9, 1] = MakeColor(255, 252, 230, 212);
		colors[9, 2] = MakeColor(255, 250, 206, 170);
		colors[9, 3] = MakeColor(255, 247, 181, 128);
		colors[9, 4] = MakeColor(255, 183, 117, 64);
		colors[9, 5] = MakeColor(255, 122, 78, 43);
		colors[9, 6] = MakeColor(255, 111, 49, 152);

		palette.swatches = colors;
	}

	/// <summary>
	/// Double buffering together with painting only in WM_PAINT keeps the redraws triggered by each
	/// mouse move from flickering. ResizeRedraw repaints the whole control after a size change.
	/// </summary>
	internal void
	ConfigureStyles()
	{
		SetStyle(ControlStyles.DoubleBuffer, true);

		SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		SetStyle(ControlStyles.ResizeRedraw, true);

		SetStyle(ControlStyles.SupportsTransparentBackColor, true);
	}

	/// <summary>
	/// The base height is 130, and each visible button row adds 15 (giving 145 or 160), matching
	/// the 15-pixel offset used by DrawCustomButton. Parent must be set when this runs, because the
	/// parent's client area is resized to fit.
	/// </summary>
	internal void
	UpdateSize()
	{
		if (isPickerEnabled && GetCustomEnabled()) {
			this.Size = new Size(155, 160);
		} else if (isPickerEnabled || GetCustomEnabled()) {
			this.Size = new Size(155, 145);
		} else {
			this.Size = new Size(155, 130);
		}

		this.Parent.ClientSize = this.Size;

		Invalidate();
	}

	internal Color
	MakeColor(int transparency, int red, int green, int blue)
	{
		return Color.FromArgb(transparency, red, green, blue);
	}

	/// <summary>
	/// Order matters: the swatches go first, so the hover frame and the buttons draw on top of
	/// them.
	/// </summary>
	internal void
	HandlePaint(object sender, PaintEventArgs e)
	{
		DrawSwatches(e.Graphics);

		DrawLabels(e.Graphics);

		DrawBorder(e.Graphics);

		DrawSelection(e.Graphics);

		DrawPickerButton(e.Graphics);

		DrawCustomButton(e.Graphics);
	}

	internal void
	FillBackground(Graphics graphics)
	{
		using (SolidBrush brush = new SolidBrush(GetBackgroundColor())) {
			graphics.FillRectangle(
				brush,
				ClientRectangle
			);
		}
	}

	/// <summary>
	/// Width−1 and Height−1 keep the 1-pixel outline inside the client area.
	/// </summary>
	internal void
	DrawBorder(Graphics graphics)
	{
		using (Pen pen = new Pen(GetBorderColor())) {
			graphics.DrawRectangle(
				pen,
				0,
				0,
				this.Size.Width - 1,
				this.Size.Height - 1
			);
		}
	}

	/// <summary>
	/// The two labels sit in the gaps above band 0 (y 1) and above band 6 (y 96).
	/// </summary>
	internal void
	DrawLabels(Graphics graphics)
	{
		using (SolidBrush brush = new SolidBrush(GetTextColor())) {
			graphics.DrawString(ResourceStrings.ResolveString(-1914692740), GetFont(), brush, 1, 1);
			graphics.DrawString(ResourceStrings.ResolveString(-1914692757), GetFont(), brush, 1, 96);
		}
	}

	/// <summary>
	/// Draws one vertical band across all ten horizontal positions. For example, index 4 lands at x
	/// = 4*15+3 = 63.
	/// </summary>
	internal void
	DrawSwatchColumn(Graphics graphics, int matrixColumn, int drawY, bool drawBorder)
	{
		for (int row = 0; row < 10; row++) {
			DrawSwatch(graphics, swatches[row, matrixColumn], new Point(row * 15 + 3, drawY), drawBorder);
		}
	}

	internal void
	DrawSwatch(Graphics graphics, Color color, Point point, bool drawBorder)
	{
		using (SolidBrush brush = new SolidBrush(color)) {
			graphics.FillRectangle(brush, new Rectangle(point, swatchSize));
		}

		if (drawBorder) {
			using (Pen pen = new Pen(GetGridColor())) {
				graphics.DrawRectangle(pen, new Rectangle(point, swatchSize));
			}
		}
	}

	/// <summary>
	/// Bands 1–5 are stacked without gaps at y 32, 44, 56, 68 and 80. Instead of a border per cell,
	/// each horizontal index gets one 12×60 outline around its stack of five.
	/// </summary>
	internal void
	DrawSwatches(Graphics graphics)
	{
		DrawSwatchColumn(graphics, 0, 16, true);

		for (int column = 1; column < 6; column++) {
			DrawSwatchColumn(graphics, column, ((column - 1) * 12) + 32, false);
		}

		using (Pen pen = new Pen(GetGridColor())) {
			for (int row = 0; row < 10; row++) {
				graphics.DrawRectangle(pen, ((row * 15) + 3), 32, 12, 60);
			}
		}

		DrawSwatchColumn(graphics, 6, 112, true);
	}

	/// <summary>
	/// Rebuilds the pixel position of the hovered cell using the same band y values as
	/// DrawSwatches. It draws a white frame on the cell, then a 14×14 frame in the selection colour
	/// one pixel outside it.
	/// </summary>
	internal void
	DrawSelection(Graphics graphics)
	{
		if (hoverCell.X > -1 && hoverCell.Y > -1) {
			Point point = new Point(0, 0);

			point.X = (hoverCell.X * 15 + 3);

			if (hoverCell.Y == 0) {
				point.Y = 16;
			} else if (hoverCell.Y == 6) {
				point.Y = 112;
			} else {
				// For example, band 3 gives y = 32 + 2*12 = 56.
				point.Y = (32 + (hoverCell.Y - 1) * 12);
			}

			using (Pen pen = new Pen(Color.White)) {
				graphics.DrawRectangle(pen, new Rectangle(point, swatchSize));
			}

			using (Pen pen = new Pen(GetSelectionColor())) {
				graphics.DrawRectangle(
					pen,
					point.X - 1,
					point.Y - 1,
					14,
					14
				);
			}
		}
	}

	internal void
	DrawPickerButton(Graphics graphics)
	{
		if (GetPickerEnabled()) {
			DrawButton(
				graphics,
				new Rectangle(2, 127, 15, 15),
				ImageResources.LoadBitmap02(),
				ResourceStrings.ResolveString(-1914692799)
			);

			if (isPickerHovered) {
				DrawDottedFrame(graphics, new Rectangle(2, 126, this.Width - 5, 16));
			}
		}
	}

	/// <summary>
	/// When the picker row is shown, this button moves down one 15-pixel row, to y 142. Otherwise
	/// it takes the first row, at y 127.
	/// </summary>
	internal void
	DrawCustomButton(Graphics graphics)
	{
		if (GetCustomEnabled()) {
			int offset = GetPickerEnabled() ? 15 : 0;

			DrawButton(
				graphics,
				new Rectangle(2, 127 + offset, 15, 15),
				ImageResources.LoadBitmap01(),
				ResourceStrings.ResolveString(-1914692809)
			);

			if (isCustomHovered) {
				DrawDottedFrame(graphics, new Rectangle(2, 126 + offset, this.Width - 5, 16));
			}
		}
	}

	/// <summary>
	/// The icon fills the 15×15 rectangle, and the text starts 20 pixels to its right and 1 pixel
	/// lower.
	/// </summary>
	internal void
	DrawButton(Graphics graphics, Rectangle rectangle, Image image, string text)
	{
		graphics.DrawImage(image, rectangle);

		using (SolidBrush brush = new SolidBrush(GetTextColor())) {
			graphics.DrawString(text, GetFont(), brush, rectangle.X + 20, rectangle.Y + 1);
		}
	}

	internal void
	DrawDottedFrame(Graphics graphics, Rectangle rectangle)
	{
		Pen pen = new Pen(Color.Gray);

		pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

		graphics.DrawRectangle(pen, rectangle);

		pen.Dispose();
	}

	/// <summary>
	/// Returns (horizontal index, band), using -1 for either axis the point misses, and resets both
	/// button hover flags before setting at most one of them. The y ranges include 28 and 124 so
	/// that the bottom border line of a cell still counts as inside it.
	/// </summary>
	internal Point
	HitTest(Point point)
	{
		int matrixX = -1;
		int matrixY = -1;

		isPickerHovered = false;
		isCustomHovered = false;

		if (point.Y >= 16 && point.Y <= 28) {
			matrixY = 0;
		} else if (point.Y >= 32 && point.Y < 92) {
			// For example, y = 50 gives (50−32)/12 + 1 = 2, which is the band spanning y 44–55.
			matrixY = (point.Y - 32) / 12 + 1;
		} else if (point.Y >= 112 && point.Y <= 124) {
			matrixY = 6;
		} else if (point.Y > 139) {
			if (GetPickerEnabled() && GetCustomEnabled()) {
				isCustomHovered = true;
			}
		} else if (point.Y > 124) {
			if (GetPickerEnabled()) {
				isPickerHovered = true;
			} else if (GetCustomEnabled()) {
				isCustomHovered = true;
			}
		}

		// For example, x = 50 gives 47 % 15 = 2, so column 47/15 = 3. For x = 16, 13 % 15 = 13
		// falls in the 3-pixel gap, so the result is -1. For x < 3 the C# remainder is negative,
		// which also gives -1.
		int X = ((point.X - 3) % 15);

		if ((X >= 0) && (X <= 12)) {
			matrixX = (point.X - 3) / 15;

			// Points to the right of the tenth column give an index of 10 or more, so they are
			// rejected.
			if (matrixX >= 10) {
				matrixX = -1;
			}
		}

		return new Point(matrixX, matrixY);
	}

	/// <summary>
	/// The picker always starts from white. With several combined handlers, the ref colour passes
	/// through each in turn, and only the last handler's result is compared with OK.
	/// </summary>
	internal void
	ShowPicker()
	{
		if (colorPickerHandler != null) {
			Color newColor = Color.White;

			if (colorPickerHandler(ref newColor) == DialogResult.OK)
			{
				SetSelectedColor(newColor);
			}
		}
	}

	/// <summary>
	/// Each call creates and stores a new dialog. The OnColorSelected handler is attached after
	/// Show returns.
	/// </summary>
	internal void
	ShowColorDialog()
	{
		colorDialog = new ColorDialog();

		colorDialog.Show();

		colorDialog.AddColorSelected(new ColorDialog.ColorSelectedHandler(this.OnColorSelected));
	}

	internal void
	RaiseColorChanged()
	{
		if (colorChangedHandler != null) {
			colorChangedHandler(this, new EventArgs());
		}
	}

	/// <summary>
	/// A colour from the dialog is applied only while isCustomHovered is still true, and HitTest
	/// recomputes that flag on every mouse move.
	/// </summary>
	internal void
	OnColorSelected(object sender, ColorDialog.ColorSelectedEventArgs e)
	{
		if (isCustomHovered && GetCustomEnabled()) {
			SetSelectedColor(e.GetColor());
		}
	}

	#region Event Catchers

	protected override void
	OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		// Recomputes the hover cell and button flags, then invalidates so that the selection and
		// dotted frames follow the pointer.
		hoverCell = HitTest(e.Location);

		Invalidate();
	}

	protected override void
	OnMouseClick(MouseEventArgs e)
	{
		base.OnMouseClick(e);

		if (isPickerHovered && GetPickerEnabled())
		{
			ShowPicker();
		}
		else if (isCustomHovered && GetCustomEnabled())
		{
			ShowColorDialog();
		}

		// This check runs after the button branch. A click in the button area has band -1, so it
		// never also selects a swatch.
		if ((hoverCell.X > -1) && (hoverCell.Y > -1))
		{
			// This assigns the field directly and raises the change event, without the Refresh
			// that SetSelectedColor performs.
			selectedColor = swatches[hoverCell.X, hoverCell.Y];

			RaiseColorChanged();
		}
	}

	/// <summary>
	/// With AllPaintingInWmPaint set, this runs inside the paint cycle, and the fill then covers
	/// the client area with the configured background colour.
	/// </summary>
	protected override void
	OnPaintBackground(PaintEventArgs e)
	{
		base.OnPaintBackground(e);

		FillBackground(e.Graphics);
	}

	#endregion
}
