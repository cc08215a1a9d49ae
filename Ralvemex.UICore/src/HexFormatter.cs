using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;



/// <summary>
/// Hex helpers for input boxes. Formatting and parsing use the invariant culture, so the digits
/// never depend on the user's locale.
/// </summary>
internal sealed class HexFormatter : HexTextBase
{
	#region Constructor
	public HexFormatter()
		: base()
	{
	}
	#endregion Constructor



	#region Properties
	/// <summary>
	/// Length of int.MaxValue under the same lower-case format that FormatHex uses, less one
	/// character.
	/// </summary>
	public int MaxDigits
	{
		get
		{
			string formattedMaximum = string.Format(CultureInfo.InvariantCulture, ResourceStrings.ResolveString(-1914693634), int.MaxValue);
			return formattedMaximum.Length - 1;
		}
	}//end of property MaxDigits

	public string HexFormat
	{
		get
		{
			return ResourceStrings.ResolveString(-1914693654);
		}
	}//end of property HexFormat
	#endregion Properties



	#region PublicMethods
	/// <summary>
	/// Largest width and height over all sixteen hex characters in the given casing, used as one
	/// cell size for every digit.
	/// </summary>
	public Size MeasureHexDigits(Graphics graphics, Font font, CharacterCasing characterCasing)
	{
		Size maximumSize = new Size(0, 0);

		//letters in the requested casing
		char firstLetter = (characterCasing == CharacterCasing.Lower) ? 'a' : 'A';

		for (char letter = firstLetter; letter < firstLetter + 6; letter++)
		{
			maximumSize = GrowToCharacter(graphics, font, letter, maximumSize);
		}//end of for loop

		//digits
		for (char digit = '0'; digit <= '9'; digit++)
		{
			maximumSize = GrowToCharacter(graphics, font, digit, maximumSize);
		}//end of for loop

		return maximumSize;
	}//end of method MeasureHexDigits


	public bool IsHexKey(KeyEventArgs e)
	{
		return (e.KeyCode >= Keys.A && e.KeyCode <= Keys.F)
			|| (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
			|| (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9);
	}//end of method IsHexKey


	/// <summary>
	/// Four digits give "ffff", which is 65535. Zero digits give an empty string, which fails to
	/// parse, so 0 is returned.
	/// </summary>
	public int MaxValueOfDigits(int digits)
	{
		digits = Math.Min(digits, this.MaxDigits);

		int value;

		if (int.TryParse(new string('f', digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) == false)
		{
			return 0;
		}//end of if statement

		return value;
	}//end of method MaxValueOfDigits


	/// <summary>
	/// Null, empty and non-hex text all return 0, so 0 cannot tell bad input from a typed zero.
	/// HexNumber accepts no sign and no prefix.
	/// </summary>
	public int ParseHex(string text)
	{
		if (text == null)
		{
			return 0;
		}//end of if statement

		int value;

		if (int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) == false)
		{
			return 0;
		}//end of if statement

		return value;
	}//end of method ParseHex


	public string FormatHex(int value, CharacterCasing characterCasing)
	{
		string format = (characterCasing == CharacterCasing.Upper)
			? ResourceStrings.ResolveString(-1914693668)
			: ResourceStrings.ResolveString(-1914693634);

		return string.Format(CultureInfo.InvariantCulture, format, value);
	}//end of method FormatHex
	#endregion PublicMethods



	#region PrivateMethods
	private static Size GrowToCharacter(Graphics graphics, Font font, char character, Size maximumSize)
	{
		//measure ten characters and take the rounded-up average width
		Size characterSize = TextRenderer.MeasureText(graphics, new string(character, 10), font, new Size(0, 0), TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
		// Measuring ten copies spreads out per-glyph rounding; a 73-pixel run gives a width of 8.
		characterSize.Width = (int)Math.Ceiling(characterSize.Width / 10d);

		if (characterSize.Width > maximumSize.Width)
		{
			maximumSize.Width = characterSize.Width;
		}//end of if statement

		if (characterSize.Height > maximumSize.Height)
		{
			maximumSize.Height = characterSize.Height;
		}//end of if statement

		return maximumSize;
	}//end of method GrowToCharacter
	#endregion PrivateMethods
}
