/*
 * Combines two actions into one signed axis: positive 1 and negative 0.3 give 0.7, and the
 * implicit conversion lets it be used directly as a float.
 */
namespace InControl
{
	public class PlayerOneAxisAction
	{
		readonly PlayerAction negative;
		readonly PlayerAction positive;

		internal PlayerOneAxisAction(PlayerAction negative, PlayerAction positive)
		{
			this.negative = negative;
			this.positive = positive;
		}

		public float Value
		{
			get
			{
				return positive.Value - negative.Value;
			}
		}

		public static implicit operator float(PlayerOneAxisAction action)
		{
			return action.Value;
		}
	}
}
