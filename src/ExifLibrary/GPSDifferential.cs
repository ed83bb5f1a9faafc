/*
 * Exif GPS flag for whether differential correction was applied to positions.
 */
namespace ExifLibrary
{
	public enum GPSDifferential : ushort
	{
		MeasurementWithoutDifferentialCorrection = 0,
		DifferentialCorrectionApplied = 1
	}
}
