/*
 * Declares the COM interfaces the host calls on an autosampler's UI object, each identified by its
 * GUID and derived from IUnknown. Such interfaces are called through the vtable in declaration
 * order, so members must keep their order. PreserveSig makes each method hand back the raw status
 * value instead of turning failure codes into exceptions, and the callers treat 0 as success.
 * Arrays marked SafeArray travel as COM SAFEARRAYs, and through ref the callee can replace them.
 */
using System;
using System.Runtime.InteropServices;

namespace ThermoFisher.Xcalibur.ExternalAutoSamplerHost32
{
    [ComImport]
    [Guid("4E097402-BCF6-11D1-A3FF-0000C0B58EF5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAutoSamplerInfoInterface2
    {
        [PreserveSig]
        [DispId(1)]
        int ValidateVial([In, MarshalAs(UnmanagedType.LPWStr)] string vial, [In, MarshalAs(UnmanagedType.LPWStr)] string trayName, [In, MarshalAs(UnmanagedType.Bool)] bool isAcquisition);

        [PreserveSig]
        uint GetNextVial(out string strNextVial, [MarshalAs(UnmanagedType.LPWStr)] string currentVial, [MarshalAs(UnmanagedType.LPWStr)] string trayName);

        [PreserveSig]
        uint GetTrayInformation([MarshalAs(UnmanagedType.SafeArray)] ref string[] trayNames, [MarshalAs(UnmanagedType.SafeArray)] ref UInt16[] traySizes, ref Int16 defaultTray);

        /// <summary>
        /// Returns 0 when the autosampler offers a tray dialog.
        /// </summary>
        [PreserveSig]
        uint HasTrayDialog();

        /// <summary>
        /// The wrapper passes options as 0; on a 0 return, vials, vialTypes and trayName hold the
        /// dialog's result.
        /// </summary>
        [PreserveSig]
        uint VisualizeList(IntPtr parentWindowHandle, uint options, [MarshalAs(UnmanagedType.SafeArray)] ref string[] vials, [MarshalAs(UnmanagedType.SafeArray)] ref int[] vialTypes, ref string trayName);

        [PreserveSig]
        uint ProvideInjectionVolumeLimits(ref double lowerLimit, ref double higherLimit, ref Int16 precision, ref double defaultValue);

        [PreserveSig]
        uint GetInjectionVolumeFromMethod([MarshalAs(UnmanagedType.Interface)] IStorage storage, out double volume);
    }

    [ComImport]
    [Guid("4E097403-BCF6-11D1-A3FF-0000C0B58EF5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAutoSamplerConfigInterface
    {
        [PreserveSig]
        uint GetTrayInformation2(
            ref string trayName,
            string vial,
            ref int vialsPerTrayX,
            ref int vialsPerTrayY,
            ref int trayShape);

        [PreserveSig]
        uint GetNextTray(
            string currentTrayName,
            ref string vial,
            ref string trayName);

        // converts a well plate entry into an index and back
        [PreserveSig]
        uint ConvertVialPosition(
            bool positionToIndex,
            ref string trayName,
            ref string vial,
            ref int trayIndex,
            ref int vialIndex);
    }

    /// <summary>
    /// Declared with the standard IStorage interface ID but no members, so it serves only as a
    /// typed interface pointer passed to GetInjectionVolumeFromMethod.
    /// </summary>
    [ComImport]
    [Guid("0000000B-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IStorage
    {
    }
}
