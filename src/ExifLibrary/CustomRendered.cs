/*
 * Exif flag for whether the image had normal or custom processing.
 */
namespace ExifLibrary
{
	public enum CustomRendered : ushort
	{
		NormalProcess = 0,
		CustomProcess = 1
	}
}
