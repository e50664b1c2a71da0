/*
 * Hosts one sensor panel in a fixed-size window and drives the STM32 programmer CLI on its behalf.
 * When the window is first shown it awaits an update check whose source comes from app settings.
 * TestSTLinkConnectionAsync runs the CLI once against the SWD port and turns its output into a
 * device description. FlashSensor starts a programmer process and disables the window.
 * Flash_Exited matches the handler FlashSensor expects: it re-enables the window, reports the exit
 * code and disposes the process.
 */
using System.Configuration;
using System.Diagnostics;

namespace NMEA2000_Configurator
{
    public partial class Form1 : Form
    {
        GUI_SES_EV_2K _sensorPanel;

        public Form1()
        {
            InitializeComponent();

            // The panel receives this form and joins its Controls, so its controls can be found by
            // name from the form.
            _sensorPanel = new GUI_SES_EV_2K(this);
            Controls.Add(_sensorPanel);
        }

        private async void Form1_Shown(object sender, EventArgs e)
        {
            // Being async void, any exception from the awaited update is raised on the UI thread,
            // since no Task holds it.
            await Program.UpdateMyApp(this, ConfigurationManager.AppSettings["UpdateSource"]);
        }

        /// <summary>
        /// Substring throws if the panel's name is shorter than "GUI_".
        /// </summary>
        public void GetSensorName()
        {
            // The panel is named after its sensor: GUI_SES_EV_2K hosts the SES-EV-2K.
            Text = "NMEA2000 Configurator - " + _sensorPanel.Name.Substring("GUI_".Length).Replace('_', '-');
        }

        public async Task<List<string>> TestSTLinkConnectionAsync(string[] expectedDevices)
        {
            // BaseDirectory is joined by plain concatenation, so it must end with a separator.
            var stCli = AppDomain.CurrentDomain.BaseDirectory + "FlashUtilities\\STM32_Programmer\\STM32_Programmer_CLI.exe";
            string output = await Task.Run(() =>
            {
                using (var process = Process.Start(new ProcessStartInfo(stCli, "-c port=swd") { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true }))
                {
                    // Reading all output before WaitForExit keeps a full pipe buffer from stalling
                    // the child.
                    string text = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return text;
                }
            });

            // The CLI prints "Name : value" lines; the one target answers by its device ID and name.
            var device = output.Split('\n').Select(line => line.Split(new[] { ':' }, 2))
                .Where(pair => pair.Length == 2 && (pair[0].Trim() == "Device ID" || pair[0].Trim() == "Device name"))
                .Select(pair => pair[1].Trim()).ToList();
            // With output "Device ID : 0x467" and "Device name : STM32G0B1/G0C1" and "0x467"
            // expected, this returns {"0x467 STM32G0B1/G0C1"}. An error run prints neither line
            // and gives an empty list.
            return device.Any(expectedDevices.Contains) ? new List<string> { string.Join(" ", device) } : new List<string>();
        }

        public void FlashSensor(string fileName, string arguments, EventHandler exited)
        {
            // EnableRaisingEvents is needed for Exited to fire at all, and SynchronizingObject
            // raises it on the UI thread so the handler can touch controls.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true },
                EnableRaisingEvents = true,
                SynchronizingObject = this
            };
            process.Exited += exited;
            // If Start throws, Enabled has not been cleared yet, so the window stays usable.
            process.Start();
            // Like UpdateMyApp, the window takes no input while the programmer works.
            Enabled = false;
        }

        public void Flash_Exited(object sender, EventArgs e)
        {
            var process = (Process)sender;
            Enabled = true;
            if (process.ExitCode == 0)
                MessageBox.Show(this, "Sensor programmed", "Send", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "Programming failed, the programmer exited with code " + process.ExitCode, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // ExitCode is read before Dispose, which would otherwise make it unavailable.
            process.Dispose();
        }
    }
}
