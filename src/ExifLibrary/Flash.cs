using System;

namespace ExifLibrary
{
	/// <summary>
	/// Specifies the status of flash when the image was shot.
	/// </summary>
	[Flags]
	public enum Flash : ushort
	{
		/// <summary>
		/// This member is 0, so HasFlag on it always returns true; test FlashFired instead.
		/// </summary>
		FlashDidNotFire = 0x0000,
		StrobeReturnLightNotDetected = 0x0004,
		StrobeReturnLightDetected = 0x0002,
		FlashFired = 0x0001,
		CompulsoryFlashMode = 0x0008,
		AutoMode = 0x0010,
		NoFlashFunction = 0x0020,
		RedEyeReductionMode = 0x0040
	}
}
