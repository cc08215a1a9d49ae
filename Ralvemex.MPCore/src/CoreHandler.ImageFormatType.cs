namespace Ralvemex.MPCore {
	using System.Drawing;
	using System.Security;

	public partial class CoreHandler {
		/// <summary>
		/// Filetypes of images
		/// </summary>
		public enum ImageFormatType {
			/// <summary>
			/// GIF (CompuServe Graphical Interchange Format)
			/// </summary>
			GIF,
			/// <summary>
			/// TIF (Tag Image File Format)
			/// </summary>
			TIF,
			/// <summary>
			/// WMF (Windows MetaFile Format)
			/// </summary>
			WMF,
			/// <summary>
			/// BMP (Bitmap Image Format)
			/// </summary>
			BMP,
			/// <summary>
			/// JPEG or JPG (Joint Photographic Experts Group Image Format)
			/// </summary>
			JPG,
			/// <summary>
			/// PNG (Portable Network Graphics)
			/// </summary>
			PNG,
			/// <summary>
			/// unknown is last, with value 6. Formats inserted before it change its number.
			/// </summary>
			unknown
		}
	}
}
