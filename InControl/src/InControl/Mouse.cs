/*
 * Mouse buttons and movement directions; MouseBindingSource's names follow this order.
 */
namespace InControl
{
	public enum Mouse
	{
		LeftButton,
		RightButton,
		NegativeX,
		PositiveX,
		NegativeY,
		PositiveY
	}
}
