/*
 * Image file formats to choose between: Targa or JPEG.
 */
using UnityEngine;

public enum IMGFormat
{
	Tga,
	Jpg
}
