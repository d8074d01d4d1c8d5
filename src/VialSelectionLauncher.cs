/*
 * Hosts a nearly invisible, borderless form whose job is to open the autosampler's tray dialog
 * once and save the outcome. The constructor loads the selection data from the given file and
 * creates the AutoSamplerWrapper for its device. When the form is shown, VisualizeList runs the
 * dialog and writes results and errors back into the same file, and then the application exits.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ThermoFisher.Xcalibur.ExternalProcessInterfaces;

namespace ThermoFisher.Xcalibur.ExternalAutoSamplerHost32
{
    public partial class VialSelectionLauncher : Form
    {
        readonly string _fullFileName;
        readonly SelectedTraysData _selectedTraysData;

        private AutoSamplerWrapper _asWrapper; 
        
        private VialSelectionLauncher()
        {
            _fullFileName = string.Empty;
            // Subscribing here opens the dialog automatically on first display, without the button
            // being clicked.
            Shown += VialSelectionLauncherShown;
            InitializeComponent();
        }

        public VialSelectionLauncher(string fullFileName)
            : this()
        {
            _fullFileName = fullFileName;
            _selectedTraysData = new SelectedTraysData();
            _selectedTraysData.Deserialize(fullFileName);
            LoadAutoSampler(_selectedTraysData.DeviceName);
            this.BringToFront();
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // Places the form 100 pixels left of and 14 above the stored dialog location; for
            // example, (500, 300) puts it at (400, 286).
            Location = new Point(_selectedTraysData.DialogLocation.X - 100, _selectedTraysData.DialogLocation.Y - 14);  // 14 is the height of the title bar
        }

        private void VialSelectionLauncherShown(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(50);
            VisualizeList();
            Application.Exit();
        }

        private void LoadAutoSampler(string deviceName)
        {
            _asWrapper = new AutoSamplerWrapper(deviceName);
        }

        /// <summary>
        /// Invokes the AutoSampler COM methods
        /// </summary>
        private void VisualizeList()
        {
            // The file is rewritten only when a tray dialog exists. After a failed dialog it still
            // gets rewritten, keeping the original selections and adding the accumulated error
            // text.
            if ((_asWrapper.HasTrayDialog) && (_selectedTraysData != null))
            {
                int[] vialTypes = _selectedTraysData.VialTypes.ToArray();
                string[] vialPositions = _selectedTraysData.VialPositions.ToArray();
                string trayName = _selectedTraysData.TrayName;
                // The button's window handle becomes the dialog's parent window.
                IntPtr parentHwnd = launchButton.Handle;
                if (_asWrapper.VisualizeList(parentHwnd, ref vialPositions, ref vialTypes, ref trayName))
                {
                    _selectedTraysData.VialTypes = vialTypes;
                    _selectedTraysData.VialPositions = vialPositions;
                    _selectedTraysData.TrayName = trayName;
                }
                _selectedTraysData.ErrorMessage = _asWrapper.ErrorMessage;
                _selectedTraysData.Serialize(_fullFileName);
            }
        }

        /// <summary>
        /// Visualize List Clicked -- not normally used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LaunchButtonClick(object sender, EventArgs e)
        {
            VisualizeList();
        }
    }
}
