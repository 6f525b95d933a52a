using System;

namespace ProbitBench
{
	#region Delegate

	//--------------------------------------------------------------------------------
	internal delegate void dNotification();

	//--------------------------------------------------------------------------------
	internal delegate void dStringNotification(string value);

	//--------------------------------------------------------------------------------
	internal delegate void dBoolNotification(bool value);

	//--------------------------------------------------------------------------------
	internal delegate void dUInt64Notification(UInt64 value);

	//--------------------------------------------------------------------------------
	internal delegate void dStringDataNotification(string value, object data);

	#endregion
}
