using System;
public abstract partial class PDFLibrary
{
	/// <summary>
	/// Marker for a coordinate space; used only as a type argument so that values from different
	/// spaces cannot be mixed.
	/// </summary>
	public abstract class CoordinateSpace
	{
	}
	/// <summary>
	/// Coordinates of a page.
	/// </summary>
	public class PageSpace : CoordinateSpace
	{
	}
	/// <summary>
	/// Coordinates of a content object, before its matrix maps them to the page.
	/// </summary>
	public class ContentSpace : CoordinateSpace
	{
	}
}
