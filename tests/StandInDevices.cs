/*
 * Test doubles for the autosampler's tray-dialog object, plus a reflection helper. The doubles'
 * HasTrayDialog and VisualizeList give answers a test can set, and RefDevice records what it was
 * sent. Reflect wraps such an object in an AutoSamplerWrapper and reads or writes private members,
 * so the wrapper and launcher can be tested without COM.
 */
using System;
using System.Reflection;
using ThermoFisher.Xcalibur.ExternalAutoSamplerHost32;

namespace ExternalAutoSamplerHost32.Tests
{
    /// <summary>
    /// Stand-in for the autosampler's tray-dialog COM object, which Mono can't create: 0 means OK.
    /// </summary>
    public class RefDevice
    {
        /// <summary>
        /// Both results default to 0, so a new RefDevice reports a tray dialog and succeeds unless
        /// a test sets a nonzero value.
        /// </summary>
        public uint HasTrayDialogResult;
        public uint Result;
        /// <summary>
        /// These stay null until VisualizeList runs, and then hold the arrays the wrapper passed
        /// in.
        /// </summary>
        public string[] ReceivedPositions;
        public int[] ReceivedTypes;
        public string[] Positions = { "C1", "C2" };
        public int[] Types = { 2, 3 };
        public string Tray = "Tray B";

        public uint HasTrayDialog()
        {
            return HasTrayDialogResult;
        }

        /// <summary>
        /// Records the incoming arrays before the ref parameters are overwritten, so a test sees
        /// both what went in and what came back. The options argument is ignored.
        /// </summary>
        public uint VisualizeList(IntPtr parentWindowHandle, uint options, ref string[] vials, ref int[] vialTypes, ref string trayName)
        {
            ReceivedPositions = vials;
            ReceivedTypes = vialTypes;
            vials = Positions;
            vialTypes = Types;
            trayName = Tray;
            return Result;
        }
    }

    /// <summary>
    /// Stand-in for an autosampler whose VisualizeList declares the vial arrays out.
    /// </summary>
    public class OutDevice
    {
        public uint HasTrayDialog()
        {
            return 0;
        }

        public uint VisualizeList(IntPtr parentWindowHandle, uint options, out string[] vials, out int[] vialTypes, ref string trayName)
        {
            vials = new[] { "D1" };
            vialTypes = new[] { 4 };
            trayName = trayName + " out";
            return 0;
        }
    }

    internal static class Reflect
    {
        /// <summary>
        /// Covers public and non-public members, both instance and static, so one helper reaches
        /// the wrappers' private fields and Program's statics; pass null as the target for statics.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Does what COM activation would: a wrapper whose error text starts empty, holding the device.
        /// </summary>
        public static AutoSamplerWrapper WrapperFor(object device)
        {
            // Passing true lets Activator use a non-public parameterless constructor.
            var wrapper = (AutoSamplerWrapper)Activator.CreateInstance(typeof(AutoSamplerWrapper), true);
            // Both the object and its runtime type are stored in the wrapper's private fields.
            Set(typeof(AutoSamplerWrapper), wrapper, "_autoSamplerComObj", device);
            Set(typeof(AutoSamplerWrapper), wrapper, "_autoSamplerComType", device.GetType());
            return wrapper;
        }

        public static void Set(Type type, object target, string field, object value)
        {
            // GetField gives null for a name that doesn't match, so a renamed field fails here
            // with a NullReferenceException.
            type.GetField(field, Any).SetValue(target, value);
        }

        public static object Call(Type type, object target, string method)
        {
            // Invokes with no arguments, so only parameterless methods can be called; the caller
            // casts the returned object.
            return type.GetMethod(method, Any).Invoke(target, null);
        }
    }
}
