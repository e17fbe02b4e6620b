namespace InControl
{
	// Keyboard keys; each member has the name of the KeyCode it is read through.
	public enum Key
	{
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftArrow,
		RightArrow,
		UpArrow,
		DownArrow,
		Space,
		Return,
		Escape,
		Backspace,
		Tab,
		LeftShift
	}
}
