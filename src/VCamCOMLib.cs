/*
 * Declares the managed view of a COM virtual-camera component as a creatable class plus its dual
 * control interface. Creating VCamSDKClass with new creates the COM object by its class GUID. Each
 * extern method forwards to the same-named IVCamSDK method with the same DispId. The class also
 * names the component's event interface as its event source. No managed checks are made, so failed
 * calls surface as COMExceptions from the component.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace VCamCOMLib
{
	/// <summary>
	/// With ClassInterfaceType.None, no class interface is generated, so callers reach the methods
	/// only through the listed interfaces; the GUID is the class ID used at creation.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("61E348C4-CEA8-48B6-A7AE-87B6D04590AE"), ComSourceInterfaces("VCamCOMLib._IVCamSDKEvents\0\0")]
	public class VCamSDKClass : IVCamSDK, VCamSDK, _IVCamSDKEvents_Event
	{
		/// <summary>
		/// Each DispId equals the one on the matching IVCamSDK method, and late-bound callers
		/// invoke by these numbers, so changing one breaks those calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		public virtual extern void SetLicenseCode([In][MarshalAs(UnmanagedType.BStr)] string pRegStr);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void PlayVideoFile([In][MarshalAs(UnmanagedType.BStr)] string fileName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void PlayVideoDevice([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void StopPlay();
		/// <summary>
		/// Only the address of this one byte is passed, with no length, so the caller must pass the
		/// first element of a contiguous buffer large enough for the given width and height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void PlayBuffer([In] ref byte rgb24Buffer, [In] uint width, [In] uint height);
		/// <summary>
		/// Here the pixels travel as a VARIANT instead, so a whole byte array can be passed as an
		/// object and is marshalled along with its bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern void PlayBufferEx([In][MarshalAs(UnmanagedType.Struct)] object rgb24Buffer, [In] uint width, [In] uint height);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern void CaptureScreen([In] int x, [In] int y, [In] uint width, [In] uint height);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		public virtual extern void StopCaptureScreen();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		public virtual extern void ChangeDefaultFPS([In] uint fps);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
		public virtual extern void ChangeDefaultVideoSize([In] byte sizeType);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
		public virtual extern void SetVCamDeviceName([In][MarshalAs(UnmanagedType.BStr)] string pDevName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		public virtual extern void AddOverlay([In][MarshalAs(UnmanagedType.Struct)] object pRgb32Buffer, [In] uint width, [In] uint height, [In] int px, [In] int py, [In] uint whichOne);
		/// <summary>
		/// Colours, font size, style and background type are plain ints with no managed checks;
		/// their encoding is up to the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		public virtual extern void AddText([MarshalAs(UnmanagedType.BStr)] string olText, [MarshalAs(UnmanagedType.BStr)] string ftName, [In] int ftSize, [In] int ftStyle, [In] int ftColor, [In] int bkColor, [In] int px, [In] int py, [In] int bkType, [In] int whichOne);
	}

	/// <summary>
	/// FDual and FDispatchable let the interface be called through its vtable or through IDispatch.
	/// As a ComImport interface, its members must stay in native vtable order, or calls reach the
	/// wrong slots.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("7DA47CCB-2362-48AA-9896-520CBE44EFF7")]
	public interface IVCamSDK
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void SetLicenseCode([In][MarshalAs(UnmanagedType.BStr)] string pRegStr);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void PlayVideoFile([In][MarshalAs(UnmanagedType.BStr)] string fileName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void PlayVideoDevice([In] int idx);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void StopPlay();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void PlayBuffer([In] ref byte rgb24Buffer, [In] uint width, [In] uint height);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void PlayBufferEx([In][MarshalAs(UnmanagedType.Struct)] object rgb24Buffer, [In] uint width, [In] uint height);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		void CaptureScreen([In] int x, [In] int y, [In] uint width, [In] uint height);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
		void StopCaptureScreen();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		void ChangeDefaultFPS([In] uint fps);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
		void ChangeDefaultVideoSize([In] byte sizeType);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
		void SetVCamDeviceName([In][MarshalAs(UnmanagedType.BStr)] string pDevName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		void AddOverlay([In][MarshalAs(UnmanagedType.Struct)] object pRgb32Buffer, [In] uint width, [In] uint height, [In] int px, [In] int py, [In] uint whichOne);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		void AddText([MarshalAs(UnmanagedType.BStr)] string olText, [MarshalAs(UnmanagedType.BStr)] string ftName, [In] int ftSize, [In] int ftStyle, [In] int ftColor, [In] int bkColor, [In] int px, [In] int py, [In] int bkType, [In] int whichOne);
	}
}
