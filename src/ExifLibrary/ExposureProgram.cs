using System;

namespace ExifLibrary
{
	/// <summary>
	/// Specifies the class of the program used by the camera to set exposure when the picture is taken.
	/// </summary>
	public enum ExposureProgram:ushort
	{
		/// <summary>
		/// NotDefined is 0 and Landscape is 8, by declaration order.
		/// </summary>
		NotDefined,
		Manual,
		Normal,
		AperturePriority,
		ShutterPriority,
		Creative,
		Action,
		Portrait,
		Landscape
	}
}
