/*
 * Declares button states and four player indices; each enum's zero default is its first member.
 */
namespace XInputDotNetPure
{
	public enum ButtonState
	{
		Pressed,
		Released
	}

	public enum PlayerIndex
	{
		One,
		Two,
		Three,
		Four
	}
}
