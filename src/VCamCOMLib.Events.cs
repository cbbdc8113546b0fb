/*
 * The coclass interface that callers create the camera through, and the component's event
 * interfaces named by VCamSDKClass and the event provider. No file raises or handles an event, so
 * the event interfaces have no members.
 */
using System;
using System.Runtime.InteropServices;


namespace VCamCOMLib
{
	[ComImport, CoClass(typeof(VCamSDKClass)), Guid("7DA47CCB-2362-48AA-9896-520CBE44EFF7")]
	public interface VCamSDK : IVCamSDK, _IVCamSDKEvents_Event
	{
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("8CFE23F2-E863-4674-8AE8-0B2051130011")]
	public interface _IVCamSDKEvents
	{
	}

	[ComVisible(false), ComEventInterface(typeof(_IVCamSDKEvents), typeof(_IVCamSDKEvents_EventProvider))]
	public interface _IVCamSDKEvents_Event
	{
	}
}
