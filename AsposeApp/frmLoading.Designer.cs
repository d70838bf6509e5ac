namespace AsposeApp
{
    partial class frmLoading
    {
        private global::System.Windows.Forms.PictureBox picLoading;

        private global::System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmLoading));
            picLoading = new global::System.Windows.Forms.PictureBox();
            ((global::System.ComponentModel.ISupportInitialize)(picLoading)).BeginInit();
            SuspendLayout();
            // 
            // picLoading
            // 
            picLoading.BackColor = global::System.Drawing.Color.Transparent;
            picLoading.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
            picLoading.Dock = global::System.Windows.Forms.DockStyle.Fill;
            picLoading.Image = (global::System.Drawing.Image)resources.GetObject("picLoading.Image");
            picLoading.Location = new global::System.Drawing.Point(0, 0);
            picLoading.Margin = new global::System.Windows.Forms.Padding(4);
            picLoading.Name = "picLoading";
            picLoading.Size = new global::System.Drawing.Size(173, 139);
            picLoading.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picLoading.TabIndex = 1;
            picLoading.TabStop = false;
            // 
            // frmLoading
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(173, 139);
            Controls.Add(picLoading);
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            Margin = new global::System.Windows.Forms.Padding(4);
            Name = "frmLoading";
            ShowInTaskbar = false;
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Loading...";
            TopMost = true;
            ((global::System.ComponentModel.ISupportInitialize)(picLoading)).EndInit();
            ResumeLayout(false);
        }
    }
}
