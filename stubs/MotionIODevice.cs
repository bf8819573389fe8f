// Stand-in for the motion IO device: on Windows a COM server (the device's driver) that the library's
// provider advises sinks on and that calls them back. Neither the device nor Windows COM is on these
// machines, so this class plays both parts in-process.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using SyviZo;

public class MotionIODevice : IConnectionPointContainer, IConnectionPoint
{
	private readonly Dictionary<int, _DLPKFMotionIOEvents> sinks = new Dictionary<int, _DLPKFMotionIOEvents>();
	private int lastCookie;

	/// <summary>
	/// The runtime's part: the provider named by the events interface's ComEventInterface attribute,
	/// created for this device.
	/// </summary>
	public _DLPKFMotionIOEvents_Event Events()
	{
		ComEventInterfaceAttribute attribute = typeof(_DLPKFMotionIOEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
		return (_DLPKFMotionIOEvents_Event)Activator.CreateInstance(attribute.EventProvider, this);
	}

	/// <summary>
	/// What the device does when something happens: calls every sink still advised.
	/// </summary>
	public void Raise(Action<_DLPKFMotionIOEvents> call)
	{
		foreach (_DLPKFMotionIOEvents sink in new List<_DLPKFMotionIOEvents>(sinks.Values))
		{
			call(sink);
		}
	}

	public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
	{
		ppCP = riid == typeof(_DLPKFMotionIOEvents).GUID ? this : null;
	}

	public void Advise(object pUnkSink, out int pdwCookie)
	{
		pdwCookie = ++lastCookie;
		sinks.Add(pdwCookie, (_DLPKFMotionIOEvents)pUnkSink);
	}

	public void Unadvise(int dwCookie)
	{
		sinks.Remove(dwCookie);
	}

	public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
	public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();
	public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();
	public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
}
