namespace ExifLibrary
{
	/// <summary>
	/// Specifies the direction of subject contrast to the standard.
	/// </summary>
	public enum Contrast : ushort
	{
		/// <summary>
		/// Implicit values 0 to 2, in declaration order.
		/// </summary>
		Normal,
		Soft,
		Hard
	}
}
