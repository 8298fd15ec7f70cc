namespace DGStream
{
    partial class mainForm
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

        #region Windows

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.setupButton = new System.Windows.Forms.Button();
            this.propertyButton = new System.Windows.Forms.Button();
            this.readingTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            this.previewPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Location = new System.Drawing.Point(12, 12);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(320, 240);
            this.previewPanel.TabIndex = 0;
            // 
            // logTextBox
            // 
            this.logTextBox.Location = new System.Drawing.Point(12, 258);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(560, 180);
            this.logTextBox.TabIndex = 3;
            // 
            // setupButton
            // 
            this.setupButton.Location = new System.Drawing.Point(348, 12);
            this.setupButton.Name = "setupButton";
            this.setupButton.Size = new System.Drawing.Size(224, 26);
            this.setupButton.TabIndex = 1;
            this.setupButton.Text = "詳細設定(&S)";
            this.setupButton.UseVisualStyleBackColor = true;
            this.setupButton.Click += new System.EventHandler(this.setupButton_Click);
            // 
            // propertyButton
            // 
            this.propertyButton.Location = new System.Drawing.Point(348, 44);
            this.propertyButton.Name = "propertyButton";
            this.propertyButton.Size = new System.Drawing.Size(224, 26);
            this.propertyButton.TabIndex = 2;
            this.propertyButton.Text = "カメラのプロパティ(&P)";
            this.propertyButton.UseVisualStyleBackColor = true;
            this.propertyButton.Click += new System.EventHandler(this.propertyButton_Click);
            // 
            // readingTimer
            // 
            this.readingTimer.Interval = 15000;
            this.readingTimer.Tick += new System.EventHandler(this.readingTimer_Tick);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 450);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.setupButton);
            this.Controls.Add(this.propertyButton);
            this.Controls.Add(this.logTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "線量計自動読取りソフト DGStream";
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mainForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.TextBox logTextBox;
        private System.Windows.Forms.Button setupButton;
        private System.Windows.Forms.Button propertyButton;
        private System.Windows.Forms.Timer readingTimer;
    }
}
