/*
 * GPS measurement mode stored as the ASCII digit character '2' or '3'.
 */
namespace ExifLibrary
{
	public enum GPSMeasureMode : byte {TwoDimensional = (byte)'2', ThreeDimensional = (byte)'3'}
}
