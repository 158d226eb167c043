// Stand-in for the Unity engine: device and hardware facts (plain values).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>
    /// Device, graphics and memory values are fixed here and every supports flag is false, where
    /// Unity reads the running device; processorType gives only the architecture name.
    /// </summary>
    public static class SystemInfo
    {
        public static string deviceModel { get { return "stand-in device"; } }
        public static string deviceName { get { return "stand-in"; } }
        public static string deviceUniqueIdentifier { get { return "stand-in"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "stand-in graphics"; } }
        public static string graphicsDeviceVendor { get { return "stand-in"; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsPixelFillrate { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsVertexPrograms { get { return false; } }
        public static int systemMemorySize { get { return 1024; } }
    }
}
