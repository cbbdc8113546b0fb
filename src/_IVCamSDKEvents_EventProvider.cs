/*
 * Wraps the component's connection-point container, taken from the object given to the
 * constructor. Init then fetches the event connection point and creates the sink-helper list, so
 * both stay null until it runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection.Emit;
using System.Collections;

namespace VCamCOMLib
{
	internal sealed partial class _IVCamSDKEvents_EventProvider : _IVCamSDKEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// FindConnectionPoint throws a COMException if the container has no connection point
			// for this interface ID.
			Guid iid = typeof(_IVCamSDKEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public _IVCamSDKEvents_EventProvider(object RCWToWrap)
		{
			// An object that lacks IConnectionPointContainer makes this cast throw
			// InvalidCastException.
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWToWrap;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
