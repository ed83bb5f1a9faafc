/*
 * Exif GPS altitude reference: zero is above sea level, one below.
 */
namespace ExifLibrary
{
	public enum GPSAltitudeRef : byte { AboveSeaLevel = 0, BelowSeaLevel = 1 }
}
