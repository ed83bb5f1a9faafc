namespace ExifLibrary
{
	/// <summary>
	/// Specifies image source.
	/// </summary>
	public enum FileSource : byte
	{
		/// <summary>
		/// Byte-backed, and DSC is the only named value.
		/// </summary>
		DSC = 0x03
	}
}
