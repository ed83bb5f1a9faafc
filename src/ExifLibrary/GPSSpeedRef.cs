/*
 * GPS speed unit stored as a single ASCII letter byte value.
 */
namespace ExifLibrary
{
	public enum GPSSpeedRef : byte { KilometersPerHour = (byte)'K', MilesPerHour = (byte)'M', Knots = (byte)'N'}
}
