/*
 * Tests AutoSamplerWrapper in two ways: one test builds wrappers from device names, and the others
 * put a RefDevice or OutDevice inside a wrapper through Reflect.WrapperFor, so no COM object has
 * to be created. Each VisualizeList check passes in position and type arrays and a tray name by
 * ref. It then looks at whether they were replaced by the device's answer or left as they were.
 */
using System;
using ThermoFisher.Xcalibur.ExternalAutoSamplerHost32;
using Xunit;

namespace ExternalAutoSamplerHost32.Tests
{
    public class AutoSamplerWrapperTests
    {
        [Fact]
        public void DeviceThatIsNoUsableAutoSamplerIsReported()
        {
            // Building a wrapper from an unusable name is expected not to throw. The problem is
            // reported only through ErrorMessage.
            var detector = new AutoSamplerWrapper("UV Detector");
            Assert.Contains("This is not an AutoSampler UV Detector", detector.ErrorMessage);
            Assert.False(detector.HasTrayDialog);
            string[] positions = { "A1" };
            int[] types = { 0 };
            string tray = "Tray A";
            // With no usable device, VisualizeList is expected to return false and to leave all
            // three ref arguments unchanged.
            Assert.False(detector.VisualizeList(IntPtr.Zero, ref positions, ref types, ref tray));
            Assert.Equal(new[] { "A1" }, positions);
            Assert.Equal(new[] { 0 }, types);
            Assert.Equal("Tray A", tray);

            // A name that is not in the device list is also reported in ErrorMessage, and the
            // message is expected to contain that name.
            Assert.Contains("No Such Device", new AutoSamplerWrapper("No Such Device").ErrorMessage);

            // Even the autosampler's name gives no tray dialog here, because the real object can't
            // be created (see RefDevice), so ErrorMessage must not be empty.
            var notActivated = new AutoSamplerWrapper("AutoSampler");
            Assert.False(notActivated.HasTrayDialog);
            Assert.NotEqual(string.Empty, notActivated.ErrorMessage);
        }

        [Fact]
        public void UnequalArraysAreCutToTheShorter()
        {
            // The device's answer is uneven too: three positions but only one type.
            var device = new RefDevice { Positions = new[] { "C1", "C2", "C3" }, Types = new[] { 2 } };
            string[] positions = { "A1", "A2", "A3" };
            int[] types = { 0, 1 };
            string tray = "Tray A";
            // Trace: three positions and two types go in, and the device receives two of each (A1,
            // A2 and 0, 1). The device answers C1, C2, C3 with {2}, and the caller gets back one
            // of each (C1 and 2).
            Assert.True(Reflect.WrapperFor(device).VisualizeList(IntPtr.Zero, ref positions, ref types, ref tray));
            Assert.Equal(new[] { "A1", "A2" }, device.ReceivedPositions);
            Assert.Equal(new[] { 0, 1 }, device.ReceivedTypes);
            Assert.Equal(new[] { "C1" }, positions);
            Assert.Equal(new[] { 2 }, types);
            Assert.Equal("Tray B", tray);
        }

        [Fact]
        public void DeviceAnsweringNonzeroChangesNothing()
        {
            // For RefDevice a nonzero answer means failure, so HasTrayDialog reads false and
            // VisualizeList must leave the arguments alone.
            var device = new RefDevice { HasTrayDialogResult = 1, Result = 1 };
            var wrapper = Reflect.WrapperFor(device);
            Assert.False(wrapper.HasTrayDialog);
            string[] positions = { "A1" };
            int[] types = { 0 };
            string tray = "Tray A";
            Assert.False(wrapper.VisualizeList(IntPtr.Zero, ref positions, ref types, ref tray));
            Assert.Equal(new[] { "A1" }, positions);
            Assert.Equal(new[] { 0 }, types);
            Assert.Equal("Tray A", tray);

            // An earlier error text is planted in the private field to show that it does not block
            // a later call. Once the device answers 0, the call succeeds and the positions take
            // the device's values.
            Reflect.Set(typeof(AutoSamplerWrapper), wrapper, "_errorMessage", "Earlier error" + Environment.NewLine);
            device.Result = 0;
            Assert.True(wrapper.VisualizeList(IntPtr.Zero, ref positions, ref types, ref tray));
            Assert.Equal(device.Positions, positions);
        }

        [Fact]
        public void OutArraysComeBackFromTheDevice()
        {
            // OutDevice declares the arrays as out, not ref, so this checks the wrapper handles
            // that signature as well. The tray name "Tray A out" shows that the incoming name
            // reached the device.
            string[] positions = { "A1", "A2" };
            int[] types = { 0, 1 };
            string tray = "Tray A";
            Assert.True(Reflect.WrapperFor(new OutDevice()).VisualizeList(IntPtr.Zero, ref positions, ref types, ref tray));
            Assert.Equal(new[] { "D1" }, positions);
            Assert.Equal(new[] { 4 }, types);
            Assert.Equal("Tray A out", tray);
        }
    }
}
