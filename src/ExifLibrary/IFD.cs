namespace ExifLibrary
{
	/// <summary>
	/// Exif enviroment consists of 5 Image File Directories (IFD).
	/// Each directory has its own stucture.
	/// </summary>
	public enum IFD
	{
		/// <summary>
		/// IFD is unknown, planned for future use.
		/// </summary>
		Unknown = 000000,
		/// <summary>
		/// Mainly used with thumbnail images.
		/// </summary>
		Zeroth = 100000,
		/// <summary>
		/// Contains Exif specific tags.
		/// </summary>
		EXIF = 200000,
		/// <summary>
		/// Contains GPS specific tags.
		/// </summary>
		GPS = 300000,
		/// <summary>
		/// Contains additional interoperability tags.
		/// </summary>
		Interop = 400000,
		/// <summary>
		/// Mainly used with thumbnail images.
		/// </summary>
		First = 500000,
		/// <summary>
		/// Tags that are listed under MakerNote could have any structure.
		/// </summary>
		MakerNote = 600000
	}
}
