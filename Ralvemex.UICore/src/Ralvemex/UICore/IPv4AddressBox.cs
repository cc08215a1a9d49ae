/*
 * Edits an IPv4 address as four decimal fields of up to three digits, each limited to 0–255, on
 * top of TextBoxControl. Reads go from the fields through ReadFieldBytes, either into an IPAddress
 * (Value) or into separated text built by FormatAddress (TextValue). Writes run the other way:
 * ParseAddress turns text into an IPAddress, and LoadBytes pushes its bytes back into the fields.
 */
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

    [ToolboxBitmap(typeof(MaskedTextBox))]
    public class IPv4AddressBox : TextBoxControl
    {
        public IPv4AddressBox(): base()
        {
            base.FieldCount = 4;
            // The separator text comes from the resource table and sits between fields;
            // FormatAddress asks for it again for each gap.
            base.SetSeparatorText(ResourceStrings.ResolveString(-1914692822), false);
            
            base.SetFieldMaxLength(3);
            base.SetFieldValueFormat(ValueFormat.Decimal);
            // This range keeps the byte cast in ReadFieldBytes lossless.
            base.SetFieldValueRange(0, 255);
            
            KeyEventArgs e = new KeyEventArgs(Keys.Return); base.AddFocusKey(e);
            e = new KeyEventArgs(Keys.Decimal); base.AddFocusKey(e);

            this.Size = MinimumSize;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IPAddress Value
        {
            // Four bytes make the IPAddress constructor build an IPv4 address, e.g. fields 192,
            // 168, 1, 10 give 192.168.1.10.
            get { return new IPAddress(ReadFieldBytes()); }
            set
            {
                // Null or a non-IPv4 address leaves the box empty rather than keeping the old
                // value.
                base.Clear();
                if ((value != null) &&
                    (value.AddressFamily == AddressFamily.InterNetwork))
                {
                    LoadBytes(value.GetAddressBytes());
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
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
                // GetSeparatorText is indexed by the field that follows, so the gap after field 0
                // is requested as 1, and nothing is added after the last field.
                if (i < bytes.Length - 1) textValue += GetSeparatorText(i + 1);
            }
            return textValue;
        }

        internal byte[] ReadFieldBytes()
        {
            byte[] Bytes = new byte[FieldCount];

            for (int i = 0; i < FieldCount; i++)
            {
                // Relies on the 0–255 field range, since a larger value would wrap in the cast.
                Bytes[i] = (byte)base.GetFieldValue(i);
            }
            return Bytes;
        }

        internal void ParseAddress(string value)
        {
            base.Clear();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    // IPAddress.Parse throws on malformed text, and the empty catch leaves the
                    // fields cleared; IPv6 text parses but fails the family test, which also
                    // leaves them empty.
                    IPAddress ipAddress = IPAddress.Parse(value);
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        LoadBytes(ipAddress.GetAddressBytes());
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
                // Copies no more bytes than there are fields, and a shorter array fills only the
                // leading fields while the rest stay cleared.
                int limit = System.Math.Min(FieldCount, value.Length);
                for (int i = 0; i < limit; i++)
                {
                    base.SetFieldText(i, value[i].ToString(CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
