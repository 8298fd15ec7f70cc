// Stand-in for DirectShowLib, the DirectShow interop library, with only the members that
// CapturePlus and the main window call. It lists one device, the stand-in camera of
// stubs/Capture.cs, whose filter has no property pages; Windows' property frame is not rebuilt.
using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class DsDevice
    {
        public const String STAND_IN_CAMERA_NAME = "DGStream stand-in camera";

        private String name;
        private DsMoniker mon;

        private DsDevice(String argName)
        {
            name = argName;
            mon = new DsMoniker();
        }

        public static DsDevice[] GetDevicesOfCat(Guid cat)
        {
            if (cat == FilterCategory.VideoInputDevice)
            {
                return new DsDevice[] { new DsDevice(STAND_IN_CAMERA_NAME) };
            }
            return new DsDevice[0];
        }

        public String Name
        {
            get { return name; }
        }

        public DsMoniker Mon
        {
            get { return mon; }
        }
    }

    public class DsMoniker
    {
        public void BindToObject(object pbc, object pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = new StandInCameraFilter();
        }
    }

    public struct FilterInfo
    {
        public String achName;
        public object pGraph;
    }

    public struct DsCAUUID
    {
        public int cElems;
        public IntPtr pElems;
    }

    public enum VfwCompressDialogs
    {
        Config = 1
    }

    public interface IBaseFilter
    {
        int QueryFilterInfo(out FilterInfo pInfo);
    }

    public interface ISpecifyPropertyPages
    {
        int GetPages(out DsCAUUID pPages);
    }

    public interface IAMVfwCompressDialogs
    {
        int ShowDialog(VfwCompressDialogs iDialog, IntPtr hwnd);
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }
    }

    // The stand-in camera's filter: it offers neither property pages nor a VfW dialog.
    class StandInCameraFilter : IBaseFilter
    {
        public int QueryFilterInfo(out FilterInfo pInfo)
        {
            pInfo = new FilterInfo();
            pInfo.achName = DsDevice.STAND_IN_CAMERA_NAME;
            return 0;
        }
    }
}
