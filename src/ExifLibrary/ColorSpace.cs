namespace ExifLibrary
{
	/// <summary>
	/// Specifies color space.
	/// </summary>
	public enum ColorSpace : ushort
	{
		/// <summary>
		/// Stored as ushort; sRGB is 1.
		/// </summary>
		sRGB = 1,
		Uncalibrated = 0xffff
	}
}
