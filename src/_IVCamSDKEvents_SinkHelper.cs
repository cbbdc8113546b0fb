/*
 * Sink type for the component's event interface, holding a public cookie that starts at zero.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection.Emit;


namespace VCamCOMLib
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IVCamSDKEvents_SinkHelper : _IVCamSDKEvents
	{
		public int m_dwCookie;

		internal _IVCamSDKEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
