namespace BrataTec
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_SystemSize = new System.Windows.Forms.ComboBox();
            this.cb_DataSize = new System.Windows.Forms.ComboBox();
            this.cb_CacheSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btFlashResult = new System.Windows.Forms.Button();
            this.btRestoreLG = new System.Windows.Forms.Button();
            this.btSaveResult = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chb_CacheLocker = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btWipeData = new System.Windows.Forms.Button();
            this.btReboot = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_SystemSize
            // 
            this.cb_SystemSize.FormattingEnabled = true;
            this.cb_SystemSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_SystemSize.Location = new System.Drawing.Point(18, 37);
            this.cb_SystemSize.Name = "cb_SystemSize";
            this.cb_SystemSize.Size = new System.Drawing.Size(82, 21);
            this.cb_SystemSize.TabIndex = 0;
            this.cb_SystemSize.SelectionChangeCommitted += new System.EventHandler(this.cb_SystemSize_SelectionChangeCommitted);
            // 
            // cb_DataSize
            // 
            this.cb_DataSize.FormattingEnabled = true;
            this.cb_DataSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_DataSize.Location = new System.Drawing.Point(106, 37);
            this.cb_DataSize.Name = "cb_DataSize";
            this.cb_DataSize.Size = new System.Drawing.Size(86, 21);
            this.cb_DataSize.TabIndex = 0;
            this.cb_DataSize.SelectionChangeCommitted += new System.EventHandler(this.cb_DataSize_SelectionChangeCommitted);
            // 
            // cb_CacheSize
            // 
            this.cb_CacheSize.FormattingEnabled = true;
            this.cb_CacheSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_CacheSize.Location = new System.Drawing.Point(198, 37);
            this.cb_CacheSize.Name = "cb_CacheSize";
            this.cb_CacheSize.Size = new System.Drawing.Size(85, 21);
            this.cb_CacheSize.TabIndex = 0;
            this.cb_CacheSize.SelectionChangeCommitted += new System.EventHandler(this.cb_CacheSize_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(103, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Data size:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "System size:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(195, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Cache size:";
            // 
            // btFlashResult
            // 
            this.btFlashResult.Location = new System.Drawing.Point(158, 64);
            this.btFlashResult.Name = "btFlashResult";
            this.btFlashResult.Size = new System.Drawing.Size(125, 24);
            this.btFlashResult.TabIndex = 2;
            this.btFlashResult.Text = "Flash new bootloader";
            this.btFlashResult.UseVisualStyleBackColor = true;
            this.btFlashResult.Click += new System.EventHandler(this.btFlashResult_Click);
            // 
            // btRestoreLG
            // 
            this.btRestoreLG.Location = new System.Drawing.Point(18, 163);
            this.btRestoreLG.Name = "btRestoreLG";
            this.btRestoreLG.Size = new System.Drawing.Size(265, 24);
            this.btRestoreLG.TabIndex = 2;
            this.btRestoreLG.Text = "Remove fastboot and recovery";
            this.btRestoreLG.UseVisualStyleBackColor = true;
            this.btRestoreLG.Click += new System.EventHandler(this.btRestoreLG_Click);
            // 
            // btSaveResult
            // 
            this.btSaveResult.Location = new System.Drawing.Point(18, 64);
            this.btSaveResult.Name = "btSaveResult";
            this.btSaveResult.Size = new System.Drawing.Size(127, 24);
            this.btSaveResult.TabIndex = 2;
            this.btSaveResult.Text = "Save new bootloader";
            this.btSaveResult.UseVisualStyleBackColor = true;
            this.btSaveResult.Click += new System.EventHandler(this.btSaveResult_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 206);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Note: your phone must be connected before you flash,";
            // 
            // chb_CacheLocker
            // 
            this.chb_CacheLocker.AutoSize = true;
            this.chb_CacheLocker.Location = new System.Drawing.Point(269, 18);
            this.chb_CacheLocker.Name = "chb_CacheLocker";
            this.chb_CacheLocker.Size = new System.Drawing.Size(15, 14);
            this.chb_CacheLocker.TabIndex = 4;
            this.chb_CacheLocker.UseVisualStyleBackColor = true;
            this.chb_CacheLocker.CheckedChanged += new System.EventHandler(this.chb_CacheLocker_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(44, 223);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(162, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "installed adb and fastboot drivers";
            // 
            // btWipeData
            // 
            this.btWipeData.Location = new System.Drawing.Point(18, 135);
            this.btWipeData.Name = "btWipeData";
            this.btWipeData.Size = new System.Drawing.Size(265, 24);
            this.btWipeData.TabIndex = 2;
            this.btWipeData.Text = "Wipe data";
            this.btWipeData.UseVisualStyleBackColor = true;
            this.btWipeData.Click += new System.EventHandler(this.btWipeData_Click);
            // 
            // btReboot
            // 
            this.btReboot.Location = new System.Drawing.Point(18, 105);
            this.btReboot.Name = "btReboot";
            this.btReboot.Size = new System.Drawing.Size(265, 24);
            this.btReboot.TabIndex = 2;
            this.btReboot.Text = "Reboot device";
            this.btReboot.UseVisualStyleBackColor = true;
            this.btReboot.Click += new System.EventHandler(this.btReboot_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 241);
            this.Controls.Add(this.chb_CacheLocker);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btReboot);
            this.Controls.Add(this.btWipeData);
            this.Controls.Add(this.btRestoreLG);
            this.Controls.Add(this.btSaveResult);
            this.Controls.Add(this.btFlashResult);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_CacheSize);
            this.Controls.Add(this.cb_DataSize);
            this.Controls.Add(this.cb_SystemSize);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Swift bootloader tools by @Ralnedor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ComboBox cb_SystemSize;
        private System.Windows.Forms.ComboBox cb_DataSize;
        private System.Windows.Forms.ComboBox cb_CacheSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btFlashResult;
        private System.Windows.Forms.Button btRestoreLG;
        private System.Windows.Forms.Button btSaveResult;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chb_CacheLocker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btWipeData;
        private System.Windows.Forms.Button btReboot;
    }
}
