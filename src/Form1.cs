/*
 * Patches an embedded bootloader image with partition sizes the user picks, then flashes it to a
 * phone using adb and fastboot from a platform-tools folder. Choosing a system or data size runs
 * one of two calculations. Each sets four shared size fields and keeps both combo boxes on the
 * same index. The save and flash handlers then write those fields into a copy of the image at
 * fixed offsets. Flashing, restoring, wiping and rebooting each first ask adb to reboot the device
 * into its bootloader, then run fastboot through one reused Process whose exit code decides the
 * message shown.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BrataTec.Properties;




namespace BrataTec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Paired by index with DataValues: the system size rises by 10 as the data size falls by
        /// 10, so index i in both arrays gives the same layout in the two calculations below.
        /// </summary>
        int[] SystemValues = new int[] {100,110,120,130,140,150,160,170,180,190,200,210,220,230,240,250};
        int[] DataValues   = new int[]{ 284,274,264,254,244,234,224,214,204,194,184,174,164,154,144,134};
        int[] CacheValues  = new int[] { 64,54,44};

        /// <summary>
        /// Shared state set by CalculateBySystem or CalculateByData and read by the patching code.
        /// Across every listed size these values stay below 2700, so the two low bytes written for
        /// each one hold the whole value.
        /// </summary>
        int UserSystemSize;
        int DRMOffset;
        int UserDataStart;
        int UserDataSize;

        /// <summary>
        /// Relative path under platform-tools, set by the save, flash and restore handlers and read
        /// by FlashBootloader, so it must be assigned before any flash.
        /// </summary>
        string BootloaderFileName;

        /// <summary>
        /// One Process object is reused for every fastboot command; only its Arguments change
        /// between runs.
        /// </summary>
        Process Fastboot;

        public Form1()
        {
            InitializeComponent();
            FillDefaultValues();
        }

        private void FillDefaultValues()
        {
            for (int i = 0; i < SystemValues.Length; i++)
            {
                cb_SystemSize.Items.Add(SystemValues[i]);
            }

            // Index 5 selects system 150, and the same index in the data list selects 234, which
            // is its matching pair.
            cb_SystemSize.SelectedIndex = 5;

            for (int i = 0; i < DataValues.Length; i++)
            {
                cb_DataSize.Items.Add(DataValues[i]);
            }

            cb_DataSize.SelectedIndex = 5;

            for (int i = 0; i < CacheValues.Length; i++)
            {
                cb_CacheSize.Items.Add(CacheValues[i]);
            }

            cb_CacheSize.SelectedIndex = 0;

            cb_SystemSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_DataSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_CacheSize.DropDownStyle = ComboBoxStyle.DropDownList;
            // Setting Checked to true raises CheckedChanged, and that handler disables the cache
            // combo box.
            chb_CacheLocker.Checked = true;
            chb_CacheLocker.Enabled = false;

            Fastboot = new Process();
            Fastboot.StartInfo.FileName = Path.GetFullPath("platform-tools/fastboot.exe");
            Fastboot.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Fastboot.StartInfo.CreateNoWindow = true;
            // Runs the first calculation so the size fields hold values before any button is used.
            CalculateBySystem(SystemValues[cb_SystemSize.SelectedIndex]);
        }

        private void btSaveResult_Click(object sender, EventArgs e)
        {
            // For index 5 this gives appsboot_150_234_64.mbn.
            BootloaderFileName = "appsboot_" + SystemValues[cb_SystemSize.SelectedIndex] + "_" + DataValues[cb_DataSize.SelectedIndex] + "_64.mbn";
            BootloaderFileName = "platform-tools/" + BootloaderFileName;
            FileStream fileStream = new FileStream(BootloaderFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write);
            // The embedded resource is the base image; only the fields patched below differ from
            // it.
            byte[] image = BrataTec.Properties.Resources.appsboot_150;
            fileStream.Write(image, 0, image.Length);
            fileStream.Flush();
            BinaryWriter bw = new BinaryWriter(fileStream);
            bw.Seek(0x61C4, SeekOrigin.Begin);
            // Only the low byte is written; every entry in SystemValues fits in one byte.
            bw.Write(BitConverter.GetBytes(SystemValues[cb_SystemSize.SelectedIndex])[0]);

            bw.Seek(0xA430, SeekOrigin.Begin);
            // BitConverter returns bytes in machine order, so on little-endian Windows these two
            // writes store the value's low 16 bits, low byte first.
            bw.Write(BitConverter.GetBytes(UserSystemSize)[0]);      //user_data_offset
            bw.Write(BitConverter.GetBytes(UserSystemSize)[1]);

            bw.Seek(0xA44C, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(DRMOffset)[0]);           //drm_offset
            bw.Write(BitConverter.GetBytes(DRMOffset)[1]);

            bw.Seek(0xA46C, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(UserDataStart)[0]);       //userdata_start_address
            bw.Write(BitConverter.GetBytes(UserDataStart)[1]);

            bw.Seek(0xA470, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(UserDataSize)[0]);        //userdata_size
            bw.Write(BitConverter.GetBytes(UserDataSize)[1]);

            bw.Close();
            MessageBox.Show(Path.GetFullPath(BootloaderFileName) + "\n" + "\n" + "File is saved!");
        }

        private void btFlashResult_Click(object sender, EventArgs e)
        {
            BootloaderFileName = "appsboot_" + SystemValues[cb_SystemSize.SelectedIndex] + "_" + DataValues[cb_DataSize.SelectedIndex] + "_64.mbn";
            BootloaderFileName = "platform-tools/" + BootloaderFileName;
            FileStream fileStream = new FileStream(BootloaderFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write);
            byte[] image = BrataTec.Properties.Resources.appsboot_150;
            fileStream.Write(image, 0, image.Length);
            fileStream.Flush();
            BinaryWriter bw = new BinaryWriter(fileStream);
            bw.Seek(0x61C4, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(SystemValues[cb_SystemSize.SelectedIndex])[0]);

            bw.Seek(0xA430, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(UserSystemSize)[0]);      //user_data_offset
            bw.Write(BitConverter.GetBytes(UserSystemSize)[1]);

            bw.Seek(0xA44C, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(DRMOffset)[0]);           //drm_offset
            bw.Write(BitConverter.GetBytes(DRMOffset)[1]);

            bw.Seek(0xA46C, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(UserDataStart)[0]);       //userdata_start_address
            bw.Write(BitConverter.GetBytes(UserDataStart)[1]);

            bw.Seek(0xA470, SeekOrigin.Begin);
            bw.Write(BitConverter.GetBytes(UserDataSize)[0]);        //userdata_size
            bw.Write(BitConverter.GetBytes(UserDataSize)[1]);

            bw.Close();

            // The patched file is written before this prompt, so it stays on disk even if the user
            // cancels.
            if (MessageBox.Show ("Are you sure to flash a new bootloader?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                RebootToBootloader();
                FlashBootloader();
                // ExitCode can be read here because FlashBootloader waits for fastboot to exit.
                if (Fastboot.ExitCode != 0)
                {
                    MessageBox.Show("Failed!" + "\n" + "\n" + "fastboot exited with code " + Fastboot.ExitCode);
                    return;
                }
                MessageBox.Show("Done!"+"\n" + "\n" + "Now you should wipe your data" + "\n" + "and flash a new ROM");
            }
        }

        private void btRestoreLG_Click(object sender, EventArgs e)
        {
            // Restoring writes the unmodified resource under a fixed name and then flashes it the
            // same way as a patched image.
            BootloaderFileName = "platform-tools/appsboot.mbn";
            FileStream fileStream = new FileStream(BootloaderFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write);
            byte[] image = BrataTec.Properties.Resources.appsboot_original;
            fileStream.Write(image, 0, image.Length);
            fileStream.Flush();
            fileStream.Close();
            if (MessageBox.Show("Are you sure that you want switch to default bootloader?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                RebootToBootloader();
                FlashBootloader();
                if (Fastboot.ExitCode != 0)
                {
                    MessageBox.Show("Failed!" + "\n" + "\n" + "fastboot exited with code " + Fastboot.ExitCode);
                    return;
                }
                MessageBox.Show("Done!"+"\n" + "\n" + "Now you should wipe your data" + "\n" + "or flash a new KDZ");
            }
        }

        private void chb_CacheLocker_CheckedChanged(object sender, EventArgs e)
        {
            // The cache size can be chosen only while the box is unchecked.
            cb_CacheSize.Enabled = (!chb_CacheLocker.Checked);
        }

        private void cb_SystemSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CalculateBySystem(SystemValues[cb_SystemSize.SelectedIndex]);
        }

        private void cb_DataSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CalculateByData(DataValues[cb_DataSize.SelectedIndex]);
        }

        private void cb_CacheSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CalculateByCache(CacheValues[cb_CacheSize.SelectedIndex]);
        }

        private void CalculateBySystem(int systemSize)
        {
            // Example: system 150 gives UserSystemSize 1200, UserDataSize 3701 - 1833 = 1868,
            // DRMOffset 1811 and UserDataStart 1833.
            UserSystemSize = 8 * (systemSize);
            UserDataSize = 3701 - (633 + UserSystemSize);
            DRMOffset = 611 + UserSystemSize;
            UserDataStart = DRMOffset + 22;
            // Setting SelectedIndex from code doesn't raise SelectionChangeCommitted, so this line
            // doesn't call CalculateByData back.
            cb_DataSize.SelectedIndex = cb_SystemSize.SelectedIndex;
        }

        private void CalculateByData(int dataSize)
        {
            // Inverse of CalculateBySystem: data 234 gives UserDataSize 1868 and UserSystemSize
            // 3701 - 2501 = 1200, the same layout as system 150.
            UserSystemSize = 3701 - (633 + 8 * dataSize -4);
            UserDataSize = 8 * dataSize - 4;
            DRMOffset = 611 + UserSystemSize;
            UserDataStart = DRMOffset + 22;
            cb_SystemSize.SelectedIndex = cb_DataSize.SelectedIndex;
        }

        private void CalculateByCache(int cacheSize)
        {

        }

        public void RebootToBootloader()
        {
            // adb is started and its Process object is disposed without waiting; disposing
            // releases the handle but doesn't stop adb.
            Process RebootADB = new Process();
            RebootADB.StartInfo.FileName = Path.GetFullPath("platform-tools/adb.exe");
            RebootADB.StartInfo.Arguments = "reboot bootloader";
            RebootADB.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            RebootADB.Start();
            RebootADB.Dispose();
        }

        public void FlashBootloader()
        {
            // The path is made absolute because fastboot is given the file name as an argument, and
            // quoted so that a folder name with spaces stays one argument.
            Fastboot.StartInfo.Arguments = "flash APPSBL \"" + Path.GetFullPath(BootloaderFileName) + "\"";
            // The caller reads Fastboot.ExitCode afterwards, which is valid only because of the
            // wait that follows.
            Fastboot.Start();
            Fastboot.WaitForExit();
        }

        public void FastbootReboot()
        {
            // Nothing waits for this run; the application exits right after fastboot starts.
            Fastboot.StartInfo.Arguments = "reboot";
            Fastboot.Start();
            Application.Exit();
        }

        public void FastbootWipe()
        {
            // -w is fastboot's wipe option. Unlike the reboot command, this run is waited on so
            // its exit code can be reported.
            Fastboot.StartInfo.Arguments = "-w";
            Fastboot.Start();
            Fastboot.WaitForExit();
            if (Fastboot.ExitCode != 0)
            {
                MessageBox.Show("Failed!" + "\n" + "\n" + "fastboot exited with code " + Fastboot.ExitCode);
                return;
            }
            MessageBox.Show("Done!" + "\n" + "\n" + "All user data is wiped.");
        }

        private void btWipeData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The device is first sent to its bootloader, because the wipe runs through
                // fastboot.
                RebootToBootloader();
                FastbootWipe();
            }
        }

        private void btReboot_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Reboot device?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Both steps run in order: adb moves the device to its bootloader, then fastboot
                // reboots it and the application closes.
                RebootToBootloader();
                FastbootReboot();
            }
        }


    }
}
