/*
 * Tests drive Form1 through its own controls in a fresh temp folder that holds copies of the
 * output folder's platform-tools files. The constructor builds that folder, makes it the current
 * directory and shows the form, and Dispose undoes all three. Pick, Click and WaitForLog act as
 * the user and wait for the device log, and Expected rebuilds the image bytes a save should
 * produce. Parallel runs are turned off because the current directory is shared by the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrataTec.Tests
{
    /// <summary>
    /// Drives Form1 through its own controls in a working folder that holds a copy of the
    /// device stand-in from stubs/platform-tools, so a run leaves the repo clean. The folder's
    /// name holds a space, as a user's folder may.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        readonly string OldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The GUID in "N" format gives 32 hex digits, and xUnit makes a new instance for each
        /// test, so every test gets its own folder.
        /// </summary>
        readonly string WorkDirectory = Path.Combine(Path.GetTempPath(), "bratatec " + Guid.NewGuid().ToString("N"));
        readonly string Tools;
        Form1 Form;

        public Form1Tests()
        {
            Tools = Path.Combine(WorkDirectory, "platform-tools");
            Directory.CreateDirectory(Tools);
            // Copies each file from the test output's platform-tools folder. Tests that change a
            // tool, such as the fastboot failure test, only touch these copies.
            foreach (string tool in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform-tools")))
            {
                File.Copy(tool, Path.Combine(Tools, Path.GetFileName(tool)));
            }
            // Switched before the form is built. The asserts expect the form's files under this
            // folder's platform-tools.
            Environment.CurrentDirectory = WorkDirectory;
            Form = new Form1();
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
            // The old directory is restored before the delete, because Windows will not delete a
            // process's current directory.
            Environment.CurrentDirectory = OldDirectory;
            Directory.Delete(WorkDirectory, true);
        }

        [Fact]
        public void StartFillsTheListsAndLocksTheCache()
        {
            ComboBox system = Find<ComboBox>("cb_SystemSize");
            ComboBox data = Find<ComboBox>("cb_DataSize");
            ComboBox cache = Find<ComboBox>("cb_CacheSize");
            Assert.Equal(16, system.Items.Count);
            Assert.Equal(16, data.Items.Count);
            // The cache list holds three fixed sizes, and the locked checkbox keeps it at 64.
            Assert.Equal(new object[] { 64, 54, 44 }, cache.Items.Cast<object>());
            Assert.Equal(150, system.SelectedItem);
            Assert.Equal(234, data.SelectedItem);
            Assert.Equal(64, cache.SelectedItem);
            Assert.False(cache.Enabled);
            Assert.True(Find<CheckBox>("chb_CacheLocker").Checked);
            Assert.False(Find<CheckBox>("chb_CacheLocker").Enabled);
        }

        [Fact]
        public void PickingOneSizeMovesTheOtherToItsPair()
        {
            // Index 10 of the system list is 200 (see the save theory), so data moves to 184.
            // Index 14 of the data list is 144, paired with 240. Each pair in these tests totals
            // 384.
            Pick("cb_SystemSize", 10);
            Assert.Equal(184, Find<ComboBox>("cb_DataSize").SelectedItem);
            Pick("cb_DataSize", 14);
            Assert.Equal(240, Find<ComboBox>("cb_SystemSize").SelectedItem);
        }

        [Theory]
        [InlineData(null, 0, 150, 234)]
        [InlineData("cb_SystemSize", 10, 200, 184)]
        [InlineData("cb_DataSize", 14, 240, 144)]
        public void SaveWritesThePatchedImage(string list, int index, int system, int data)
        {
            // A null list keeps the start sizes, 150 and 234.
            if (list != null)
            {
                Pick(list, index);
            }
            List<string> messages = Click("btSaveResult", DialogResult.OK);
            // For example, 200 and 184 give appsboot_200_184_64.mbn, and 64 is the locked cache
            // size.
            string image = Path.Combine(Tools, "appsboot_" + system + "_" + data + "_64.mbn");
            Assert.Equal(Expected(system), File.ReadAllBytes(image));
            Assert.Equal(new[] { image + "\n\nFile is saved!" }, messages);
        }

        [Fact]
        public void FlashWritesTheImageAndFlashesItOnlyAfterOk()
        {
            string image = Path.Combine(Tools, "appsboot_150_234_64.mbn");
            // Cancel still writes the image. The 500 ms pause gives a wrongly started tool time to
            // create device.log before the check.
            Click("btFlashResult", DialogResult.Cancel);
            Assert.Equal(Expected(150), File.ReadAllBytes(image));
            Thread.Sleep(500);
            Assert.False(File.Exists(Path.Combine(Tools, "device.log")));

            List<string> messages = Click("btFlashResult", DialogResult.OK);
            WaitForLog("adb reboot bootloader", "fastboot flash APPSBL " + image);
            Assert.Equal(Expected(150), File.ReadAllBytes(Path.Combine(Tools, "device", "APPSBL")));
            Assert.StartsWith("Done!", messages.Last());
        }

        [Fact]
        public void RemoveFlashesTheOriginalImage()
        {
            Click("btRestoreLG", DialogResult.OK);
            string image = Path.Combine(Tools, "appsboot.mbn");
            WaitForLog("adb reboot bootloader", "fastboot flash APPSBL " + image);
            byte[] original = (byte[])Resources().GetObject("appsboot_original");
            Assert.Equal(original, File.ReadAllBytes(image));
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(Tools, "device", "APPSBL")));
        }

        [Fact]
        public void WipeRunsOnlyAfterOk()
        {
            Click("btWipeData", DialogResult.Cancel);
            Thread.Sleep(500);
            Assert.False(File.Exists(Path.Combine(Tools, "device.log")));

            List<string> messages = Click("btWipeData", DialogResult.OK);
            WaitForLog("adb reboot bootloader", "fastboot -w");
            Assert.EndsWith("All user data is wiped.", messages.Last());
        }

        [Theory]
        [InlineData("btFlashResult")]
        [InlineData("btRestoreLG")]
        [InlineData("btWipeData")]
        public void AFastbootErrorIsShownAsFailed(string button)
        {
            // Replaces the copied fastboot with a script that exits with code 1.
            File.WriteAllText(Path.Combine(Tools, "fastboot.exe"), "#!/bin/sh\nexit 1\n");
            List<string> messages = Click(button, DialogResult.OK);
            Assert.Equal("Failed!\n\nfastboot exited with code 1", messages.Last());
        }

        [Fact]
        public void RebootRunsFastbootRebootAndExits()
        {
            Click("btReboot", DialogResult.OK);
            WaitForLog("adb reboot bootloader", "fastboot reboot");
            // After the reboot, the form is expected to close itself.
            Assert.True(Form.IsDisposed);
        }

        T Find<T>(string name) where T : Control
        {
            // Controls[name] searches only the form's direct children. A wrong type makes the cast
            // throw.
            return (T)Form.Controls[name];
        }

        /// <summary>Picks an entry the way a user does, which commits the selection.</summary>
        void Pick(string list, int index)
        {
            ComboBox comboBox = Find<ComboBox>(list);
            comboBox.SelectedIndex = index;
            // Setting SelectedIndex does not raise SelectionChangeCommitted, so the protected
            // raiser is invoked through reflection.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(comboBox, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a button and answers each message box it shows; returns their texts.</summary>
        List<string> Click(string button, DialogResult answer)
        {
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, so it keeps running inside the modal loop
            // of each message box that PerformClick opens.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Any open form other than the main one is treated as a message box. Its text is
                // read from the private msgbox_text field.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                {
                    // The set keeps a box that is still closing from being read or answered twice.
                    if (answered.Add(box))
                    {
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            Find<Button>(button).PerformClick();
            // PerformClick returns only after the handler ends, so by then every box has been
            // answered.
            timer.Dispose();
            return messages;
        }

        /// <summary>adb is started without waiting, so each line is awaited rather than their order.</summary>
        void WaitForLog(params string[] lines)
        {
            string log = Path.Combine(Tools, "device.log");
            string[] logged = new string[0];
            // Polls up to 100 times at 100 ms, about 10 seconds. It stops as soon as every wanted
            // line has appeared anywhere in the log.
            for (int i = 0; i < 100 && !lines.All(logged.Contains); i++)
            {
                Thread.Sleep(100);
                logged = File.Exists(log) ? File.ReadAllLines(log) : logged;
            }
            // Passes when every wanted line is in the logged set. Order and extra lines are
            // ignored.
            Assert.Subset(new HashSet<string>(logged), new HashSet<string>(lines));
        }

        static ResourceManager Resources()
        {
            return new ResourceManager("BrataTec.Properties.Resources", typeof(Form1).Assembly);
        }

        /// <summary>The appsboot_150 image with the layout for the given system size.</summary>
        static byte[] Expected(int system)
        {
            byte[] image = (byte[])Resources().GetObject("appsboot_150");
            // The system size goes in as one byte, so 150 is stored as 0x96.
            image[0x61C4] = (byte)system;
            // Pairs of offset and value. For 150 the values are 1200, 1811, 1833 and 1868.
            int[] fields = { 0xA430, 8 * system, 0xA44C, 611 + 8 * system, 0xA46C, 633 + 8 * system, 0xA470, 3701 - 633 - 8 * system };
            for (int i = 0; i < fields.Length; i += 2)
            {
                // Each value is written little-endian. For example, 1200 (0x04B0) becomes 0xB0
                // then 0x04, and bits above 16 are dropped.
                image[fields[i]] = (byte)fields[i + 1];
                image[fields[i] + 1] = (byte)(fields[i + 1] >> 8);
            }
            return image;
        }
    }
}
