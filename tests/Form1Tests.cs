/*
 * Runs Form1 in-process on the test thread. Each test opens the window, pumps messages until the
 * start-up update check and connection check have finished, drives panel controls found by name,
 * then checks the recorded message boxes and the flash.txt left by the programmer. A WinForms
 * timer closes each box as it appears and records it. Tests run one at a time because they share
 * that flash file, the STM32_TARGET variable and the application's open forms.
 */
using System.Reflection;
using NMEA2000_Configurator;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The main window as Program.Main opens it, with the stand-in programmer and firmware beside the tests.
public class Form1Tests : IDisposable
{
    /// <summary>
    /// The programmer writes this file at the end of each run that succeeds, so its lines show what
    /// the last flash wrote.
    /// </summary>
    static readonly string FlashFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlashUtilities/STM32_Programmer/flash.txt");
    static readonly string Firmware = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlashUtilities/Firmware/SES-EV-2K/SES-EV-2K_v101.elf");

    // "Caption: text" of each message box, closed as soon as it opens so that none hangs a test.
    readonly List<string> boxes = new List<string>();
    /// <summary>
    /// Its ticks arrive through the message loop, and MessageBox.Show runs its own modal loop, so
    /// boxes are closed while they block.
    /// </summary>
    readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
    Form1 form;

    static Form1Tests()
    {
        // The test domain names its base folder without the trailing separator of a program's own
        // domain, which the program's paths rely on. This is Mono's AppDomainSetup, not a copy.
        var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
        // Runs once, before the first test, so Form1's BaseDirectory + "FlashUtilities\\..."
        // yields a valid path.
        setup.ApplicationBase += Path.DirectorySeparatorChar;
    }

