namespace ExifLibrary
{
	// Ref. JPEG Specification.
	// The following values are normally used.
	// Compression = 1 means that image data is not in compression format.
	// Compression = 6 means that image data is JPEG compression format.
	// Value 2 that shown in Tag data recommendation standard (DCF) is known to be a rarely used specification, so RIFF supports a 6 value alone.
	public enum Compression : ushort
	{
		/// <summary>
		/// Only 1 and 6 are named; any other stored value casts to an unnamed member.
		/// </summary>
		Uncompressed = 1,
		JPEGCompression = 6
	}
}
