/*
 * Reads the firmware version from the bundled .elf file name, checks the probe connection on load,
 * and flashes the sensor. On Send, the three dropdown indexes are packed into one configuration
 * word, and an optional pressure calibration float is packed as its raw bits. Both are passed to
 * the programmer command line so they are written into flash next to the firmware image. Flashing
 * runs through the host form, which also receives the exit callback.
 */
using System.Globalization;
using System.IO;

namespace NMEA2000_Configurator
{
    public partial class GUI_SES_EV_2K : UserControl
    {
        /// <summary>
        /// Host form that owns the sensor-name lookup, the connection test and the flashing process
        /// this control starts.
        /// </summary>
        Form1 _mainForm;

        public GUI_SES_EV_2K(Form1 mainForm)
        {
            InitializeComponent();

            _mainForm = mainForm;
        }

        private async void GUI_SES_EV_2K_Load(object sender, EventArgs e)
        {
            // Index 4 is "Main Cabin" in the designer's list; these indexes are also the byte
            // values sent to the sensor.
            CB_TempSource.SelectedIndex = 4;
            CB_RH_Source.SelectedIndex = 0;
            CB_PressureSource.SelectedIndex = 0;
            
            var firmware = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "FlashUtilities\\Firmware\\SES-EV-2K", "*.elf").FirstOrDefault();
            
            if (firmware != null)
            {
                // Takes the text after the last "_v" in the file name as a digit string, e.g.
                // "fw_v123" gives "123".
                var v = Path.GetFileNameWithoutExtension(firmware).Split(new string[] { "_v" }, StringSplitOptions.None).LastOrDefault();
                if (v != null)
                {
                    uint val = uint.Parse(v);
                    // Shows only the last three decimal digits, one per field: 123 gives
                    // (123%1000)/100=1, (123%100)/10=2, 123%10=3, so "v1.2.3".
                    LB_FirmwareVersion.Text = "Firmware: v" + ((val % 1000) / 100) + "." + ((val % 100) / 10) + "." + (val % 10);
                }
            }

            _mainForm.GetSensorName();
            string[] expectedDevices = new string[] { "STM32FG0", "0x467" };
            // An empty list means none of the expected device identifiers were found on the
            // connected probe.
            var deviceList = await _mainForm.TestSTLinkConnectionAsync(expectedDevices);
            if (deviceList.Count == 0) MessageBox.Show("Unable to connect to sensor", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void B_SendData_Click(object sender, EventArgs e)
        {
            var stCli = AppDomain.CurrentDomain.BaseDirectory + "FlashUtilities\\STM32_Programmer\\STM32_Programmer_CLI.exe";
            
            var firmware = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "FlashUtilities\\Firmware\\SES-EV-2K", "*.elf").FirstOrDefault();
            if (firmware == null)
            {
                MessageBox.Show("Firmware not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            float pressureCal = 0;
            // The text is read only when the box is ticked; an empty box leaves the calibration at
            // 0, which means "not sent".
            if (CB_CalPressure.Checked && TB_PressureInput.Text.Length != 0)
            {
                try
                {
                    // Commas become dots and the invariant culture is used, so "1013,25" and
                    // "1013.25" both parse to 1013.25.
                    pressureCal = float.Parse(TB_PressureInput.Text.Replace(",", "."), CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Invalid pressure calibration value, please enter a valid number", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            byte tempSource = (byte)CB_TempSource.SelectedIndex;
            byte rhSource = (byte)CB_RH_Source.SelectedIndex;
            byte pressureSource = (byte)CB_PressureSource.SelectedIndex;

            // Temperature index goes in bits 16–23, humidity in 8–15 and pressure in 0–7; e.g. 4,
            // 0, 0 gives 0x40000 = 262144.
            uint config = ((uint)tempSource << 16) | ((uint)rhSource << 8) | (uint)pressureSource;

            if (pressureCal != 0)
            {
                // Reinterprets the float's IEEE bits as an integer in hex, e.g. 1013.25 becomes
                // 0x447D4000.
                string floatAsUint32 = "0x" + BitConverter.ToUInt32(BitConverter.GetBytes(pressureCal), 0).ToString("X");
                // Erases all flash, downloads the image, then writes the config word at 0x0801FFF0
                // and the calibration word at 0x0801FFF8 before resetting.
                _mainForm.FlashSensor(stCli, "-c port=swd -e all -d \"" + firmware + "\" -w32 0x0801FFF0 " + config + " -w32 0x0801FFF8 " + floatAsUint32 + " -y -q -rst", _mainForm.Flash_Exited);
            }
            else
            {
                // Same sequence without the calibration word, so 0x0801FFF8 stays as it was left
                // after the erase and download.
                _mainForm.FlashSensor(stCli, "-c port=swd -e all -d \"" + firmware + "\" -w32 0x0801FFF0 " + config + " -y -q -rst", _mainForm.Flash_Exited);
            }
        }

        private void TB_PressureInput_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the calibration label, input and unit enabled only while the box is ticked; the
        /// designer starts them disabled.
        /// </summary>
        private void CB_CalPressure_CheckedChanged(object sender, EventArgs e)
        {
            if (CB_CalPressure.Checked)
            {
                L_PressureCal.Enabled = true;
                TB_PressureInput.Enabled = true;
                L_PressureUnit.Enabled = true;
            }
            else
            {
                L_PressureCal.Enabled = false;
                TB_PressureInput.Enabled = false;
                L_PressureUnit.Enabled = false;
            }
        }
    }
}