    public Form1Tests()
    {
        // Awaits inside Form1, such as the one in Form1_Shown, then resume on this thread through
        // Pump's DoEvents rather than on the thread pool.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        closer.Tick += (s, e) =>
        {
            // ToList copies the matches first, because Close changes OpenForms during the loop.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        closer.Start();
    }

    public void Dispose()
    {
        closer.Dispose();
        form?.Dispose();
        // Clearing the variable gives the next test the default target 0x467.
        Environment.SetEnvironmentVariable("STM32_TARGET", null);
    }

    /// <summary>
    /// On timeout it returns without failing, and the asserts that follow report what went wrong.
    /// </summary>
    void Pump(Func<bool> done, int seconds = 20)
    {
        var until = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    // Shows the window and waits out the start-up update check and the connection check, which
    // leaves the stand-in's flash file behind.
    void Open()
    {
        form = new Form1();
        form.Show();
        Pump(() => boxes.Any(b => b.StartsWith("Updating:")));
        // The connection check shows no box on success, so a fixed three seconds stands in for a
        // completion signal.
        Pump(() => false, 3);
        // Each test then starts with no flash file, so anything found later came from its own
        // send.
        File.Delete(FlashFile);
    }

    /// <summary>
    /// Single throws when no control, or more than one, has the name; the search descends into the
    /// panel.
    /// </summary>
    T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    void Send()
    {
        Find<Button>("B_SendData").PerformClick();
        // Boxes keep entries from earlier sends, so on a repeated Send the box condition already
        // holds and only form.Enabled decides.
        Pump(() => form.Enabled && boxes.Any(b => b.StartsWith("Send:") || b.StartsWith("Error:")));
    }

    [Fact]
    public void Opens_with_the_panel_its_defaults_the_sensor_name_and_firmware_version()
    {
        Open();
        Assert.Equal("Main Cabin", Find<ComboBox>("CB_TempSource").Text);
        Assert.Equal("Inside", Find<ComboBox>("CB_RH_Source").Text);
        Assert.Equal("Atmospheric", Find<ComboBox>("CB_PressureSource").Text);
        Assert.Equal("Firmware: v1.0.1", Find<Label>("LB_FirmwareVersion").Text);
        // GetSensorName turns GUI_SES_EV_2K into SES-EV-2K for the title.
        Assert.EndsWith("SES-EV-2K", form.Text);
        Assert.DoesNotContain("Error: Unable to connect to sensor", boxes);
    }

    [Fact]
    public void Calibrate_pressure_enables_and_disables_the_calibration_field()
    {
        Open();
        var calibrate = Find<CheckBox>("CB_CalPressure");
        calibrate.Checked = true;
        Assert.True(Find<TextBox>("TB_PressureInput").Enabled);
        calibrate.Checked = false;
        Assert.False(Find<TextBox>("TB_PressureInput").Enabled);
    }

    [Fact]
    public void Update_check_without_an_installation_reports_the_failure_and_enables_the_window()
    {
        Open();
        Assert.StartsWith("Updating: Failed to update:", boxes.First());
        Assert.True(form.Enabled);
    }

    [Fact]
    public void No_target_on_the_probe_shows_unable_to_connect()
    {
        // Set before Open, so the connection check's CLI run finds no target and fails.
        Environment.SetEnvironmentVariable("STM32_TARGET", "none");
        Open();
        Assert.Contains("Error: Unable to connect to sensor", boxes);
    }

    [Fact]
    public void Send_with_the_defaults_flashes_the_firmware_and_the_config_word()
    {
        Open();
        Send();
        Assert.Contains("Send: Sensor programmed", boxes);
        var flash = File.ReadAllLines(FlashFile);
        Assert.EndsWith("SES-EV-2K_v101.elf", flash[0]);
        // With the defaults the config word is 262144, written as 0x00040000 at 0x0801FFF0.
        Assert.Equal(new[] { "0x0801FFF0=0x" + 262144.ToString("X8") }, flash.Skip(1));

        // A space in the firmware's path must reach the programmer as one argument.
        var spaced = Firmware.Replace(".elf", " copy.elf");
        File.Move(Firmware, spaced);
        try
        {
            Send();
        }
        finally
        {
            // Restoring in finally keeps the firmware in place for later tests even if Send
            // throws.
            File.Move(spaced, Firmware);
        }
        Assert.EndsWith("SES-EV-2K_v101 copy.elf", File.ReadAllLines(FlashFile)[0]);
    }

    [Fact]
    public void Send_with_a_calibration_writes_its_float_bits()
    {
        Open();
        Find<ComboBox>("CB_TempSource").SelectedIndex = 4;
        Find<ComboBox>("CB_RH_Source").Text = "Outside";
        Find<ComboBox>("CB_PressureSource").Text = "Steam";
        Find<CheckBox>("CB_CalPressure").Checked = true;
        Find<TextBox>("TB_PressureInput").Text = "1013,25";
        Send();
        Assert.Contains("Send: Sensor programmed", boxes);
        // The chosen sources raise the word by 0x102 to 0x00040102, and 1013.25 stored as a float
        // has the bits 0x447D5000.
        Assert.Equal(new[] { "0x0801FFF0=0x" + 262402.ToString("X8"), "0x0801FFF8=0x447D5000" }, File.ReadAllLines(FlashFile).Skip(1));

        // Unticked, the value still in the box is not flashed.
        Find<CheckBox>("CB_CalPressure").Checked = false;
        Send();
        Assert.Equal(new[] { "0x0801FFF0=0x" + 262402.ToString("X8") }, File.ReadAllLines(FlashFile).Skip(1));
    }

    [Fact]
    public void Send_refuses_a_bad_calibration_and_a_missing_firmware()
    {
        Open();
        Find<CheckBox>("CB_CalPressure").Checked = true;
        Find<TextBox>("TB_PressureInput").Text = "abc";
        Send();
        Assert.Contains("Error: Invalid pressure calibration value, please enter a valid number", boxes);

        File.Move(Firmware, Firmware + ".away");
        try
        {
            Send();
        }
        finally
        {
            File.Move(Firmware + ".away", Firmware);
        }
        Assert.Contains("Error: Firmware not found", boxes);
        // Open deleted the file, so its absence shows that no programmer run succeeded after the
        // refusals.
        Assert.False(File.Exists(FlashFile));
    }
}
