/*
 * GPS latitude hemisphere, each value the ASCII code of N or S.
 */
namespace ExifLibrary
{
	public enum GPSLatitudeRef : byte {North = (byte)'N', South = (byte)'S'}
}
