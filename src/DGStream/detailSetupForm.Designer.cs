namespace DGStream
{
    partial class detailSetupForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(detailSetupForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.adhibitionButton = new System.Windows.Forms.Button();
            this.setupTabControl = new System.Windows.Forms.TabControl();
            this.standardSetupTabPage = new System.Windows.Forms.TabPage();
            this.isLogWriteCheckBox = new System.Windows.Forms.CheckBox();
            this.notWriteRelationDataCheckBox = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.notPrintRelationDataCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.isSslCheckBox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.sendMailUserNameTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.sendMailPortTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.sendMailFromAddressTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.sendMailPasswordTextBox = new System.Windows.Forms.TextBox();
            this.sendMailHostTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.matchingSkipPercentTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.saveFolderButton = new System.Windows.Forms.Button();
            this.saveFolderTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.notPrintDataCheckBox = new System.Windows.Forms.CheckBox();
            this.hourlyTabPage = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.isHourlyDataWriteCheckBox = new System.Windows.Forms.CheckBox();
            this.isHourlyNotSendWhenAllErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.hourlySendMailSubjectTextBox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.hourlyJustSendMailButton = new System.Windows.Forms.Button();
            this.hourlySendMailPreContentsTextBox = new System.Windows.Forms.TextBox();
            this.hourlySendMailAddressTextBox = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.isHourlySendMailAddPictureCheckBox = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.isHourlySendMailCheckBox = new System.Windows.Forms.CheckBox();
            this.twitterTabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.isTwitterNotSendWhenAllErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.twitterLengthCheckButton = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.twitterSendMailSubjectTextBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.twitterSendMailContentsTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.twitterSendMailAddressTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.twitterHourComboBox = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.isTwitterSendMailCheckBox = new System.Windows.Forms.CheckBox();
            this.twitterJustSendMailButton = new System.Windows.Forms.Button();
            this.twitterIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.errorNoticeTabPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.errorNoticeSubjectTextBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.errorNoticeContentsTextBox = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.errorNoticeAddressTextBox = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.isErrorNoticeCheckBox = new System.Windows.Forms.CheckBox();
            this.errorNoticeJustSendMailButton = new System.Windows.Forms.Button();
            this.errorNoticeMinComboBox = new System.Windows.Forms.ComboBox();
            this.setupTabControl.SuspendLayout();
            this.standardSetupTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.hourlyTabPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.twitterTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.errorNoticeTabPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(549, 401);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(86, 27);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(457, 401);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(86, 27);
            this.okButton.TabIndex = 16;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // adhibitionButton
            // 
            this.adhibitionButton.Location = new System.Drawing.Point(641, 401);
            this.adhibitionButton.Name = "adhibitionButton";
            this.adhibitionButton.Size = new System.Drawing.Size(86, 27);
            this.adhibitionButton.TabIndex = 2;
            this.adhibitionButton.Text = "適用(&A)";
            this.adhibitionButton.UseVisualStyleBackColor = true;
            this.adhibitionButton.Click += new System.EventHandler(this.adhibitionButton_Click);
            // 
            // setupTabControl
            // 
            this.setupTabControl.Controls.Add(this.standardSetupTabPage);
            this.setupTabControl.Controls.Add(this.hourlyTabPage);
            this.setupTabControl.Controls.Add(this.twitterTabPage);
            this.setupTabControl.Controls.Add(this.errorNoticeTabPage);
            this.setupTabControl.Location = new System.Drawing.Point(12, 12);
            this.setupTabControl.Name = "setupTabControl";
            this.setupTabControl.SelectedIndex = 0;
            this.setupTabControl.Size = new System.Drawing.Size(715, 383);
            this.setupTabControl.TabIndex = 3;
            this.setupTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.setupTabControl_Selecting);
            this.setupTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.setupTabControl_Selected);
            // 
            // standardSetupTabPage
            // 
            this.standardSetupTabPage.Controls.Add(this.isLogWriteCheckBox);
            this.standardSetupTabPage.Controls.Add(this.notWriteRelationDataCheckBox);
            this.standardSetupTabPage.Controls.Add(this.label23);
            this.standardSetupTabPage.Controls.Add(this.label7);
            this.standardSetupTabPage.Controls.Add(this.label4);
            this.standardSetupTabPage.Controls.Add(this.notPrintRelationDataCheckBox);
            this.standardSetupTabPage.Controls.Add(this.groupBox1);
            this.standardSetupTabPage.Controls.Add(this.label3);
            this.standardSetupTabPage.Controls.Add(this.matchingSkipPercentTextBox);
            this.standardSetupTabPage.Controls.Add(this.label2);
            this.standardSetupTabPage.Controls.Add(this.saveFolderButton);
            this.standardSetupTabPage.Controls.Add(this.saveFolderTextBox);
            this.standardSetupTabPage.Controls.Add(this.label1);
            this.standardSetupTabPage.Controls.Add(this.notPrintDataCheckBox);
            this.standardSetupTabPage.Location = new System.Drawing.Point(4, 21);
            this.standardSetupTabPage.Name = "standardSetupTabPage";
            this.standardSetupTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.standardSetupTabPage.Size = new System.Drawing.Size(707, 358);
            this.standardSetupTabPage.TabIndex = 0;
            this.standardSetupTabPage.Text = "標準設定";
            this.standardSetupTabPage.UseVisualStyleBackColor = true;
            // 
            // isLogWriteCheckBox
            // 
            this.isLogWriteCheckBox.AutoSize = true;
            this.isLogWriteCheckBox.Location = new System.Drawing.Point(441, 58);
            this.isLogWriteCheckBox.Name = "isLogWriteCheckBox";
            this.isLogWriteCheckBox.Size = new System.Drawing.Size(160, 16);
            this.isLogWriteCheckBox.TabIndex = 6;
            this.isLogWriteCheckBox.Text = "DGData.logにログを書き込む";
            this.isLogWriteCheckBox.UseVisualStyleBackColor = true;
            this.isLogWriteCheckBox.CheckedChanged += new System.EventHandler(this.isLogWriteCheckBox_CheckedChanged);
            // 
            // notWriteRelationDataCheckBox
            // 
            this.notWriteRelationDataCheckBox.AutoSize = true;
            this.notWriteRelationDataCheckBox.Location = new System.Drawing.Point(183, 58);
            this.notWriteRelationDataCheckBox.Name = "notWriteRelationDataCheckBox";
            this.notWriteRelationDataCheckBox.Size = new System.Drawing.Size(216, 16);
            this.notWriteRelationDataCheckBox.TabIndex = 5;
            this.notWriteRelationDataCheckBox.Text = "DGData.csv に相関係数を書き込まない";
            this.notWriteRelationDataCheckBox.UseVisualStyleBackColor = true;
            this.notWriteRelationDataCheckBox.CheckedChanged += new System.EventHandler(this.notWriteRelationDataCheckBox_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(403, 94);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(168, 12);
            this.label23.TabIndex = 16;
            this.label23.Text = "※EXIF情報は常に書き込まれます";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(181, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(460, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "※80%などを指定すると縮小した画像でマッチングするため、処理は速くなりますが精度が落ちます。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(182, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(289, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "※画像と測定結果を追記するDGData.csvが作成されます。";
            // 
            // notPrintRelationDataCheckBox
            // 
            this.notPrintRelationDataCheckBox.AutoSize = true;
            this.notPrintRelationDataCheckBox.Location = new System.Drawing.Point(183, 103);
            this.notPrintRelationDataCheckBox.Name = "notPrintRelationDataCheckBox";
            this.notPrintRelationDataCheckBox.Size = new System.Drawing.Size(200, 16);
            this.notPrintRelationDataCheckBox.TabIndex = 8;
            this.notPrintRelationDataCheckBox.Text = "保存画像に相関係数を書き込まない";
            this.notPrintRelationDataCheckBox.UseVisualStyleBackColor = true;
            this.notPrintRelationDataCheckBox.CheckedChanged += new System.EventHandler(this.notPrintRelationDataCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.isSslCheckBox);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.sendMailUserNameTextBox);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.sendMailPortTextBox);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.sendMailFromAddressTextBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.sendMailPasswordTextBox);
            this.groupBox1.Controls.Add(this.sendMailHostTextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(19, 186);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(668, 166);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "メール共通設定";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Red;
            this.label37.Location = new System.Drawing.Point(497, 60);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(75, 12);
            this.label37.TabIndex = 28;
            this.label37.Text = "※587または25";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Red;
            this.label36.Location = new System.Drawing.Point(276, 87);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(251, 12);
            this.label36.TabIndex = 27;
            this.label36.Text = "※Gmailの場合チェック、yahoo.co.jpの場合非チェック";
            // 
            // isSslCheckBox
            // 
            this.isSslCheckBox.AutoSize = true;
            this.isSslCheckBox.Location = new System.Drawing.Point(166, 86);
            this.isSslCheckBox.Name = "isSslCheckBox";
            this.isSslCheckBox.Size = new System.Drawing.Size(112, 16);
            this.isSslCheckBox.TabIndex = 13;
            this.isSslCheckBox.Text = "SSL接続(SMTPs)";
            this.isSslCheckBox.UseVisualStyleBackColor = true;
            this.isSslCheckBox.CheckedChanged += new System.EventHandler(this.isSslCheckBox_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(463, 127);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(188, 12);
            this.label15.TabIndex = 25;
            this.label15.Text = "※パスワードは暗号化して保存します。";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Red;
            this.label35.Location = new System.Drawing.Point(6, 15);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(122, 12);
            this.label35.TabIndex = 24;
            this.label35.Text = "※すべて必須項目です。";
            // 
            // sendMailUserNameTextBox
            // 
            this.sendMailUserNameTextBox.Location = new System.Drawing.Point(166, 105);
            this.sendMailUserNameTextBox.Name = "sendMailUserNameTextBox";
            this.sendMailUserNameTextBox.Size = new System.Drawing.Size(197, 19);
            this.sendMailUserNameTextBox.TabIndex = 14;
            this.sendMailUserNameTextBox.TextChanged += new System.EventHandler(this.sendMailUserNameTextBox_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(89, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "認証ユーザ名";
            // 
            // sendMailPortTextBox
            // 
            this.sendMailPortTextBox.Location = new System.Drawing.Point(560, 38);
            this.sendMailPortTextBox.MaxLength = 4;
            this.sendMailPortTextBox.Name = "sendMailPortTextBox";
            this.sendMailPortTextBox.Size = new System.Drawing.Size(40, 19);
            this.sendMailPortTextBox.TabIndex = 11;
            this.sendMailPortTextBox.TextChanged += new System.EventHandler(this.sendMailPortTextBox_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(497, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "ポート番号";
            // 
            // sendMailFromAddressTextBox
            // 
            this.sendMailFromAddressTextBox.Location = new System.Drawing.Point(166, 38);
            this.sendMailFromAddressTextBox.Name = "sendMailFromAddressTextBox";
            this.sendMailFromAddressTextBox.Size = new System.Drawing.Size(315, 19);
            this.sendMailFromAddressTextBox.TabIndex = 10;
            this.sendMailFromAddressTextBox.TextChanged += new System.EventHandler(this.sendMailFromAddressTextBox_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(55, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "送信元メールアドレス";
            // 
            // sendMailPasswordTextBox
            // 
            this.sendMailPasswordTextBox.Location = new System.Drawing.Point(465, 105);
            this.sendMailPasswordTextBox.Name = "sendMailPasswordTextBox";
            this.sendMailPasswordTextBox.PasswordChar = '*';
            this.sendMailPasswordTextBox.Size = new System.Drawing.Size(197, 19);
            this.sendMailPasswordTextBox.TabIndex = 15;
            this.sendMailPasswordTextBox.TextChanged += new System.EventHandler(this.sendMailPasswordTextBox_TextChanged);
            // 
            // sendMailHostTextBox
            // 
            this.sendMailHostTextBox.Location = new System.Drawing.Point(166, 61);
            this.sendMailHostTextBox.Name = "sendMailHostTextBox";
            this.sendMailHostTextBox.Size = new System.Drawing.Size(315, 19);
            this.sendMailHostTextBox.TabIndex = 12;
            this.sendMailHostTextBox.TextChanged += new System.EventHandler(this.sendMailHostTextBox_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(383, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "認証パスワード";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(97, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "メールサーバ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(230, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "%";
            // 
            // matchingSkipPercentTextBox
            // 
            this.matchingSkipPercentTextBox.Location = new System.Drawing.Point(183, 130);
            this.matchingSkipPercentTextBox.MaxLength = 3;
            this.matchingSkipPercentTextBox.Name = "matchingSkipPercentTextBox";
            this.matchingSkipPercentTextBox.Size = new System.Drawing.Size(41, 19);
            this.matchingSkipPercentTextBox.TabIndex = 9;
            this.matchingSkipPercentTextBox.TextChanged += new System.EventHandler(this.matchingSkipPercentTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "画像処理時の縮小比率";
            // 
            // saveFolderButton
            // 
            this.saveFolderButton.Location = new System.Drawing.Point(504, 19);
            this.saveFolderButton.Name = "saveFolderButton";
            this.saveFolderButton.Size = new System.Drawing.Size(25, 19);
            this.saveFolderButton.TabIndex = 4;
            this.saveFolderButton.Text = "...";
            this.saveFolderButton.UseVisualStyleBackColor = true;
            this.saveFolderButton.Click += new System.EventHandler(this.saveFolderButton_Click);
            // 
            // saveFolderTextBox
            // 
            this.saveFolderTextBox.Location = new System.Drawing.Point(183, 19);
            this.saveFolderTextBox.Name = "saveFolderTextBox";
            this.saveFolderTextBox.Size = new System.Drawing.Size(315, 19);
            this.saveFolderTextBox.TabIndex = 3;
            this.saveFolderTextBox.TextChanged += new System.EventHandler(this.saveFolderTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(65, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "撮影画像保存フォルダ";
            // 
            // notPrintDataCheckBox
            // 
            this.notPrintDataCheckBox.AutoSize = true;
            this.notPrintDataCheckBox.Location = new System.Drawing.Point(183, 81);
            this.notPrintDataCheckBox.Name = "notPrintDataCheckBox";
            this.notPrintDataCheckBox.Size = new System.Drawing.Size(220, 16);
            this.notPrintDataCheckBox.TabIndex = 7;
            this.notPrintDataCheckBox.Text = "保存画像に日時と測定値を書き込まない";
            this.notPrintDataCheckBox.UseVisualStyleBackColor = true;
            this.notPrintDataCheckBox.CheckedChanged += new System.EventHandler(this.notPrintDataCheckBox_CheckedChanged);
            // 
            // hourlyTabPage
            // 
            this.hourlyTabPage.Controls.Add(this.groupBox4);
            this.hourlyTabPage.Location = new System.Drawing.Point(4, 21);
            this.hourlyTabPage.Name = "hourlyTabPage";
            this.hourlyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.hourlyTabPage.Size = new System.Drawing.Size(707, 358);
            this.hourlyTabPage.TabIndex = 3;
            this.hourlyTabPage.Text = "1時間ごと";
            this.hourlyTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.isHourlyDataWriteCheckBox);
            this.groupBox4.Controls.Add(this.isHourlyNotSendWhenAllErrorCheckBox);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.hourlySendMailSubjectTextBox);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.hourlyJustSendMailButton);
            this.groupBox4.Controls.Add(this.hourlySendMailPreContentsTextBox);
            this.groupBox4.Controls.Add(this.hourlySendMailAddressTextBox);
            this.groupBox4.Controls.Add(this.label29);
            this.groupBox4.Controls.Add(this.isHourlySendMailAddPictureCheckBox);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.isHourlySendMailCheckBox);
            this.groupBox4.Location = new System.Drawing.Point(18, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(668, 318);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "1時間毎メール";
            // 
            // isHourlyDataWriteCheckBox
            // 
            this.isHourlyDataWriteCheckBox.AutoSize = true;
            this.isHourlyDataWriteCheckBox.Location = new System.Drawing.Point(291, 18);
            this.isHourlyDataWriteCheckBox.Name = "isHourlyDataWriteCheckBox";
            this.isHourlyDataWriteCheckBox.Size = new System.Drawing.Size(206, 16);
            this.isHourlyDataWriteCheckBox.TabIndex = 4;
            this.isHourlyDataWriteCheckBox.Text = "DGHourlyData.csvにデータを書き込む";
            this.isHourlyDataWriteCheckBox.UseVisualStyleBackColor = true;
            this.isHourlyDataWriteCheckBox.CheckedChanged += new System.EventHandler(this.isHourlyDataWriteCheckBox_CheckedChanged);
            // 
            // isHourlyNotSendWhenAllErrorCheckBox
            // 
            this.isHourlyNotSendWhenAllErrorCheckBox.AutoSize = true;
            this.isHourlyNotSendWhenAllErrorCheckBox.Location = new System.Drawing.Point(291, 73);
            this.isHourlyNotSendWhenAllErrorCheckBox.Name = "isHourlyNotSendWhenAllErrorCheckBox";
            this.isHourlyNotSendWhenAllErrorCheckBox.Size = new System.Drawing.Size(177, 16);
            this.isHourlyNotSendWhenAllErrorCheckBox.TabIndex = 7;
            this.isHourlyNotSendWhenAllErrorCheckBox.Text = "すべてエラーの場合は送信しない";
            this.isHourlyNotSendWhenAllErrorCheckBox.UseVisualStyleBackColor = true;
            this.isHourlyNotSendWhenAllErrorCheckBox.CheckedChanged += new System.EventHandler(this.isHourlyNotSendWhenAllErrorCheckBox_CheckedChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Red;
            this.label28.Location = new System.Drawing.Point(168, 149);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(223, 12);
            this.label28.TabIndex = 20;
            this.label28.Text = "  Subject と メール冒頭の文言 で使用可能。";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(168, 134);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(203, 12);
            this.label11.TabIndex = 21;
            this.label11.Text = "  {6}は平均値、{7}は最小値、{8}は最大値";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label27.ForeColor = System.Drawing.Color.Red;
            this.label27.Location = new System.Drawing.Point(164, 119);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(472, 12);
            this.label27.TabIndex = 19;
            this.label27.Text = "※{0}は開始年月日、{1}は開始時分、{2}は終了月日、{3}は終了時分、{4}はデータ数、{5}はエラー数";
            // 
            // hourlySendMailSubjectTextBox
            // 
            this.hourlySendMailSubjectTextBox.Location = new System.Drawing.Point(166, 97);
            this.hourlySendMailSubjectTextBox.Name = "hourlySendMailSubjectTextBox";
            this.hourlySendMailSubjectTextBox.Size = new System.Drawing.Size(496, 19);
            this.hourlySendMailSubjectTextBox.TabIndex = 8;
            this.hourlySendMailSubjectTextBox.TextChanged += new System.EventHandler(this.hourlySendMailSubjectTextBox_TextChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(117, 100);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(43, 12);
            this.label26.TabIndex = 17;
            this.label26.Text = "Subject";
            // 
            // hourlyJustSendMailButton
            // 
            this.hourlyJustSendMailButton.Location = new System.Drawing.Point(11, 276);
            this.hourlyJustSendMailButton.Name = "hourlyJustSendMailButton";
            this.hourlyJustSendMailButton.Size = new System.Drawing.Size(118, 25);
            this.hourlyJustSendMailButton.TabIndex = 10;
            this.hourlyJustSendMailButton.Text = "直ちに送信する(&S)";
            this.hourlyJustSendMailButton.UseVisualStyleBackColor = true;
            this.hourlyJustSendMailButton.Click += new System.EventHandler(this.hourlyJustSendMailButton_Click);
            // 
            // hourlySendMailPreContentsTextBox
            // 
            this.hourlySendMailPreContentsTextBox.Location = new System.Drawing.Point(166, 171);
            this.hourlySendMailPreContentsTextBox.Multiline = true;
            this.hourlySendMailPreContentsTextBox.Name = "hourlySendMailPreContentsTextBox";
            this.hourlySendMailPreContentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.hourlySendMailPreContentsTextBox.Size = new System.Drawing.Size(496, 127);
            this.hourlySendMailPreContentsTextBox.TabIndex = 9;
            this.hourlySendMailPreContentsTextBox.TextChanged += new System.EventHandler(this.hourlySendMailPreContentsTextBox_TextChanged);
            // 
            // hourlySendMailAddressTextBox
            // 
            this.hourlySendMailAddressTextBox.Location = new System.Drawing.Point(166, 48);
            this.hourlySendMailAddressTextBox.Name = "hourlySendMailAddressTextBox";
            this.hourlySendMailAddressTextBox.Size = new System.Drawing.Size(315, 19);
            this.hourlySendMailAddressTextBox.TabIndex = 5;
            this.hourlySendMailAddressTextBox.TextChanged += new System.EventHandler(this.hourlySendMailAddressTextBox_TextChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(59, 174);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(101, 12);
            this.label29.TabIndex = 13;
            this.label29.Text = "メールの冒頭の文言";
            // 
            // isHourlySendMailAddPictureCheckBox
            // 
            this.isHourlySendMailAddPictureCheckBox.AutoSize = true;
            this.isHourlySendMailAddPictureCheckBox.Location = new System.Drawing.Point(166, 73);
            this.isHourlySendMailAddPictureCheckBox.Name = "isHourlySendMailAddPictureCheckBox";
            this.isHourlySendMailAddPictureCheckBox.Size = new System.Drawing.Size(100, 16);
            this.isHourlySendMailAddPictureCheckBox.TabIndex = 6;
            this.isHourlySendMailAddPictureCheckBox.Text = "画像を添付する";
            this.isHourlySendMailAddPictureCheckBox.UseVisualStyleBackColor = true;
            this.isHourlySendMailAddPictureCheckBox.CheckedChanged += new System.EventHandler(this.isHourlySendMailAddPictureCheckBox_CheckedChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(55, 51);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(105, 12);
            this.label32.TabIndex = 9;
            this.label32.Text = "送信先メールアドレス";
            // 
            // isHourlySendMailCheckBox
            // 
            this.isHourlySendMailCheckBox.AutoCheck = false;
            this.isHourlySendMailCheckBox.AutoSize = true;
            this.isHourlySendMailCheckBox.Location = new System.Drawing.Point(11, 18);
            this.isHourlySendMailCheckBox.Name = "isHourlySendMailCheckBox";
            this.isHourlySendMailCheckBox.Size = new System.Drawing.Size(189, 16);
            this.isHourlySendMailCheckBox.TabIndex = 3;
            this.isHourlySendMailCheckBox.Text = "1時間毎に結果をメールで送信する";
            this.isHourlySendMailCheckBox.UseVisualStyleBackColor = true;
            this.isHourlySendMailCheckBox.Click += new System.EventHandler(this.isHourlySendMailCheckBox_Click);
            // 
            // twitterTabPage
            // 
            this.twitterTabPage.Controls.Add(this.groupBox3);
            this.twitterTabPage.Location = new System.Drawing.Point(4, 21);
            this.twitterTabPage.Name = "twitterTabPage";
            this.twitterTabPage.Size = new System.Drawing.Size(707, 358);
            this.twitterTabPage.TabIndex = 2;
            this.twitterTabPage.Text = "ツイッター";
            this.twitterTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.isTwitterNotSendWhenAllErrorCheckBox);
            this.groupBox3.Controls.Add(this.twitterLengthCheckButton);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.twitterSendMailSubjectTextBox);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.twitterSendMailContentsTextBox);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.twitterSendMailAddressTextBox);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.twitterHourComboBox);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.isTwitterSendMailCheckBox);
            this.groupBox3.Controls.Add(this.twitterJustSendMailButton);
            this.groupBox3.Controls.Add(this.twitterIntervalComboBox);
            this.groupBox3.Location = new System.Drawing.Point(14, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(671, 314);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Twitter用メール送信";
            // 
            // isTwitterNotSendWhenAllErrorCheckBox
            // 
            this.isTwitterNotSendWhenAllErrorCheckBox.AutoSize = true;
            this.isTwitterNotSendWhenAllErrorCheckBox.Location = new System.Drawing.Point(368, 41);
            this.isTwitterNotSendWhenAllErrorCheckBox.Name = "isTwitterNotSendWhenAllErrorCheckBox";
            this.isTwitterNotSendWhenAllErrorCheckBox.Size = new System.Drawing.Size(177, 16);
            this.isTwitterNotSendWhenAllErrorCheckBox.TabIndex = 6;
            this.isTwitterNotSendWhenAllErrorCheckBox.Text = "すべてエラーの場合は送信しない";
            this.isTwitterNotSendWhenAllErrorCheckBox.UseVisualStyleBackColor = true;
            this.isTwitterNotSendWhenAllErrorCheckBox.CheckedChanged += new System.EventHandler(this.isTwitterNotSendWhenAllErrorCheckBox_CheckedChanged);
            // 
            // twitterLengthCheckButton
            // 
            this.twitterLengthCheckButton.Location = new System.Drawing.Point(18, 188);
            this.twitterLengthCheckButton.Name = "twitterLengthCheckButton";
            this.twitterLengthCheckButton.Size = new System.Drawing.Size(117, 26);
            this.twitterLengthCheckButton.TabIndex = 9;
            this.twitterLengthCheckButton.Text = "文字長確認(&C)";
            this.twitterLengthCheckButton.UseVisualStyleBackColor = true;
            this.twitterLengthCheckButton.Click += new System.EventHandler(this.twitterLengthCheckButton_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(144, 151);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(199, 12);
            this.label13.TabIndex = 66;
            this.label13.Text = "  Subject と メールの文言 で使用可能。";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(144, 136);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(203, 12);
            this.label12.TabIndex = 67;
            this.label12.Text = "  {6}は平均値、{7}は最小値、{8}は最大値";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(140, 121);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(472, 12);
            this.label14.TabIndex = 65;
            this.label14.Text = "※{0}は開始年月日、{1}は開始時分、{2}は終了月日、{3}は終了時分、{4}はデータ数、{5}はエラー数";
            // 
            // twitterSendMailSubjectTextBox
            // 
            this.twitterSendMailSubjectTextBox.Location = new System.Drawing.Point(141, 99);
            this.twitterSendMailSubjectTextBox.Name = "twitterSendMailSubjectTextBox";
            this.twitterSendMailSubjectTextBox.Size = new System.Drawing.Size(496, 19);
            this.twitterSendMailSubjectTextBox.TabIndex = 8;
            this.twitterSendMailSubjectTextBox.TextChanged += new System.EventHandler(this.twitterSendMailSubjectTextBox_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(92, 102);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 12);
            this.label20.TabIndex = 63;
            this.label20.Text = "Subject";
            // 
            // twitterSendMailContentsTextBox
            // 
            this.twitterSendMailContentsTextBox.Location = new System.Drawing.Point(141, 173);
            this.twitterSendMailContentsTextBox.Multiline = true;
            this.twitterSendMailContentsTextBox.Name = "twitterSendMailContentsTextBox";
            this.twitterSendMailContentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.twitterSendMailContentsTextBox.Size = new System.Drawing.Size(496, 121);
            this.twitterSendMailContentsTextBox.TabIndex = 10;
            this.twitterSendMailContentsTextBox.TextChanged += new System.EventHandler(this.twitterSendMailContentsTextBox_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(68, 173);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(67, 12);
            this.label21.TabIndex = 61;
            this.label21.Text = "メールの文言";
            // 
            // twitterSendMailAddressTextBox
            // 
            this.twitterSendMailAddressTextBox.Location = new System.Drawing.Point(141, 70);
            this.twitterSendMailAddressTextBox.Name = "twitterSendMailAddressTextBox";
            this.twitterSendMailAddressTextBox.Size = new System.Drawing.Size(315, 19);
            this.twitterSendMailAddressTextBox.TabIndex = 7;
            this.twitterSendMailAddressTextBox.TextChanged += new System.EventHandler(this.twitterSendMailAddressTextBox_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(30, 73);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(105, 12);
            this.label22.TabIndex = 60;
            this.label22.Text = "送信先メールアドレス";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(85, 42);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 58;
            this.label25.Text = "時から";
            // 
            // twitterHourComboBox
            // 
            this.twitterHourComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.twitterHourComboBox.FormattingEnabled = true;
            this.twitterHourComboBox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.twitterHourComboBox.Location = new System.Drawing.Point(35, 39);
            this.twitterHourComboBox.Name = "twitterHourComboBox";
            this.twitterHourComboBox.Size = new System.Drawing.Size(44, 20);
            this.twitterHourComboBox.TabIndex = 4;
            this.twitterHourComboBox.SelectedIndexChanged += new System.EventHandler(this.twitterHourComboBox_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(176, 42);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(138, 12);
            this.label24.TabIndex = 56;
            this.label24.Text = "時間毎に集計値を送信する";
            // 
            // isTwitterSendMailCheckBox
            // 
            this.isTwitterSendMailCheckBox.AutoCheck = false;
            this.isTwitterSendMailCheckBox.AutoSize = true;
            this.isTwitterSendMailCheckBox.Location = new System.Drawing.Point(6, 18);
            this.isTwitterSendMailCheckBox.Name = "isTwitterSendMailCheckBox";
            this.isTwitterSendMailCheckBox.Size = new System.Drawing.Size(152, 16);
            this.isTwitterSendMailCheckBox.TabIndex = 3;
            this.isTwitterSendMailCheckBox.Text = "Twitter用メール送信を行う";
            this.isTwitterSendMailCheckBox.UseVisualStyleBackColor = true;
            this.isTwitterSendMailCheckBox.Click += new System.EventHandler(this.isTwitterSendMailCheckBox_Click);
            // 
            // twitterJustSendMailButton
            // 
            this.twitterJustSendMailButton.Location = new System.Drawing.Point(17, 270);
            this.twitterJustSendMailButton.Name = "twitterJustSendMailButton";
            this.twitterJustSendMailButton.Size = new System.Drawing.Size(118, 26);
            this.twitterJustSendMailButton.TabIndex = 11;
            this.twitterJustSendMailButton.Text = "直ちに送信する(&S)";
            this.twitterJustSendMailButton.UseVisualStyleBackColor = true;
            this.twitterJustSendMailButton.Click += new System.EventHandler(this.twitterJustSendMailButton_Click);
            // 
            // twitterIntervalComboBox
            // 
            this.twitterIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.twitterIntervalComboBox.FormattingEnabled = true;
            this.twitterIntervalComboBox.Items.AddRange(new object[] {
            "4",
            "6",
            "8",
            "12",
            "24"});
            this.twitterIntervalComboBox.Location = new System.Drawing.Point(126, 39);
            this.twitterIntervalComboBox.Name = "twitterIntervalComboBox";
            this.twitterIntervalComboBox.Size = new System.Drawing.Size(44, 20);
            this.twitterIntervalComboBox.TabIndex = 5;
            this.twitterIntervalComboBox.SelectedIndexChanged += new System.EventHandler(this.twitterIntervalComboBox_SelectedIndexChanged);
            // 
            // errorNoticeTabPage
            // 
            this.errorNoticeTabPage.Controls.Add(this.groupBox2);
            this.errorNoticeTabPage.Location = new System.Drawing.Point(4, 21);
            this.errorNoticeTabPage.Name = "errorNoticeTabPage";
            this.errorNoticeTabPage.Size = new System.Drawing.Size(707, 358);
            this.errorNoticeTabPage.TabIndex = 4;
            this.errorNoticeTabPage.Text = "エラー通知";
            this.errorNoticeTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.errorNoticeSubjectTextBox);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.errorNoticeContentsTextBox);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.errorNoticeAddressTextBox);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.isErrorNoticeCheckBox);
            this.groupBox2.Controls.Add(this.errorNoticeJustSendMailButton);
            this.groupBox2.Controls.Add(this.errorNoticeMinComboBox);
            this.groupBox2.Location = new System.Drawing.Point(18, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(671, 314);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "エラー通知";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Red;
            this.label17.Location = new System.Drawing.Point(139, 92);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(237, 12);
            this.label17.TabIndex = 69;
            this.label17.Text = "※気がつきやすいように携帯メールがオススメです。";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.Location = new System.Drawing.Point(275, 42);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(252, 12);
            this.label33.TabIndex = 68;
            this.label33.Text = "※この条件が満たされた際に、一度のみ送信します。";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(97, 151);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(199, 12);
            this.label16.TabIndex = 66;
            this.label16.Text = "  Subject と メールの文言 で使用可能。";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(93, 136);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(523, 12);
            this.label18.TabIndex = 65;
            this.label18.Text = "※{0}は連続エラー発生年月日、{1}は連続エラー発生時分、{2}は直近のエラー発生時分、{3}はエラー連続分数";
            // 
            // errorNoticeSubjectTextBox
            // 
            this.errorNoticeSubjectTextBox.Location = new System.Drawing.Point(141, 113);
            this.errorNoticeSubjectTextBox.Name = "errorNoticeSubjectTextBox";
            this.errorNoticeSubjectTextBox.Size = new System.Drawing.Size(496, 19);
            this.errorNoticeSubjectTextBox.TabIndex = 7;
            this.errorNoticeSubjectTextBox.TextChanged += new System.EventHandler(this.errorNoticeSubjectTextBox_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(92, 116);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(43, 12);
            this.label19.TabIndex = 63;
            this.label19.Text = "Subject";
            // 
            // errorNoticeContentsTextBox
            // 
            this.errorNoticeContentsTextBox.Location = new System.Drawing.Point(141, 173);
            this.errorNoticeContentsTextBox.Multiline = true;
            this.errorNoticeContentsTextBox.Name = "errorNoticeContentsTextBox";
            this.errorNoticeContentsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.errorNoticeContentsTextBox.Size = new System.Drawing.Size(496, 121);
            this.errorNoticeContentsTextBox.TabIndex = 9;
            this.errorNoticeContentsTextBox.TextChanged += new System.EventHandler(this.errorNoticeContentsTextBox_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(68, 173);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(67, 12);
            this.label30.TabIndex = 61;
            this.label30.Text = "メールの文言";
            // 
            // errorNoticeAddressTextBox
            // 
            this.errorNoticeAddressTextBox.Location = new System.Drawing.Point(141, 70);
            this.errorNoticeAddressTextBox.Name = "errorNoticeAddressTextBox";
            this.errorNoticeAddressTextBox.Size = new System.Drawing.Size(315, 19);
            this.errorNoticeAddressTextBox.TabIndex = 6;
            this.errorNoticeAddressTextBox.TextChanged += new System.EventHandler(this.errorNoticeAddressTextBox_TextChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(30, 73);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(105, 12);
            this.label31.TabIndex = 60;
            this.label31.Text = "送信先メールアドレス";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(82, 42);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(187, 12);
            this.label34.TabIndex = 56;
            this.label34.Text = "分間連続してエラーならメール送信する";
            // 
            // isErrorNoticeCheckBox
            // 
            this.isErrorNoticeCheckBox.AutoCheck = false;
            this.isErrorNoticeCheckBox.AutoSize = true;
            this.isErrorNoticeCheckBox.Location = new System.Drawing.Point(6, 18);
            this.isErrorNoticeCheckBox.Name = "isErrorNoticeCheckBox";
            this.isErrorNoticeCheckBox.Size = new System.Drawing.Size(249, 16);
            this.isErrorNoticeCheckBox.TabIndex = 3;
            this.isErrorNoticeCheckBox.Text = "エラーが連続して発生した場合にメール送信する";
            this.isErrorNoticeCheckBox.UseVisualStyleBackColor = true;
            this.isErrorNoticeCheckBox.Click += new System.EventHandler(this.isErrorNoticeCheckBox_Click);
            // 
            // errorNoticeJustSendMailButton
            // 
            this.errorNoticeJustSendMailButton.Location = new System.Drawing.Point(17, 270);
            this.errorNoticeJustSendMailButton.Name = "errorNoticeJustSendMailButton";
            this.errorNoticeJustSendMailButton.Size = new System.Drawing.Size(118, 26);
            this.errorNoticeJustSendMailButton.TabIndex = 10;
            this.errorNoticeJustSendMailButton.Text = "テスト送信する(&S)";
            this.errorNoticeJustSendMailButton.UseVisualStyleBackColor = true;
            this.errorNoticeJustSendMailButton.Click += new System.EventHandler(this.errorNoticeJustSendMailButton_Click);
            // 
            // errorNoticeMinComboBox
            // 
            this.errorNoticeMinComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorNoticeMinComboBox.FormattingEnabled = true;
            this.errorNoticeMinComboBox.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30"});
            this.errorNoticeMinComboBox.Location = new System.Drawing.Point(32, 39);
            this.errorNoticeMinComboBox.Name = "errorNoticeMinComboBox";
            this.errorNoticeMinComboBox.Size = new System.Drawing.Size(44, 20);
            this.errorNoticeMinComboBox.TabIndex = 5;
            this.errorNoticeMinComboBox.SelectedIndexChanged += new System.EventHandler(this.errorNoticeMinComboBox_SelectedIndexChanged);
            // 
            // detailSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 440);
            this.Controls.Add(this.setupTabControl);
            this.Controls.Add(this.adhibitionButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "detailSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "詳細設定";
            this.Load += new System.EventHandler(this.detailSetupForm_Load);
            this.setupTabControl.ResumeLayout(false);
            this.standardSetupTabPage.ResumeLayout(false);
            this.standardSetupTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.hourlyTabPage.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.twitterTabPage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.errorNoticeTabPage.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button adhibitionButton;
        private System.Windows.Forms.TabControl setupTabControl;
        private System.Windows.Forms.TabPage standardSetupTabPage;
        private System.Windows.Forms.Button saveFolderButton;
        private System.Windows.Forms.TextBox saveFolderTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox notPrintDataCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox matchingSkipPercentTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox sendMailPasswordTextBox;
        private System.Windows.Forms.TextBox sendMailHostTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox sendMailFromAddressTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox sendMailPortTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox sendMailUserNameTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage twitterTabPage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox twitterHourComboBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox isTwitterSendMailCheckBox;
        private System.Windows.Forms.Button twitterJustSendMailButton;
        private System.Windows.Forms.ComboBox twitterIntervalComboBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox notPrintRelationDataCheckBox;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TabPage hourlyTabPage;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox hourlySendMailSubjectTextBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button hourlyJustSendMailButton;
        private System.Windows.Forms.TextBox hourlySendMailPreContentsTextBox;
        private System.Windows.Forms.TextBox hourlySendMailAddressTextBox;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox isHourlySendMailAddPictureCheckBox;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox isHourlySendMailCheckBox;
        private System.Windows.Forms.TextBox twitterSendMailSubjectTextBox;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox twitterSendMailContentsTextBox;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox twitterSendMailAddressTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox notWriteRelationDataCheckBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button twitterLengthCheckButton;
        private System.Windows.Forms.TabPage errorNoticeTabPage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox errorNoticeSubjectTextBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox errorNoticeContentsTextBox;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox errorNoticeAddressTextBox;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.CheckBox isErrorNoticeCheckBox;
        private System.Windows.Forms.Button errorNoticeJustSendMailButton;
        private System.Windows.Forms.ComboBox errorNoticeMinComboBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox isHourlyNotSendWhenAllErrorCheckBox;
        private System.Windows.Forms.CheckBox isTwitterNotSendWhenAllErrorCheckBox;
        private System.Windows.Forms.CheckBox isSslCheckBox;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.CheckBox isLogWriteCheckBox;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox isHourlyDataWriteCheckBox;
    }
}
