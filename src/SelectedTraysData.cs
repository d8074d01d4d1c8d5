using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace ThermoFisher.Xcalibur.ExternalProcessInterfaces
{
    /// <summary>
    /// The data file shared with the calling program: it writes the device, dialog location, tray and
    /// vials, and this program writes the selection and any error text back into the same file.
    /// </summary>
    public class SelectedTraysData
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(SelectedTraysData));

        public SelectedTraysData()
        {
            VialPositions = new string[0];
            VialTypes = new int[0];
        }

        public string DeviceName { get; set; }

        public Point DialogLocation { get; set; }

        public string TrayName { get; set; }

        public string[] VialPositions { get; set; }

        public int[] VialTypes { get; set; }

        public string ErrorMessage { get; set; }

        public void Deserialize(string fullFileName)
        {
            SelectedTraysData data;
            using (var stream = File.OpenRead(fullFileName))
            {
                data = (SelectedTraysData)Serializer.Deserialize(stream);
            }
            DeviceName = data.DeviceName;
            DialogLocation = data.DialogLocation;
            TrayName = data.TrayName;
            VialPositions = data.VialPositions;
            VialTypes = data.VialTypes;
            ErrorMessage = data.ErrorMessage;
        }

        public void Serialize(string fullFileName)
        {
            using (var stream = File.Create(fullFileName))
            {
                Serializer.Serialize(stream, this);
            }
        }
    }
}
