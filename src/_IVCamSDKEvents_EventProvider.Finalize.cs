/*
 * The event provider's Finalize, which Dispose calls, unadvises every sink helper and
 * releases the connection point; it does nothing when Init never ran.
 */
using System;
using System.Runtime.InteropServices;


namespace VCamCOMLib
{
	internal sealed partial class _IVCamSDKEvents_EventProvider
	{
		public void Finalize()
		{
			if (m_ConnectionPoint == null)
				return;
			foreach (_IVCamSDKEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
			Marshal.ReleaseComObject(m_ConnectionPoint);
			m_ConnectionPoint = null;
		}
	}
}
