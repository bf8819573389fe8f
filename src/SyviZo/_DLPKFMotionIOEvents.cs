/*
 * Declares the IDispatch interface through which a COM component's motion and I/O events reach
 * managed code. Calls are matched to methods by DispId, so the methods' names and order do not
 * matter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SyviZo
{
	/// <summary>
	/// This Guid must equal the interface ID the COM side uses; otherwise the interface is not
	/// recognized.
	/// </summary>
	[ComImport]
	[Guid("25C50D15-80FF-4c77-8A43-A1453B512A59")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DLPKFMotionIOEvents
	{
		/// <summary>
		/// Dispatch calls carry only these numbers, so changing one sends that event to a different
		/// method.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_EventTriggered(int lEventType, int lEventCode);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_TransactionFinished(uint ulTransactionId);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_ItemValueChanged(int lItemID, double fNewValue);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_PositionChanging(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3);
		/// <summary>
		/// Takes the same arguments as PositionChanging (DispId 4) and differs only in DispId.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_PositionChanged(int lPositionMask, double fX, double fY, double fZ, double fZ1, double fZ2, double fZ3);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void GALDELIOMotionIO_InlineProcessControlFinished(int lPadId, int lResult);
	}
}
