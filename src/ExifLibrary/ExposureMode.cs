namespace ExifLibrary
{
	/// <summary>
	/// Specifies the exposure mode.
	/// </summary>
	public enum ExposureMode : ushort
	{
		/// <summary>
		/// Implicit values 0 to 2, in declaration order.
		/// </summary>
		Auto,
		Manual,
		AutoBracket
	}
}
