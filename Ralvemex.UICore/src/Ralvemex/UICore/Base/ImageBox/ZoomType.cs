namespace Ralvemex.UICore.Base.ImageBox {
    /// <summary>
    /// image zoom enumeration
    /// </summary>
    public enum ZoomType {
        /// <summary>
        /// In is 0, Out 1 and Selected 2, following declaration order.
        /// </summary>
        In,
        Out,
        Selected
    }
}
