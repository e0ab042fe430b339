namespace MyScreenCap.Ctrl
{
    partial class HotKeyRegister
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkCtrl = new System.Windows.Forms.CheckBox();
            this.checkAlt = new System.Windows.Forms.CheckBox();
            this.checkShift = new System.Windows.Forms.CheckBox();
            this.cmbHotKey = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // checkCtrl
            // 
            this.checkCtrl.AutoSize = true;
            this.checkCtrl.Location = new System.Drawing.Point(3, 4);
            this.checkCtrl.Name = "checkCtrl";
            this.checkCtrl.Size = new System.Drawing.Size(43, 16);
            this.checkCtrl.TabIndex = 0;
            this.checkCtrl.Text = "Ctrl";
            this.checkCtrl.UseVisualStyleBackColor = true;
            this.checkCtrl.CheckedChanged += new System.EventHandler(this.HotKey_Changed);
            // 
            // checkAlt
            // 
            this.checkAlt.AutoSize = true;
            this.checkAlt.Location = new System.Drawing.Point(49, 4);
            this.checkAlt.Name = "checkAlt";
            this.checkAlt.Size = new System.Drawing.Size(39, 16);
            this.checkAlt.TabIndex = 1;
            this.checkAlt.Text = "Alt";
            this.checkAlt.UseVisualStyleBackColor = true;
            this.checkAlt.CheckedChanged += new System.EventHandler(this.HotKey_Changed);
            // 
            // checkShift
            // 
            this.checkShift.AutoSize = true;
            this.checkShift.Location = new System.Drawing.Point(91, 4);
            this.checkShift.Name = "checkShift";
            this.checkShift.Size = new System.Drawing.Size(49, 16);
            this.checkShift.TabIndex = 2;
            this.checkShift.Text = "Shift";
            this.checkShift.UseVisualStyleBackColor = true;
            this.checkShift.CheckedChanged += new System.EventHandler(this.HotKey_Changed);
            // 
            // cmbHotKey
            // 
            this.cmbHotKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHotKey.FormattingEnabled = true;
            this.cmbHotKey.Location = new System.Drawing.Point(143, 2);
            this.cmbHotKey.Name = "cmbHotKey";
            this.cmbHotKey.Size = new System.Drawing.Size(66, 20);
            this.cmbHotKey.TabIndex = 3;
            this.cmbHotKey.SelectedIndexChanged += new System.EventHandler(this.HotKey_Changed);
            // 
            // HotKeyRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbHotKey);
            this.Controls.Add(this.checkShift);
            this.Controls.Add(this.checkAlt);
            this.Controls.Add(this.checkCtrl);
            this.Name = "HotKeyRegister";
            this.Size = new System.Drawing.Size(251, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkCtrl;
        private System.Windows.Forms.CheckBox checkAlt;
        private System.Windows.Forms.CheckBox checkShift;
        private System.Windows.Forms.ComboBox cmbHotKey;
    }
}
