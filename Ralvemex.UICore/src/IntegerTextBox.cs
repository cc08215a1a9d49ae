/*
 * Integer helpers for a text box: filtering digit keys, measuring the widest digit cell for a
 * font, building the largest all-nines value for a digit count, and parsing and formatting with
 * the invariant culture. Every parse failure and null input gives 0 rather than an exception.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

internal sealed class IntegerTextBox
	: HexTextBase
{
	public IntegerTextBox()
	{
	}

	public int
	MaxDigits
	{
		get
		{
			string format =
				ResourceStrings.ResolveString(-1914693841);

			// Formats int.MaxValue with a resource format string and subtracts one from its
			// length. ClampValue caps its digit count to this value.
			return string.Format(CultureInfo.InvariantCulture, format, int.MaxValue).Length - 1;
		}
	}

	public string
	Pattern
	{
		get
		{
			return ResourceStrings.ResolveString(-1914693861);
		}
	}

	public Size
	MeasureDigits(Graphics graphics, Font font, CharacterCasing casing)
	{
		Size maxSize = new Size(0, 0);

		for (char digit = '0'; digit <= '9'; digit++) {
			Size size =
				TextRenderer.MeasureText(
					graphics,
					new string(digit, 10),
					font,
					new Size(0, 0),
					TextFormatFlags.HorizontalCenter |
					TextFormatFlags.SingleLine |
					TextFormatFlags.NoPadding
				);

			// Measuring ten copies and dividing averages out rounding in the renderer. For
			// example, a 73-pixel run gives ceil(7.3) = 8 pixels per digit.
			size.Width = (int) Math.Ceiling(size.Width / 10d);

			if (size.Width > maxSize.Width) {
				maxSize.Width = size.Width;
			}

			if (size.Height > maxSize.Height) {
				maxSize.Height = size.Height;
			}
		}

		return maxSize;
	}

	public bool
	IsDigitKey(KeyEventArgs e)
	{
		// KeyCode excludes modifier bits, so both top-row and keypad digits pass, including ones
		// typed with Shift held.
		if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) {
			if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) {
				return false;
			}
		}

		return true;
	}

	public int
	ClampValue(int digits)
	{
		digits = Math.Min(digits, MaxDigits);

		int value;

		// For example, 4 digits gives "9999", which is 9999. A count of 0 gives an empty string,
		// which fails to parse and returns 0.
		if (!int.TryParse(new string('9', digits), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
			return 0;
		}

		return value;
	}

	public int
	ParseInteger(string text)
	{
		if (text != null) {
			int value;

			// NumberStyles.Integer accepts surrounding whitespace and a leading sign. Text that is
			// out of range or not numeric returns 0.
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
				return 0;
			}

			return value;
		}

		return 0;
	}

	public string
	FormatValue(int value, CharacterCasing casing)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}
}
