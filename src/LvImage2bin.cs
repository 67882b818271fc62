using System;
using System.Runtime.InteropServices;
using System.Security.Policy;

namespace WPFTest.Common.Lib
{
    public class LvImage2bin
    {
        /// <summary>
        /// Base directory of the running application, used to build the absolute library path that
        /// Initialize loads from.
        /// </summary>
        public static string runtimePath = AppDomain.CurrentDomain.BaseDirectory;
        public static string dllFullPath = runtimePath + dllFIle;

        public const string dllFIle = "lvImage2bin_x64.dll";
        public static  Delegate_FnLvImage2Bin FnLvImage2Bin;
        public static  Delegate_FnLvImages2Bin FnLvImages2Bin;
        /// <summary>
        /// Shared by all instances; IntPtr.Zero means the library has not been loaded yet in this
        /// process.
        /// </summary>
        public static IntPtr pLvImage2BinHandle;
        /// <summary>
        /// Native code reports conversion progress through this callback along with an opaque
        /// argument pointer.
        /// </summary>
        public delegate void CONVERT_PROCESS_CALLBACK(int progress, IntPtr arg);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int Delegate_FnLvImage2Bin([MarshalAs(UnmanagedType.LPStr)] string image_path, [MarshalAs(UnmanagedType.LPStr)] string bin_path, CONVERT_PROCESS_CALLBACK cbCvProcess);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate int Delegate_FnLvImages2Bin([MarshalAs(UnmanagedType.LPArray)] string[] image_path, [MarshalAs(UnmanagedType.LPArray)] string[] bin_path,int imageCount, CONVERT_PROCESS_CALLBACK cbCvProcess);
        private static CONVERT_PROCESS_CALLBACK callbackCvProcess;
        /// <summary>
        /// This declaration is resolved by the runtime's own library search on first call,
        /// separately from the handle loaded in Initialize.
        /// </summary>
        [DllImport(dllFIle, EntryPoint = "lv_image2bin", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool Lv_Image2bin([MarshalAs(UnmanagedType.LPStr)] string image_path, [MarshalAs(UnmanagedType.LPStr)] string bin_path, CONVERT_PROCESS_CALLBACK cbCvProcess);

        [DllImport(dllFIle, EntryPoint = "lv_image2bin", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool Lv_Images2bin([MarshalAs(UnmanagedType.LPStr)] string image_path, [MarshalAs(UnmanagedType.LPStr)] string bin_path, CONVERT_PROCESS_CALLBACK cbCvProcess);

       

        /// <summary>
        /// Every new instance runs Initialize, so the static function pointers are re-resolved on
        /// each construction.
        /// </summary>
        public LvImage2bin()
        {

            Initialize();
        }
        public void Initialize()
        {
            WPFTest.Utils.FLog.d("dllFullPath:"+ dllFullPath);
            // The library is loaded only once; later calls reuse the stored handle and only look
            // up the entry points again.
            if (pLvImage2BinHandle == IntPtr.Zero)
            {
                pLvImage2BinHandle = WPFTest.Utils.FDllWrapper.LoadSDKA(dllFullPath);
            }
            FnLvImage2Bin = (Delegate_FnLvImage2Bin)WPFTest.Utils.FDllWrapper.GetFunctionAddress(pLvImage2BinHandle, "lv_image2bin", typeof(Delegate_FnLvImage2Bin));
            FnLvImages2Bin = (Delegate_FnLvImages2Bin)WPFTest.Utils.FDllWrapper.GetFunctionAddress(pLvImage2BinHandle, "lv_images2bin", typeof(Delegate_FnLvImages2Bin));
        }
        /// <summary>
        /// Returns the native result when the entry point was resolved, or -1 when it is null.
        /// </summary>
        public int Image2Bin(string imagePath,string dstPath, CONVERT_PROCESS_CALLBACK cvProcessCallBack) 
        {
            if (FnLvImage2Bin != null)
            {
                return FnLvImage2Bin(imagePath, dstPath, cvProcessCallBack);
            }
            return -1;
        }
        /// <summary>
        /// Nothing here checks imageCount against the array lengths; the value goes to native code
        /// as given.
        /// </summary>
        public int Images2Bin(string[] imagePaths, string[] dstPaths,int imageCount, CONVERT_PROCESS_CALLBACK cvProcessCallBack)
        {
            if (FnLvImages2Bin != null)
            {
                return FnLvImages2Bin(imagePaths,dstPaths,imageCount,cvProcessCallBack);
            }
            return -1;
        }
    }
}
