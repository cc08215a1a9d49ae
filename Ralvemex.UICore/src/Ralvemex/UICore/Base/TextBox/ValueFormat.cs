namespace Ralvemex.UICore.Base.TextBox {
    /// <summary>
    /// TextBox display value formatting enumeration
    /// </summary>
    public enum ValueFormat {
        /// <summary>
        /// Decimal format
        /// </summary>
        Decimal,
        /// <summary>
        /// Decimal format include negative sign
        /// </summary>
        DecimalNegative,
        /// <summary>
        /// Hexadecimal format
        /// </summary>
        Hexadecimal
    }
}
