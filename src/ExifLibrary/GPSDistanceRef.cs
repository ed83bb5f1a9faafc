/*
 * GPS distance unit, each value the ASCII code of one letter.
 */
namespace ExifLibrary
{
	public enum GPSDistanceRef : byte {Kilometers = (byte)'K', Miles = (byte)'M', Knots = (byte)'N'}
}
