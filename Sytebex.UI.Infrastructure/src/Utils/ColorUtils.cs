// Written from its callers (002 report services, 011 ColumnChartData, 014 settings and weather views): the default colours of chart series.
namespace Sytebex.UI.Infrastructure.Utils {
	public static class ColorUtils {
		/// <summary>
		/// The default series colours as RGB values, in the order they are handed out.
		/// </summary>
		public static readonly int[] DefaultRGBPalette = {
			0x4F81BD, 0xC0504D, 0x9BBB59, 0x8064A2, 0x4BACC6, 0xF79646, 0x2C4D75, 0x772C2A, 0x5F7530,
			0x4D3B62, 0x276A7C, 0xB65708, 0x729ACA, 0xCD7371, 0xAFC97A, 0x9983B5, 0x6FBDD1, 0xF9AB6B,
			0x3A679C, 0x9E3B38, 0x7E9C40, 0x664F82, 0x358EA6, 0xF37D22
		};

		/// <summary>
		/// The opaque ARGB value of the palette colour at index; indexes past either end of the
		/// palette wrap around it.
		/// </summary>
		public static int DefaultColorARGB(int index) {
			var length = DefaultRGBPalette.Length;
			return unchecked((int)0xFF000000) | DefaultRGBPalette[((index % length) + length) % length];
		}
	}
}
