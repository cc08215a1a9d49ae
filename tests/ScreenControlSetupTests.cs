/*
 * Drives the plug-in's setup dialog as a user would, then checks the settings file through
 * PluginHost. Open builds a fresh dialog on a chosen tab, shows it and pumps events so its load
 * handlers have run before any control is read. Find looks controls up by name anywhere in the
 * form. The first test covers loading with corrections, cancel leaving the file unchanged, save
 * writing corrected values, and a malformed file; the second covers when the speech grammar file
 * is written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScreenControlPlugin;
using Xunit;

public class ScreenControlSetupTests
{
    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches nested containers too; a missing name fails with an index error rather than
        // returning null.
        return (T)form.Controls.Find(name, true)[0];
    }

    static ScreenControlSetup Open(string tab = "tabPage_ScreenJumpSettings")
    {
        ScreenControlSetup setup = new ScreenControlSetup();
        // The tab is chosen before Show, so the dialog first appears on the page under test.
        Find<TabControl>(setup, "tab_Main").SelectedTab = Find<TabPage>(setup, tab);
        setup.Show();
        TestHost.Pump();
        return setup;
    }

    [Fact]
    public void LoadCorrectSaveAndCancel()
    {
        // These values are corrected on load: a timeout of 90 comes back as 5, and the screen list
        // keeps 35 and 7975 while dropping 0, abc and 200000.
        PluginHost.WriteSettings("ScreenJumpEnabled=yes", "ScreenJumpTimeout=90", "ScreenJumpScreenListPrevention=35;0;abc;200000;7975",
                      "DefaultBrightnessLevel=0", "TVDeviceType=0", "TVDeviceIPAddress=192.168.1.20");
        // The raw text is kept so that the cancel below can be checked byte for byte.
        string saved = File.ReadAllText(PluginHost.SettingsFile);

        ScreenControlSetup setup = Open();
        Assert.True(Find<CheckBox>(setup, "checkbox_ScreenJumpControlEnabled").Checked);
        Assert.Equal(5, Find<NumericUpDown>(setup, "numeric_ScreenJumpTimeout").Value);
        Assert.Equal("35;7975", Find<TextBox>(setup, "textbox_ScreenJumpScreenListPrevention").Text);
        Assert.Equal(0, Find<TrackBar>(setup, "trackbar_PowerBrightnessDefaultLevel").Value);
        Assert.Equal("20", Find<TextBox>(setup, "textbox_SettingsTVDeviceIPAddressPart4").Text);
        // An unsaved change, which Cancel must discard.
        Find<CheckBox>(setup, "checkbox_ScreenJumpControlEnabled").Checked = false;
        Find<Button>(setup, "button_CancelScreenJump").PerformClick();
        TestHost.Pump();
        Assert.Equal(saved, File.ReadAllText(PluginHost.SettingsFile));

        setup = Open();
        // On save, 100001 is dropped just as 200000 was on load, leaving "1;34".
        Find<TextBox>(setup, "textbox_ScreenJumpScreenListPrevention").Text = "1;100001;34";
        Find<Button>(setup, "button_SaveScreenJump").PerformClick();
        TestHost.Pump();
        Assert.Equal("yes", PluginHost.Setting("ScreenJumpEnabled"));
        // The saved timeout is the corrected 5, not the 90 written at first.
        Assert.Equal("5", PluginHost.Setting("ScreenJumpTimeout"));
        Assert.Equal("1;34", PluginHost.Setting("ScreenJumpScreenListPrevention"));
        Assert.Equal("0", PluginHost.Setting("DefaultBrightnessLevel"));
        Assert.Equal("192.168.1.20", PluginHost.Setting("TVDeviceIPAddress"));

        // A malformed file: the dialog opens with its own message, closed here as a user would.
        File.WriteAllText(PluginHost.SettingsFile, "<profile><section name=\"ScreenControl\">");
        string message = null;
        // A Windows Forms timer ticks on this thread's message loop, which keeps running while a
        // modal box is open, so the tick can read and close that box.
        Timer answer = new Timer { Interval = 200 };
        answer.Tick += (sender, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (box != null)
            {
                message = box.Text;
                box.Close();
            }
        };
        answer.Start();
        setup = Open();
        answer.Stop();
        Assert.Equal("ScreenControl", message);
        // The dialog still opens after the message is dismissed.
        Assert.True(setup.Visible);
        // Closed, so no window of this test lies under the pointer when later tests hide theirs.
        setup.Close();
    }

    [Fact]
    public void GrammarWrittenForEnabledSpeech()
    {
        // With no entries, speech control starts disabled, so the first save must not create the
        // grammar.
        PluginHost.WriteSettings();
        string grammar = Path.Combine(TestHost.BaseFolder, "language", "ScreenControl", "grammar_en-US.xml");
        File.Delete(grammar);

        ScreenControlSetup setup = Open("tabPage_SpeechSettings");
        Find<TextBox>(setup, "textbox_SpeechListeningCommand").Text = "listen";
        Find<Button>(setup, "button_SaveSpeechRecognition").PerformClick();
        TestHost.Pump();
        Assert.False(File.Exists(grammar));

        // The listening command is stored even though no grammar was written.
        Assert.Equal("listen", PluginHost.Setting("SpeechRecognitionListeningCommand0"));

        setup = Open("tabPage_SpeechSettings");
        Find<CheckBox>(setup, "checkbox_SpeechControlEnabled").Checked = true;
        Find<TextBox>(setup, "textbox_SpeechListeningCommand").Text = "listen";
        Find<ComboBox>(setup, "combobox_SpeechNavigation").SelectedIndex = 1;
        Find<TextBox>(setup, "textbox_SpeechNavigationCommand").Text = "go down";
        ComboBox plugins = Find<ComboBox>(setup, "combobox_SpeechPluginName");
        plugins.SelectedIndex = plugins.Items.IndexOf("WorldWeather");
        // Choosing a plug-in by name fills in its ID.
        Assert.Equal("7977", Find<TextBox>(setup, "textbox_SpeechPluginID").Text);
        Find<TextBox>(setup, "textbox_SpeechPluginCommand").Text = "weather";
        Find<Button>(setup, "button_SaveSpeechRecognition").PerformClick();
        TestHost.Pump();

        string text = File.ReadAllText(grammar);
        Assert.Contains("xml:lang=\"en-US\"", text);
        Assert.Contains("<item>listen</item>", text);
        Assert.Contains("<item>go down</item>", text);
        Assert.Contains("<item>weather</item>", text);
        Assert.Equal("go down", PluginHost.Setting("SpeechRecognitionNavigationCommand1"));
        // A plug-in command is stored as phrase, ID and name joined by commas, and navigation item
        // 1 gets its own numbered key.
        Assert.Equal("weather,7977,WorldWeather", PluginHost.Setting("SpeechRecognitionPluginCommand0"));
    }
}
