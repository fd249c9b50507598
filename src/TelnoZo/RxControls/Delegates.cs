/*
 * Declares callback signatures for control events: menu exceptions, closing a device by index, and
 * refresh-icon clicks.
 */
using System;

namespace TelnoZo.RxControls
{
    public delegate void EventMenuExceptionHandler(object sender, Exception e);
    public delegate void EventCloseDevice(object sender, int iIndex);

	public delegate void EventRefreshIconClick(object sender, EventArgs e);
}
