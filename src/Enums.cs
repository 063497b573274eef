namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Horizontal alignment of a header or a title.
	/// </summary>
	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	/// <summary>
	/// How a panel shows its content when it expands.
	/// </summary>
	public enum ExpandEffect
	{
		Slide
	}
}
