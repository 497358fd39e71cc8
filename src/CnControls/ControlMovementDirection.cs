/*
 * Flags enum of movement axes; Both equals Horizontal | Vertical (0x1 | 0x2).
 */
using System;

namespace CnControls
{
	[Flags]
	public enum ControlMovementDirection
	{
		Horizontal = 0x1,
		Vertical = 0x2,
		Both = 0x3
	}
}
