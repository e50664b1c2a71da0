/*
 * Runs Velopack's startup handling, then opens the main form. It also offers an update routine
 * that checks a release source and asks the user before installing. While the check runs, a
 * modeless dialog stays on screen and the main form is disabled. An accepted update is downloaded,
 * then applied with a restart.
 */
using Velopack;
using Velopack.Sources;

namespace NMEA2000_Configurator
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Placed before any UI is created so Velopack's install and update hooks can run
            // first.
            VelopackApp.Build().Run();

            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }

        public static async Task UpdateMyApp(Form mainForm, string url)
        {
            Form waitForm = new Form()
            {
                Text = "Updating",
                Width = 380,
                Height = 120,
                StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true
            };

            // Disposing the wait form also disposes the label added to it.
            using (waitForm)
            {
                Label label = new()
                {
                    AutoSize = false,
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Text = "Searching for update..."
                };
                waitForm.Controls.Add(label);

                // Blocks input to the main form during the awaits; the finally block always
                // re-enables it.
                mainForm.Enabled = false;

                try
                {
                    waitForm.Show(mainForm);
                    // Forces a paint right away, since the following await can delay normal
                    // message handling before the form is drawn.
                    waitForm.Refresh();

                    var mgr = new UpdateManager(url);

                    var newVersion = await mgr.CheckForUpdatesAsync();
                    // A null result means no newer version was found at the source.
                    if (newVersion == null)
                    {
                        waitForm.Hide();
                        return;
                    }

                    // Hidden before the message box so the topmost wait dialog does not cover the
                    // question.
                    waitForm.Hide();

                    // ask user if they want to update
                    var result = MessageBox.Show(mainForm, "A new version is available.\r\n" +
                            "Do you want to update it?",
                                       "Updating", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    // Anything but Yes leaves the update undone; the finally block still closes
                    // the dialog.
                    if (result != DialogResult.Yes)
                    {
                        return;
                    }

                    // download new version
                    label.Text = "Downloading and installing, wait...";
                    waitForm.Show(mainForm);
                    waitForm.Refresh();

                    // Must finish before applying, because applying uses the downloaded package
                    // for this version.
                    await mgr.DownloadUpdatesAsync(newVersion);

                    // install new version and restart app
                    mgr.ApplyUpdatesAndRestart(newVersion);
                }
                catch (Exception ex)
                {
                    waitForm.Hide();
                    MessageBox.Show(mainForm, "Failed to update:\r\n" + ex.Message, "Updating", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    mainForm.Enabled = true;
                    // Closing an already disposed form would throw, so the state is checked first.
                    if (!waitForm.IsDisposed)
                    {
                        waitForm.Close();
                    }
                }
            }
        }
    }
}
