/*
 * Console logging, plus helpers that load a native library and bind one of its exports to a
 * delegate type.
 */
using System;
using System.Runtime.InteropServices;

namespace WPFTest.Utils
{
    public class FLog
    {
        public static void d(string msg)
        {
            Console.WriteLine(msg);
        }
    }

    public class FDllWrapper
    {
        public static IntPtr LoadSDKA(string path)
        {
            // If loading fails, TryLoad leaves the handle as IntPtr.Zero instead of throwing.
            NativeLibrary.TryLoad(path, out IntPtr handle);
            return handle;
        }

        public static Delegate GetFunctionAddress(IntPtr handle, string name, Type delegateType)
        {
            // Both a Zero handle and a missing export return null, so callers must check the
            // delegate before invoking it.
            if (handle == IntPtr.Zero || !NativeLibrary.TryGetExport(handle, name, out IntPtr address))
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(address, delegateType);
        }
    }
}
