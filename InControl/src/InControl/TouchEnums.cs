/*
 * Declares three enums for touch sprite shapes, touch input kinds and measurement units.
 */
namespace InControl
{
	public enum TouchSpriteShape
	{
		Oval,
		Rectangle
	}

	public enum TouchType
	{
		Direct,
		Indirect,
		Stylus,
		Mouse
	}

	public enum TouchUnitType
	{
		Percent,
		Pixels
	}
}
