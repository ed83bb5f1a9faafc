/*
 * Exif gain control values; unnamed members count upward from None = 0.
 */
namespace ExifLibrary
{
	public enum GainControl : ushort { None = 0, LowGainUp, HighGainUp, LowGainDown, HighGainDown}
}
