using System;

namespace TelnoZo.RxControls
{
	// The delegates for messages from Summary Value controls
	public delegate void LValueIsChanged(Object oSender, int iValue);
	/// <summary>
	/// Same shape as LValueIsChanged, but the value is an unsigned 32-bit number.
	/// </summary>
	public delegate void DValueIsChanged(Object oSender, uint dwValue);
}
