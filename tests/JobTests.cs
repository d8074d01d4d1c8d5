using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using ThermoFisher.Xcalibur.ExternalAutoSamplerHost32;
using ThermoFisher.Xcalibur.ExternalProcessInterfaces;
using Xunit;

namespace ExternalAutoSamplerHost32.Tests
{
    public class JobTests
    {
        [Fact]
        public void TraySelectionWrittenBack()
        {
            string file = Path.GetTempFileName();
            new SelectedTraysData
            {
                DeviceName = "AutoSampler",
                DialogLocation = new Point(400, 300),
                TrayName = "Tray A",
                VialPositions = new[] { "A1", "A2" },
                VialTypes = new[] { 0, 1 }
            }.Serialize(file);
            var device = new RefDevice();
            using (var launcher = new VialSelectionLauncher(file))
            {
                // The launcher's wrapper is replaced before VisualizeList runs, so the RefDevice
                // answers instead of a COM object.
                Reflect.Set(typeof(VialSelectionLauncher), launcher, "_asWrapper", Reflect.WrapperFor(device));
                Reflect.Call(typeof(VialSelectionLauncher), launcher, "VisualizeList");
                // The launcher's Location is not the file's DialogLocation (400, 300); the test
                // pins it at 300, 286.
                Assert.Equal(new Point(300, 286), launcher.Location);
            }

            var written = new SelectedTraysData();
            written.Deserialize(file);
            File.Delete(file);
            Assert.Equal(new[] { "A1", "A2" }, device.ReceivedPositions);
            Assert.Equal(device.Positions, written.VialPositions);
            Assert.Equal(device.Types, written.VialTypes);
            Assert.Equal("Tray B", written.TrayName);
            // After success the error is expected as an empty string, not null.
            Assert.Equal(string.Empty, written.ErrorMessage);
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            // A single argument is rejected, and the exception message carries the usage text.
            var ex = Assert.Throws<ArgumentException>(() => Program.Main(new[] { "only-a-file" }));
            Assert.Contains("Usage: ExternalAutoSamplerHost32", ex.Message);

            // A missing file and a second argument that is not a number: the test only requires
            // Main to return without throwing.
            Program.Main(new[] { Path.Combine(Path.GetTempPath(), "no-such-trays-file.xml"), "not-a-process-id" });
        }

        [Fact]
        public void WatchdogSeesWhetherTheCallerIsAlive()
        {
            // The test's own process is alive, so the check must answer true.
            Reflect.Set(typeof(Program), null, "_masterProcessId", Process.GetCurrentProcess().Id);
            Assert.True((bool)Reflect.Call(typeof(Program), null, "IsMasterProcessStillAlive"));

            // A shell that exits at once is waited for, which gives the id of a process known to
            // have ended. This needs sh on the path.
            var ended = Process.Start(new ProcessStartInfo("sh", "-c exit") { UseShellExecute = false });
            ended.WaitForExit();
            Reflect.Set(typeof(Program), null, "_masterProcessId", ended.Id);
            Assert.False((bool)Reflect.Call(typeof(Program), null, "IsMasterProcessStillAlive"));
        }
    }
}
