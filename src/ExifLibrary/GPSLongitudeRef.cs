/*
 * GPS longitude hemisphere, each value the ASCII code of W or E.
 */
namespace ExifLibrary
{
	public enum GPSLongitudeRef : byte {West = (byte)'W', East = (byte)'E'}
}
