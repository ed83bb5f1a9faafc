/*
 * GPS receiver status stored as the ASCII code of A or V.
 */
namespace ExifLibrary
{
	public enum GPSStatus : byte {MeasurementInProgress = (byte)'A', MeasurementInteroperability = (byte)'V'}
}
