using System;
using System.Runtime.InteropServices;

namespace DashBoard
{
    /// <summary>
    /// The OLE message filter (IMessageFilter of COM, not the Windows Forms one). ProjectPlugin
    /// registers itself with CoRegisterMessageFilter so that calls MS Project rejects while busy
    /// are retried.
    /// </summary>
    [ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMessageFilter
    {
        [PreserveSig]
        int HandleInComingCall(uint dwCallType, IntPtr htaskCaller, uint dwTickCount, [MarshalAs(UnmanagedType.LPArray)] INTERFACEINFO[] lpInterfaceInfo);

        [PreserveSig]
        int RetryRejectedCall(IntPtr htaskCallee, uint dwTickCount, uint dwRejectType);

        [PreserveSig]
        int MessagePending(IntPtr htaskCallee, uint dwTickCount, uint dwPendingType);
    }

    /// <summary>
    /// The incoming call's interface and method, as handed to HandleInComingCall.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct INTERFACEINFO
    {
        [MarshalAs(UnmanagedType.IUnknown)]
        public object punk;
        public Guid iid;
        public ushort wMethod;
    }
}
