/*
 * GPS direction reference stored as one ASCII letter: true or magnetic.
 */
namespace ExifLibrary
{
	public enum GPSDirectionRef : byte {TrueDirection = (byte)'T', MagneticDirection = (byte)'M'}
}
