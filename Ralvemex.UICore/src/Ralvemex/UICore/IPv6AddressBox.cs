/*
 * Edits an IPv6 address as eight hexadecimal fields of up to four digits, each holding one 16-bit
 * group. ReadFieldBytes splits each group into two bytes for Value, and FormatAddress writes the
 * groups as text for TextValue. ParseAddress and LoadBytes run the reverse path through IPAddress,
 * so any form it accepts ends up as eight full groups.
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
    public class IPv6AddressBox : TextBoxControl
    {
        public IPv6AddressBox(): base()
        {
            base.FieldCount = 8;
            
            // Four hex digits hold one group, from 0 to ffff.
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
            // Sixteen bytes make the IPAddress constructor produce an IPv6 address.
            get { return new IPAddress(ReadFieldBytes()); }
            set
            {
                // No Clear runs here, so null or an IPv4 address leaves the current fields as they
                // are; a matching address is cleared first inside LoadBytes.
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
            
            // Each field is one 16-bit group, written in hexadecimal.
            for (int i = 0; i < FieldCount; i++)
            {
                // Groups are written without padding or '::' shortening, so fe80::1 reads back as
                // fe80:0:0:0:0:0:0:1.
                textValue = textValue + base.GetFieldValue(i).ToString("x", CultureInfo.InvariantCulture);
                if (i < FieldCount - 1) textValue += GetSeparatorText(i + 1);
            }
            return textValue;
        }

        internal byte[] ReadFieldBytes()
        {
            // Two bytes a field, high byte first: eight fields give the 16 bytes of the address.
            byte[] Bytes = new byte[FieldCount * 2];
            
            for (int i = 0; i < FieldCount; i++)
            {
                int group = base.GetFieldValue(i);
                // For group 0xfe80 this stores 0xfe and then 0x80; the casts keep only the low
                // eight bits of each part.
                Bytes[i * 2] = (byte)(group >> 8);
                Bytes[i * 2 + 1] = (byte)group;
            }
            return Bytes;
        }

        internal void ParseAddress(string value)
        {
            Clear();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    // Malformed text throws and the empty catch leaves the fields cleared; IPv4
                    // text parses but fails the family test below.
                    IPAddress addr = IPAddress.Parse(value);
                    // The fields are filled from the parsed address, so a shortened form such
                    // as "fe80::1" gives all eight groups in their places.
                    if (addr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        LoadBytes(addr.GetAddressBytes());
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
                // Each field takes a pair of bytes as one hexadecimal group.
                int limit = System.Math.Min(FieldCount, value.Length / 2);
                // The integer division drops an odd trailing byte; the bytes 0xfe, 0x80 become
                // group 0xfe80 and the field text fe80.
                for (int i = 0; i < limit; i++)
                {
                    base.SetFieldText(i, ((value[i * 2] << 8) | value[i * 2 + 1]).ToString("x", CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
