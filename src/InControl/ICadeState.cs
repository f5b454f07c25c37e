/*
 * Bit flags, one bit each, for four d-pad directions and eight buttons; several combine with
 * bitwise OR into one int state.
 */
using System;


namespace InControl
{
	[Flags]
	public enum ICadeState : int
	{
		None      = 0,
		DPadUp    = 1 << 0,
		DPadRight = 1 << 1,
		DPadDown  = 1 << 2,
		DPadLeft  = 1 << 3,
		Button1   = 1 << 4,
		Button2   = 1 << 5,
		Button3   = 1 << 6,
		Button4   = 1 << 7,
		Button5   = 1 << 8,
		Button6   = 1 << 9,
		Button7   = 1 << 10,
		Button8   = 1 << 11
	}
}
