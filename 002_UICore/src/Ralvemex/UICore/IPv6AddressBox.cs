namespace Ralvemex.UICore
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Net;
    using System.Net.Sockets;
    using System.Globalization;
    using System.Windows.Forms;
    using Ralvemex.UICore.Base.TextBox;

    /// <summary>
    /// Entry box for an IPv6 address as eight fields of up to four hexadecimal digits shown with
    /// leading zeros, one per 16-bit group.
    /// </summary>
    [ToolboxBitmap(typeof(MaskedTextBox))]
    public class IPv6AddressBox : TextBoxControl
    {
        public IPv6AddressBox(): base()
        {
            base.FieldCount = 8;
            
            base.SetFieldMaxLength(4);
            base.SetSeparatorText(ResourceStrings.ResolveString(-1914693407), false);
            base.SetFieldValueFormat(Base.TextBox.ValueFormat.Hexadecimal);
            base.SetFieldLeadingZeros(true);
            
            KeyEventArgs e = new KeyEventArgs(Keys.Return); base.AddFocusKey(e);
            e = new KeyEventArgs(Keys.Decimal); base.AddFocusKey(e);

            this.Size = MinimumSize;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPAddress Value
        {
            get { return new IPAddress(ReadFieldBytes()); }
            set
            {
                // Unlike the IPv4 box there is no Clear here, so a null or non-IPv6 value keeps
                // the current fields unchanged.
                if ((value != null) &&
                    (value.AddressFamily == AddressFamily.InterNetworkV6))
                {
                    LoadBytes(value.GetAddressBytes());
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextValue
        {
            get { return FormatAddress(); }
            set { ParseAddress(value); }
        }

        internal string FormatAddress()
        {
            string textValue = string.Empty;
            byte[] bytes = ReadFieldBytes();
            
            for (int i = 0; i < bytes.Length; i++)
            {
                textValue = textValue + bytes[i];
                if (i < bytes.Length - 1) textValue += GetSeparatorText(i + 1);
            }
            return textValue;
        }

        internal byte[] ReadFieldBytes()
        {
            byte[] Bytes = new byte[FieldCount];
            
            for (int i = 0; i < FieldCount; i++)
            {
                Bytes[i] = (byte)base.GetFieldValue(i);
            }
            return Bytes;
        }

        internal void ParseAddress(string value)
        {
            // Clearing first means text that fails to parse or is not IPv6 leaves all fields
            // empty.
            Clear();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    IPAddress addr = IPAddress.Parse(value);
                    // IPAddress.Parse only validates; fields are then filled from the original
                    // text, so each group keeps its digits as typed, e.g. "fe80:0:0:0:0:0:0:1"
                    // yields eight segments.
                    if (addr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        // Convert.ToChar needs a one-character string; any exception here is
                        // swallowed by the catch below.
                        string[] segments = value.Split(System.Convert.ToChar(GetSeparatorText(1)));
                        for (int i = 0; i < segments.Length; i++)
                        {
                            base.SetFieldText(i, segments[i].ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
                catch { }
            }
        }

        internal void LoadBytes(byte[] value)
        {
            Clear();
            if (value != null)
            {
                int limit = System.Math.Min(FieldCount, value.Length);
                for (int i = 0; i < limit; i++)
                {
                    // Invariant culture keeps the digits free of locale formatting.
                    base.SetFieldText(i, value[i].ToString(CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
