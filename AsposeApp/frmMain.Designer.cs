namespace AsposeApp
{
    partial class frmMain
    {
        private global::System.Windows.Forms.Label lblFileNHCH;
        private global::System.Windows.Forms.TextBox txtFileNHCH;
        private global::System.Windows.Forms.Button btnChonFile;
        private global::System.Windows.Forms.Label lblDSMaDe;
        private global::System.Windows.Forms.TextBox txtDSMaDe;
        private global::System.Windows.Forms.CheckBox chkDaoCauP1;
        private global::System.Windows.Forms.CheckBox chkDaoCauP2;
        private global::System.Windows.Forms.CheckBox chkDaoCauP3;
        private global::System.Windows.Forms.CheckBox chkDaoPAP1;
        private global::System.Windows.Forms.CheckBox chkDaoPAP2;
        private global::System.Windows.Forms.CheckBox chkDungWord;
        private global::System.Windows.Forms.Button btnTronDe;
        private global::System.Windows.Forms.LinkLabel lnkQuangCao;

        private global::System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }
        private void InitializeComponent()
        {
            lblFileNHCH = new global::System.Windows.Forms.Label();
            txtFileNHCH = new global::System.Windows.Forms.TextBox();
            btnChonFile = new global::System.Windows.Forms.Button();
            lblDSMaDe = new global::System.Windows.Forms.Label();
            txtDSMaDe = new global::System.Windows.Forms.TextBox();
            chkDaoCauP1 = new global::System.Windows.Forms.CheckBox();
            chkDaoCauP2 = new global::System.Windows.Forms.CheckBox();
            chkDaoCauP3 = new global::System.Windows.Forms.CheckBox();
            chkDaoPAP1 = new global::System.Windows.Forms.CheckBox();
            chkDaoPAP2 = new global::System.Windows.Forms.CheckBox();
            chkDungWord = new global::System.Windows.Forms.CheckBox();
            btnTronDe = new global::System.Windows.Forms.Button();
            lnkQuangCao = new global::System.Windows.Forms.LinkLabel();
            SuspendLayout();
            // 
            // lblFileNHCH
            // 
            lblFileNHCH.AutoSize = true;
            lblFileNHCH.Location = new global::System.Drawing.Point(12, 15);
            lblFileNHCH.Name = "lblFileNHCH";
            lblFileNHCH.Text = "File ngân hàng câu hỏi:";
            // 
            // txtFileNHCH
            // 
            txtFileNHCH.Location = new global::System.Drawing.Point(170, 12);
            txtFileNHCH.Name = "txtFileNHCH";
            txtFileNHCH.Size = new global::System.Drawing.Size(330, 22);
            txtFileNHCH.TabIndex = 0;
            // 
            // btnChonFile
            // 
            btnChonFile.Location = new global::System.Drawing.Point(506, 11);
            btnChonFile.Name = "btnChonFile";
            btnChonFile.Size = new global::System.Drawing.Size(50, 26);
            btnChonFile.TabIndex = 1;
            btnChonFile.Text = "Chọn";
            btnChonFile.Click += new global::System.EventHandler(btnChonFile_Click);
            // 
            // lblDSMaDe
            // 
            lblDSMaDe.AutoSize = true;
            lblDSMaDe.Location = new global::System.Drawing.Point(12, 47);
            lblDSMaDe.Name = "lblDSMaDe";
            lblDSMaDe.Text = "Danh sách mã đề:";
            // 
            // txtDSMaDe
            // 
            txtDSMaDe.Location = new global::System.Drawing.Point(170, 44);
            txtDSMaDe.Name = "txtDSMaDe";
            txtDSMaDe.Size = new global::System.Drawing.Size(386, 22);
            txtDSMaDe.TabIndex = 2;
            txtDSMaDe.Text = "101,102,103,104";
            // 
            // chkDaoCauP1
            // 
            chkDaoCauP1.AutoSize = true;
            chkDaoCauP1.Checked = true;
            chkDaoCauP1.Location = new global::System.Drawing.Point(15, 80);
            chkDaoCauP1.Name = "chkDaoCauP1";
            chkDaoCauP1.TabIndex = 3;
            chkDaoCauP1.Text = "Đảo câu Phần 1";
            // 
            // chkDaoCauP2
            // 
            chkDaoCauP2.AutoSize = true;
            chkDaoCauP2.Checked = true;
            chkDaoCauP2.Location = new global::System.Drawing.Point(190, 80);
            chkDaoCauP2.Name = "chkDaoCauP2";
            chkDaoCauP2.TabIndex = 4;
            chkDaoCauP2.Text = "Đảo câu Phần 2";
            // 
            // chkDaoCauP3
            // 
            chkDaoCauP3.AutoSize = true;
            chkDaoCauP3.Checked = true;
            chkDaoCauP3.Location = new global::System.Drawing.Point(365, 80);
            chkDaoCauP3.Name = "chkDaoCauP3";
            chkDaoCauP3.TabIndex = 5;
            chkDaoCauP3.Text = "Đảo câu Phần 3";
            // 
            // chkDaoPAP1
            // 
            chkDaoPAP1.AutoSize = true;
            chkDaoPAP1.Checked = true;
            chkDaoPAP1.Location = new global::System.Drawing.Point(15, 108);
            chkDaoPAP1.Name = "chkDaoPAP1";
            chkDaoPAP1.TabIndex = 6;
            chkDaoPAP1.Text = "Đảo phương án Phần 1";
            // 
            // chkDaoPAP2
            // 
            chkDaoPAP2.AutoSize = true;
            chkDaoPAP2.Checked = true;
            chkDaoPAP2.Location = new global::System.Drawing.Point(190, 108);
            chkDaoPAP2.Name = "chkDaoPAP2";
            chkDaoPAP2.TabIndex = 7;
            chkDaoPAP2.Text = "Đảo mệnh đề Phần 2";
            // 
            // chkDungWord
            // 
            chkDungWord.AutoSize = true;
            chkDungWord.Location = new global::System.Drawing.Point(15, 136);
            chkDungWord.Name = "chkDungWord";
            chkDungWord.TabIndex = 8;
            chkDungWord.Text = "Trộn đề bằng Microsoft Word";
            // 
            // btnTronDe
            // 
            btnTronDe.Location = new global::System.Drawing.Point(426, 130);
            btnTronDe.Name = "btnTronDe";
            btnTronDe.Size = new global::System.Drawing.Size(120, 30);
            btnTronDe.TabIndex = 9;
            btnTronDe.Text = "Trộn đề";
            btnTronDe.Click += new global::System.EventHandler(btnTronDe_Click);
            // 
            // lnkQuangCao
            // 
            lnkQuangCao.AutoSize = true;
            lnkQuangCao.Location = new global::System.Drawing.Point(12, 175);
            lnkQuangCao.Name = "lnkQuangCao";
            lnkQuangCao.TabIndex = 10;
            lnkQuangCao.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkQuangCao_LinkClicked);
            // 
            // frmMain
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(570, 200);
            Controls.Add(lblFileNHCH);
            Controls.Add(txtFileNHCH);
            Controls.Add(btnChonFile);
            Controls.Add(lblDSMaDe);
            Controls.Add(txtDSMaDe);
            Controls.Add(chkDaoCauP1);
            Controls.Add(chkDaoCauP2);
            Controls.Add(chkDaoCauP3);
            Controls.Add(chkDaoPAP1);
            Controls.Add(chkDaoPAP2);
            Controls.Add(chkDungWord);
            Controls.Add(btnTronDe);
            Controls.Add(lnkQuangCao);
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmMain";
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
