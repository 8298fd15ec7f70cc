/*
 * Edits the program's settings, which are kept in the DGStreamIniFile singleton, across four tabs:
 * standard options with the common mail server settings, hourly mail, Twitter mail and error
 * notices. When the form loads, and again after each tab selection, detailSetupForm_Load fills
 * only the visible tab's controls from the ini. Any later edit calls change(), which sets
 * wasChange and enables the apply button. Apply validates only the current tab, copies its
 * controls into the private fields and writes them back. OK runs apply and closes only if wasError
 * was cleared. Leaving a tab or cancelling with unsaved edits asks for confirmation first, and the
 * three send buttons mail at once without saving.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DGStream
{
    public partial class detailSetupForm : Form
    {
        /// <summary>
        /// Cleared only at the very end of a successful apply; okButton_Click reads it right after
        /// calling apply to decide whether to close the dialog.
        /// </summary>
        private bool wasError = false;
        /// <summary>
        /// Set by change() on any edit and cleared after a load or a successful apply; cancelling
        /// and switching tabs prompt only while it is set.
        /// </summary>
        private bool wasChange = false;
        /// <summary>
        /// Values copied from the controls during validation and written to the ini afterwards, one
        /// group per tab; they mean nothing until the tab's validation has run.
        /// </summary>
        private String saveFolderPath;
        private bool isNotWriteRelationData;
        private bool isNotPrintData;
        private bool isNotPrintRelationData;
        private bool isLogWrite;
        /// <summary>
        /// Apply accepts only 10 through 100 here.
        /// </summary>
        private int matchingSkipPercent;
        private String sendMailFromAddress;
        private String sendMailHost;
        /// <summary>
        /// Keeps its previous value when the port box is empty and no mail is on; a new form starts
        /// at 0, which the Load handler shows as an empty box.
        /// </summary>
        private int sendMailPort;
        private bool isSsl;
        private String sendMailUserName;
        private String sendMailPassword;
        /// <summary>
        /// Encrypted form of the password, which is what the ini stores; it is read on load and
        /// replaced on apply when the password is encrypted again.
        /// </summary>
        private String sendMailPasswordEnc;
        private bool isHourlyDataWrite;
        private bool isHourlySendMail;
        private String hourlySendMailAddress;
        private bool isHourlySendMailAddPicture;
        private bool isHourlyNotSendWhenAllError;
        private String hourlySendMailSubject;
        private String hourlySendMailPreContents;
        /// <summary>
        /// The *Line fields hold the multi-line text with each Environment.NewLine turned into the
        /// two characters backslash and n, because the ini keeps each value on one line; the Load
        /// handler reverses this.
        /// </summary>
        private String hourlySendMailPreContentsLine;
        private bool isTwitterSendMail;
        /// <summary>
        /// Hour of day from the 0..23 list, and hours between sends from the 4, 6, 8, 12, 24 list.
        /// </summary>
        private int twitterHour;
        private int twitterInterval;
        private bool isTwitterNotSendWhenAllError;
        private String twitterSendMailAddress;
        private String twitterSendMailSubject;
        private String twitterSendMailContents;
        private String twitterSendMailContentsLine;
        private bool isErrorNoticeSendMail;
        /// <summary>
        /// Minutes of continuous errors from the 5..30 list; it also sets how far back the test
        /// notice dates the errors.
        /// </summary>
        private int errorNoticeMin;
        private String errorNoticeSendMailAddress;
        private String errorNoticeSendMailSubject;
        private String errorNoticeSendMailContents;
        private String errorNoticeSendMailContentsLine;

        public detailSetupForm()
        {
            // Only builds the controls; their values are filled in later by the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Runs on form Load and again from setupTabControl_Selected, so it reads only the settings
        /// of the tab now shown and leaves the other tabs' controls as they are. Setting each
        /// control fires its change handler, which is why wasChange is reset at the end.
        /// </summary>
        private void detailSetupForm_Load(object sender, EventArgs e)
        {
            // ini
            DGStreamIniFile ini = DGStreamIniFile.getInstance();

            // 標準設定
            if (setupTabControl.SelectedIndex == 0)
            {
                saveFolderTextBox.Text = ini.getString("SaveFolderPath");
                notWriteRelationDataCheckBox.Checked = ini.getBoolean("isNotWriteRelationData");
                notPrintDataCheckBox.Checked = ini.getBoolean("IsNotPrintData");
                notPrintRelationDataCheckBox.Checked = ini.getBoolean("IsNotPrintRelationData");
                isLogWriteCheckBox.Checked = ini.getBoolean("isLogWrite");
                matchingSkipPercentTextBox.Text = ini.getString("MatchingSkipPercent");

                sendMailFromAddressTextBox.Text = ini.getString("sendMailFromAddress");
                sendMailHostTextBox.Text = ini.getString("sendMailHost");
                // A stored port of 0 is shown as an empty box instead of "0"; apply accepts an
                // empty box only while neither hourly nor Twitter mail is on.
                if (ini.getInt("sendMailPort") == 0)
                {
                    sendMailPortTextBox.Text = "";
                }
                else
                {
                    sendMailPortTextBox.Text = ini.getInt("sendMailPort").ToString();
                }
                isSslCheckBox.Checked = ini.getBoolean("isSsl");
                sendMailUserNameTextBox.Text = ini.getString("sendMailUserName");
                sendMailPasswordEnc = ini.getString("sendMailPassword");
                // The stored password is encrypted; an empty stored value gives an empty box
                // without calling decrypt.
                if (sendMailPasswordEnc.Length > 0)
                {
                    sendMailPasswordTextBox.Text = IniFile.decrypt(sendMailPasswordEnc);
                }
                else
                {
                    sendMailPasswordTextBox.Text = "";
                }
            }
            // 1時間ごと
            else if (setupTabControl.SelectedIndex == 1)
            {
                isHourlyDataWriteCheckBox.Checked = ini.getBoolean("isHourlyDataWrite");
                isHourlySendMailCheckBox.Checked = ini.getBoolean("isHourlySendMail");
                hourlySendMailAddressTextBox.Text = ini.getString("hourlySendMailAddress");
                isHourlySendMailAddPictureCheckBox.Checked = ini.getBoolean("isHourlySendMailAddPicture");
                isHourlyNotSendWhenAllErrorCheckBox.Checked = ini.getBoolean("isHourlyNotSendWhenAllError");
                hourlySendMailSubjectTextBox.Text = ini.getString("hourlySendMailSubject");
                // The ini keeps the text on one line with literal backslash-n pairs, and each pair
                // becomes a real line break here, so "Hello\nBye" shows as two lines.
                hourlySendMailPreContentsTextBox.Text = ini.getString("hourlySendMailPreContents").Replace("\\n", System.Environment.NewLine);
                // A null sender makes the click handler only update which dependent controls are
                // enabled, without toggling the box or marking a change.
                isHourlySendMailCheckBox_Click(null, null);
            }
            // ツイッター
            else if (setupTabControl.SelectedIndex == 2)
            {
                isTwitterSendMailCheckBox.Checked = ini.getBoolean("isTwitterSendMail");
                // Assigning Text to a drop-down list selects the item with that text; getInt's
                // number is turned into the same form as the list items, so 6 becomes "6".
                twitterHourComboBox.Text = ini.getInt("twitterHour").ToString();
                twitterIntervalComboBox.Text = ini.getInt("twitterInterval").ToString();
                isTwitterNotSendWhenAllErrorCheckBox.Checked = ini.getBoolean("isTwitterNotSendWhenAllError");
                twitterSendMailAddressTextBox.Text = ini.getString("twitterSendMailAddress");
                twitterSendMailSubjectTextBox.Text = ini.getString("twitterSendMailSubject");
                twitterSendMailContentsTextBox.Text = ini.getString("twitterSendMailContents").Replace("\\n", System.Environment.NewLine);
                isTwitterSendMailCheckBox_Click(null, null);
            }
            // エラー通知
            else if (setupTabControl.SelectedIndex == 3)
            {
                isErrorNoticeCheckBox.Checked = ini.getBoolean("isErrorNoticeSendMail");
                errorNoticeMinComboBox.Text = ini.getInt("errorNoticeMin").ToString();
                errorNoticeAddressTextBox.Text = ini.getString("errorNoticeSendMailAddress");
                errorNoticeSubjectTextBox.Text = ini.getString("errorNoticeSendMailSubject");
                errorNoticeContentsTextBox.Text = ini.getString("errorNoticeSendMailContents").Replace("\\n", System.Environment.NewLine);
                // The same null-sender call as on the other tabs, so the notice fields are enabled
                // only while the box is checked.
                isErrorNoticeCheckBox_Click(null, null);
            }

            // Must come after all the assignments above, because each of them fires a TextChanged,
            // CheckedChanged or SelectedIndexChanged handler that calls change().
            wasChange = false;
            adhibitionButton.Enabled = false;
        }

        /// <summary>
        /// Lets the user browse for the save folder. The dialog starts from the box text when it
        /// names an existing directory and from C:\ otherwise; cancelling the dialog leaves the box
        /// unchanged.
        /// </summary>
        private void saveFolderButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbDlg = new FolderBrowserDialog();

            fbDlg.Description = label1.Text + "のフォルダを指定してください。";

            fbDlg.RootFolder = Environment.SpecialFolder.Desktop;
            string selectPath = saveFolderTextBox.Text;

            fbDlg.SelectedPath = @"C:\";
            if (selectPath != null && selectPath.Length > 0 && System.IO.Directory.Exists(selectPath))
            {
                fbDlg.SelectedPath = selectPath;
            }

            fbDlg.ShowNewFolderButton = true;

            if (fbDlg.ShowDialog(this) == DialogResult.OK)
            {
                // Writing the box fires saveFolderTextBox_TextChanged, which marks the form as
                // changed.
                saveFolderTextBox.Text = fbDlg.SelectedPath;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes at once when nothing was edited; otherwise it closes only after the user
            // confirms with OK, and a Cancel answer keeps the dialog open.
            if (wasChange)
            {
                DialogResult result = MessageBox.Show("本画面で行った修正内容が破棄されますが、よろしいですか？", "DStream", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Apply clears wasError only when it reaches its end, so a failed validation keeps the
            // dialog open with the offending control focused.
            adhibitionButton_Click(sender, e);
            if (wasError)
            {
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Validates and saves only the tab shown now; edits left on other tabs are not written by
        /// this call.
        /// </summary>
        private void adhibitionButton_Click(object sender, EventArgs e)
        {
            // ini
            DGStreamIniFile ini = DGStreamIniFile.getInstance();

            // Set first, so that every early return below leaves it true for okButton_Click.
            wasError = true;

            if (setupTabControl.SelectedIndex == 0)
            {
                saveFolderPath = saveFolderTextBox.Text;
                // Both an empty folder and one that does not exist on disk are refused, and focus
                // goes back to the folder box.
                if (saveFolderPath == null || saveFolderPath.Length == 0)
                {
                    MessageBox.Show("[" + label1.Text + "] は必ず設定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    saveFolderTextBox.Focus();
                    return;
                }
                if (!System.IO.Directory.Exists(saveFolderPath))
                {
                    MessageBox.Show("[" + label1.Text + "] (" + saveFolderPath + ") は存在しません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    saveFolderTextBox.Focus();
                    return;
                }

                isNotWriteRelationData = notWriteRelationDataCheckBox.Checked;
                isNotPrintData = notPrintDataCheckBox.Checked;
                isNotPrintRelationData = notPrintRelationDataCheckBox.Checked;
                isLogWrite = isLogWriteCheckBox.Checked;
                String textBoxValue = matchingSkipPercentTextBox.Text;
                // int.Parse throws on empty or non-numeric text, so "" or "abc" ends in the catch,
                // while "080" parses to 80; MaxLength 3 keeps typed values far from overflow.
                try
                {
                    matchingSkipPercent = int.Parse(textBoxValue);
                }
                catch (Exception)
                {
                    MessageBox.Show("数値を指定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    matchingSkipPercentTextBox.Focus();
                    return;
                }
                // Only 10 through 100 pass, so 5 or 150 are refused after a successful parse.
                if (matchingSkipPercent < 10 || matchingSkipPercent > 100)
                {
                    MessageBox.Show("10 - 100の範囲で指定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    matchingSkipPercentTextBox.Focus();
                    return;
                }

                sendMailFromAddress = sendMailFromAddressTextBox.Text;
                sendMailHost = sendMailHostTextBox.Text;
                sendMailUserName = sendMailUserNameTextBox.Text;
                // The server fields are required only when the ini's stored flags show hourly or
                // Twitter mail is on, not according to the unsaved checkboxes on those tabs.
                if (ini.getBoolean("isHourlySendMail") || ini.getBoolean("isTwitterSendMail"))
                {
                    if (sendMailFromAddress == null || sendMailFromAddress.Length == 0)
                    {
                        MessageBox.Show("設定されていない必須項目があります。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailFromAddressTextBox.Focus();
                        return;
                    }
                    if (sendMailHost == null || sendMailHost.Length == 0)
                    {
                        MessageBox.Show("設定されていない必須項目があります。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailHostTextBox.Focus();
                        return;
                    }
                    if (sendMailUserName == null || sendMailUserName.Length == 0)
                    {
                        MessageBox.Show("設定されていない必須項目があります。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailUserNameTextBox.Focus();
                        return;
                    }
                }
                // Spaces are trimmed before parsing, so " 587 " becomes 587.
                textBoxValue = sendMailPortTextBox.Text.Trim();
                if (ini.getBoolean("isHourlySendMail") || ini.getBoolean("isTwitterSendMail"))
                {
                    try
                    {
                        sendMailPort = int.Parse(textBoxValue);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("数値を指定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailPortTextBox.Focus();
                        return;
                    }
                }
                else
                {
                    // With no mail on, an empty port box is allowed and sendMailPort keeps the
                    // value it already had.
                    if (!textBoxValue.Equals(""))
                    {
                        try
                        {
                            sendMailPort = int.Parse(textBoxValue);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("数値を指定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            sendMailPortTextBox.Focus();
                            return;
                        }
                    }
                }
                isSsl = isSslCheckBox.Checked;
                sendMailPassword = sendMailPasswordTextBox.Text;
                if (ini.getBoolean("isHourlySendMail") || ini.getBoolean("isTwitterSendMail"))
                {
                    // The password is required in the same cases as the server fields, and the
                    // encrypted result, not the plain text, is what gets written.
                    if (sendMailPassword.Length == 0)
                    {
                        MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailPasswordTextBox.Focus();
                        return;
                    }
                    try
                    {
                        sendMailPasswordEnc = IniFile.encrypt(sendMailPassword);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("設定内容が不正です。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        sendMailPasswordTextBox.Focus();
                        return;
                    }
                }
                else
                {
                    // With no mail on, the password is encrypted again only when the box has text.
                    if (sendMailPassword.Length > 0)
                    {
                        try
                        {
                            sendMailPasswordEnc = IniFile.encrypt(sendMailPassword);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("設定内容が不正です。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            sendMailPasswordTextBox.Focus();
                            return;
                        }
                    }
                }

                // All checks have passed at this point; the ini is written only now, so a refusal
                // above leaves the stored settings untouched.
                ini.Write("SaveFolderPath", saveFolderPath);
                ini.Write("isNotWriteRelationData", isNotWriteRelationData);
                ini.Write("IsNotPrintData", isNotPrintData);
                ini.Write("IsNotPrintRelationData", isNotPrintRelationData);
                ini.Write("isLogWrite", isLogWrite);
                ini.Write("MatchingSkipPercent", matchingSkipPercent);

                ini.Write("sendMailFromAddress", sendMailFromAddress);
                ini.Write("sendMailHost", sendMailHost);
                ini.Write("sendMailPort", sendMailPort);
                ini.Write("isSsl", isSsl);
                ini.Write("sendMailUserName", sendMailUserName);
                ini.Write("sendMailPassword", sendMailPasswordEnc);
            }
            else if (setupTabControl.SelectedIndex == 1)
            {
                // wasErrorHourlySendMail both copies the controls into the fields and validates
                // them; it must run before the writes below, which read those fields.
                if (wasErrorHourlySendMail())
                {
                    return;
                }

                ini.Write("isHourlyDataWrite", isHourlyDataWrite);
                ini.Write("isHourlySendMail", isHourlySendMail);
                ini.Write("hourlySendMailAddress", hourlySendMailAddress);
                ini.Write("isHourlySendMailAddPicture", isHourlySendMailAddPicture);
                ini.Write("isHourlyNotSendWhenAllError", isHourlyNotSendWhenAllError);
                ini.Write("hourlySendMailSubject", hourlySendMailSubject);
                // The escaped one-line form of the body is written, not the multi-line text from
                // the box.
                ini.Write("hourlySendMailPreContents", hourlySendMailPreContentsLine);
            }
            else if (setupTabControl.SelectedIndex == 2)
            {
                // The same validate-then-write pattern as on the hourly tab; the Twitter hour and
                // interval fields come from the combos or, when those are empty, from the ini.
                if (wasErrorTwitterSendMail())
                {
                    return;
                }

                ini.Write("isTwitterSendMail", isTwitterSendMail);
                ini.Write("twitterHour", twitterHour);
                ini.Write("twitterInterval", twitterInterval);
                ini.Write("isTwitterNotSendWhenAllError", isTwitterNotSendWhenAllError);
                ini.Write("twitterSendMailAddress", twitterSendMailAddress);
                ini.Write("twitterSendMailSubject", twitterSendMailSubject);
                ini.Write("twitterSendMailContents", twitterSendMailContentsLine);
            }
            else if (setupTabControl.SelectedIndex == 3)
            {
                // Validation fills errorNoticeMin and the *Line body before the writes below use
                // them.
                if (wasErrorErrorNotice())
                {
                    return;
                }

                ini.Write("isErrorNoticeSendMail", isErrorNoticeSendMail);
                ini.Write("errorNoticeMin", errorNoticeMin);
                ini.Write("errorNoticeSendMailAddress", errorNoticeSendMailAddress);
                ini.Write("errorNoticeSendMailSubject", errorNoticeSendMailSubject);
                ini.Write("errorNoticeSendMailContents", errorNoticeSendMailContentsLine);
            }

            // Reached only when every check of the current tab has passed and its values are
            // written.
            wasError = false;
            wasChange = false;
            adhibitionButton.Enabled = false;
        }

        /// <summary>
        /// Raised before the tab changes; cancelling the event keeps the user on the current tab
        /// with its unsaved edits. Confirming lets the switch go on, and Selected then reloads the
        /// new tab from the ini.
        /// </summary>
        private void setupTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (wasChange)
            {
                DialogResult result = MessageBox.Show("本画面で行った修正内容が破棄されますが、よろしいですか？必要なら適用ボタンで保存してください。", "DStream", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }

        private void setupTabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Reloads the newly shown tab from the ini and clears wasChange, since the previous
            // tab's edits were either applied or the user agreed to drop them.
            detailSetupForm_Load(sender, e);
        }

        /// <summary>
        /// The box has AutoCheck off, so this handler does the toggling itself. Turning it on is
        /// refused while the sender address box on the standard tab is empty; turning it off always
        /// works. A null sender, as the Load handler passes, skips the toggle and only updates
        /// which hourly controls are enabled.
        /// </summary>
        private void isHourlySendMailCheckBox_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (!isHourlySendMailCheckBox.Checked)
                {
                    // Reads the sender box as the control holds it, not the value stored in the
                    // ini.
                    if (sendMailFromAddressTextBox.Text.Length == 0)
                    {
                        MessageBox.Show("標準設定タブのメール共通設定を先に設定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Returns before change(), so a refused click changes neither the box nor
                        // the dirty flag.
                        return;
                    }
                    isHourlySendMailCheckBox.Checked = true;
                }
                else
                {
                    isHourlySendMailCheckBox.Checked = false;
                }
                change();
            }

            // The data-file checkbox is not in either list, so it stays usable whether hourly mail
            // is on or off.
            if (isHourlySendMailCheckBox.Checked)
            {
                hourlySendMailAddressTextBox.Enabled = true;
                isHourlySendMailAddPictureCheckBox.Enabled = true;
                isHourlyNotSendWhenAllErrorCheckBox.Enabled = true;
                hourlySendMailSubjectTextBox.Enabled = true;
                hourlySendMailPreContentsTextBox.Enabled = true;
                hourlyJustSendMailButton.Enabled = true;
            }
            else
            {
                hourlySendMailAddressTextBox.Enabled = false;
                isHourlySendMailAddPictureCheckBox.Enabled = false;
                isHourlyNotSendWhenAllErrorCheckBox.Enabled = false;
                hourlySendMailSubjectTextBox.Enabled = false;
                hourlySendMailPreContentsTextBox.Enabled = false;
                hourlyJustSendMailButton.Enabled = false;
            }
        }

        /// <summary>
        /// Sends one hourly summary now from the tab's current, unsaved controls. Server, port,
        /// SSL, user and password come from the ini, so unapplied edits to the common mail settings
        /// are not used.
        /// </summary>
        private void hourlyJustSendMailButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Every early exit resets the wait cursor before it shows a message.
            if (wasErrorHourlySendMail())
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            try
            {
                // The first argument is the summary window in minutes, 60 here, like the Twitter
                // sender, which passes its interval times 60. A false result means there was
                // nothing to send and is reported as no target data.
                if (!DGData.sendmailWithPicture(60, hourlySendMailSubject, hourlySendMailPreContents,
                    DGStreamIniFile.getInstance().getString("sendMailFromAddress"), hourlySendMailAddress,
                    DGStreamIniFile.getInstance().getString("sendMailHost"),
                    DGStreamIniFile.getInstance().getInt("sendMailPort"),
                    DGStreamIniFile.getInstance().getBoolean("isSsl"),
                    DGStreamIniFile.getInstance().getString("sendMailUserName"),
                    IniFile.decrypt(DGStreamIniFile.getInstance().getString("sendMailPassword")),
                    isHourlySendMailAddPicture, true, isHourlyNotSendWhenAllError))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show("対象データがありませんでした。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception e2)
            {
                // Any exception from decrypting or sending is shown with its message and stack
                // trace, and the dialog stays open.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show("メール送信に失敗しました。設定内容を確認してください。[" + e2.Message + "],[" + e2.StackTrace + "]", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            MessageBox.Show("メールを送信しました。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copies every hourly control into its field, then validates. It returns true after
        /// showing a message and focusing the first offending control. Only the address and subject
        /// are required, and only while hourly mail is checked.
        /// </summary>
        private bool wasErrorHourlySendMail()
        {
            isHourlyDataWrite = isHourlyDataWriteCheckBox.Checked;
            isHourlySendMail = isHourlySendMailCheckBox.Checked;
            hourlySendMailAddress = hourlySendMailAddressTextBox.Text;
            isHourlySendMailAddPicture = isHourlySendMailAddPictureCheckBox.Checked;
            isHourlyNotSendWhenAllError = isHourlyNotSendWhenAllErrorCheckBox.Checked;
            hourlySendMailSubject = hourlySendMailSubjectTextBox.Text;
            hourlySendMailPreContents = hourlySendMailPreContentsTextBox.Text;
            // On Windows, "line1\r\nline2" becomes "line1\nline2" with a literal backslash, which
            // is the form the ini stores.
            hourlySendMailPreContentsLine = hourlySendMailPreContents.Replace(System.Environment.NewLine, @"\n");

            if (isHourlySendMail)
            {
                if (hourlySendMailAddress.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    hourlySendMailAddressTextBox.Focus();
                    return true;
                }
                if (hourlySendMailSubject.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    hourlySendMailSubjectTextBox.Focus();
                    return true;
                }
            }
            // With hourly mail off, any values pass and are saved as they are.
            return false;
        }

        /// <summary>
        /// The same manual toggle as the hourly box: turning it on needs a non-empty sender address
        /// on the standard tab, turning it off always works, and a null sender only refreshes the
        /// enabled state.
        /// </summary>
        private void isTwitterSendMailCheckBox_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (!isTwitterSendMailCheckBox.Checked)
                {
                    if (sendMailFromAddressTextBox.Text.Length == 0)
                    {
                        MessageBox.Show("標準設定タブのメール共通設定を先に設定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    isTwitterSendMailCheckBox.Checked = true;
                }
                else
                {
                    isTwitterSendMailCheckBox.Checked = false;
                }
                change();
            }

            // The length check and send buttons follow the same enabled state as the other Twitter
            // controls.
            if (isTwitterSendMailCheckBox.Checked)
            {
                twitterHourComboBox.Enabled = true;
                twitterIntervalComboBox.Enabled = true;
                isTwitterNotSendWhenAllErrorCheckBox.Enabled = true;
                twitterSendMailAddressTextBox.Enabled = true;
                twitterSendMailSubjectTextBox.Enabled = true;
                twitterSendMailContentsTextBox.Enabled = true;
                twitterJustSendMailButton.Enabled = true;
                twitterLengthCheckButton.Enabled = true;
            }
            else
            {
                twitterHourComboBox.Enabled = false;
                twitterIntervalComboBox.Enabled = false;
                isTwitterNotSendWhenAllErrorCheckBox.Enabled = false;
                twitterSendMailAddressTextBox.Enabled = false;
                twitterSendMailSubjectTextBox.Enabled = false;
                twitterSendMailContentsTextBox.Enabled = false;
                twitterJustSendMailButton.Enabled = false;
                twitterLengthCheckButton.Enabled = false;
            }
        }

        /// <summary>
        /// Sends one Twitter summary now from the unsaved tab values, with the common server
        /// settings read from the ini.
        /// </summary>
        private void twitterJustSendMailButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (wasErrorTwitterSendMail())
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            // The interval list holds hours. For example, 6 gives a window of 360 minutes for the
            // summary.
            // wasErrorTwitterSendMail has already read twitterInterval from its combo.
            int minutes = twitterInterval * 60;
            try
            {
                // No picture is attached here, unlike the hourly sender, whose picture flag comes
                // from its checkbox.
                if (!DGData.sendmailWithPicture(minutes, twitterSendMailSubject, twitterSendMailContents,
                    DGStreamIniFile.getInstance().getString("sendMailFromAddress"), twitterSendMailAddress,
                    DGStreamIniFile.getInstance().getString("sendMailHost"),
                    DGStreamIniFile.getInstance().getInt("sendMailPort"),
                    DGStreamIniFile.getInstance().getBoolean("isSsl"),
                    DGStreamIniFile.getInstance().getString("sendMailUserName"),
                    IniFile.decrypt(DGStreamIniFile.getInstance().getString("sendMailPassword")),
                    false, false, isTwitterNotSendWhenAllError))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show("対象データがありませんでした。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception e2)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show("メール送信に失敗しました。設定内容を確認してください。[" + e2.Message + "],[" + e2.StackTrace + "]", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            MessageBox.Show("メールを送信しました。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Collects the Twitter controls into fields and validates them. An address is required,
        /// plus at least one of subject or body. A stored hour or interval that is not in its list
        /// leaves the combo empty: the stored value is then kept, and refused while Twitter mail is on.
        /// </summary>
        private bool wasErrorTwitterSendMail()
        {
            isTwitterSendMail = isTwitterSendMailCheckBox.Checked;
            twitterHour = twitterHourComboBox.Text.Length > 0 ? int.Parse(twitterHourComboBox.Text) : DGStreamIniFile.getInstance().getInt("twitterHour");
            twitterInterval = twitterIntervalComboBox.Text.Length > 0 ? int.Parse(twitterIntervalComboBox.Text) : DGStreamIniFile.getInstance().getInt("twitterInterval");
            isTwitterNotSendWhenAllError = isTwitterNotSendWhenAllErrorCheckBox.Checked;
            twitterSendMailAddress = twitterSendMailAddressTextBox.Text;
            twitterSendMailSubject = twitterSendMailSubjectTextBox.Text;
            twitterSendMailContents = twitterSendMailContentsTextBox.Text;
            twitterSendMailContentsLine = twitterSendMailContents.Replace(System.Environment.NewLine, @"\n");

            if (isTwitterSendMail)
            {
                if (twitterHourComboBox.Text.Length == 0 || twitterIntervalComboBox.Text.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    (twitterHourComboBox.Text.Length == 0 ? twitterHourComboBox : twitterIntervalComboBox).Focus();
                    return true;
                }
                if (twitterSendMailAddress.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    twitterSendMailAddressTextBox.Focus();
                    return true;
                }
                if (twitterSendMailSubject.Length == 0 && twitterSendMailContents.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    twitterSendMailContentsTextBox.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shows how the subject and body would look with sample values and counts their
        /// characters, so the user can compare them with Twitter's 140 limit; nothing is sent or
        /// saved.
        /// </summary>
        private void twitterLengthCheckButton_Click(object sender, EventArgs e)
        {
            String subject = twitterSendMailSubjectTextBox.Text;
            // A subject or body that is no valid format string is reported instead of counted.
            try
            {
                // Sample arguments {0} to {8} are today's date and times, 240 data, 2 errors and
                // three fixed readings. A subject of "Avg {6}" gives "Avg 0.121", 9 characters,
                // while {9} or a stray brace throws FormatException.
                String subjectSmplRep = String.Format(subject, DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("HH:mm"), DateTime.Now.ToString("MM/dd"), DateTime.Now.ToString("HH:mm"), 240, 2, "0.121", "0.072", "0.165");
                String contents = twitterSendMailContentsTextBox.Text;
                String contentsSmplRep = String.Format(contents, DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("HH:mm"), DateTime.Now.ToString("MM/dd"), DateTime.Now.ToString("HH:mm"), 240, 2, "0.121", "0.072", "0.165");

                // Length counts UTF-16 code units; the total is only shown to the user and never
                // checked against 140.
                MessageBox.Show("サブジェクト例[" + subjectSmplRep + "]\n本文例[" + contentsSmplRep + "]\nサブジェクト" + subjectSmplRep.Length + "文字、本文" + contentsSmplRep.Length +
"文字、合わせて" + (subjectSmplRep.Length + contentsSmplRep.Length) + "文字です。\nTwitterは140文字制限です。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (FormatException e2)
            {
                MessageBox.Show("設定内容が不正です。[" + e2.Message + "]", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// A manual toggle like the other two send boxes: turning it on needs the standard tab's
        /// sender address, and a null sender only refreshes which notice controls are enabled.
        /// </summary>
        private void isErrorNoticeCheckBox_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (!isErrorNoticeCheckBox.Checked)
                {
                    if (sendMailFromAddressTextBox.Text.Length == 0)
                    {
                        MessageBox.Show("標準設定タブのメール共通設定を先に設定してください。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    isErrorNoticeCheckBox.Checked = true;
                }
                else
                {
                    isErrorNoticeCheckBox.Checked = false;
                }
                change();
            }

            if (isErrorNoticeCheckBox.Checked)
            {
                errorNoticeMinComboBox.Enabled = true;
                errorNoticeAddressTextBox.Enabled = true;
                errorNoticeSubjectTextBox.Enabled = true;
                errorNoticeContentsTextBox.Enabled = true;
                errorNoticeJustSendMailButton.Enabled = true;
            }
            else
            {
                errorNoticeMinComboBox.Enabled = false;
                errorNoticeAddressTextBox.Enabled = false;
                errorNoticeSubjectTextBox.Enabled = false;
                errorNoticeContentsTextBox.Enabled = false;
                errorNoticeJustSendMailButton.Enabled = false;
            }
        }

        /// <summary>
        /// Sends a test notice now, formatted as though errors had run for the chosen number of
        /// minutes up to the present.
        /// </summary>
        private void errorNoticeJustSendMailButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (wasErrorErrorNotice())
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }
            // errorNoticeMin comes from wasErrorErrorNotice above. With 15 and a current time of
            // 10:30, errorTime is 10:15, so {1} is "10:15", {2} "10:30" and {3} "15".
            TimeSpan ts = new TimeSpan(0, errorNoticeMin, 0);
            DateTime now = DateTime.Now;
            DateTime errorTime = now - ts;
            // A subject or body that is no valid format string fails like the sending.
            try
            {
                // Subject and body take the same four arguments; {0} is errorTime's date, which is
                // the previous day when the minutes reach back past midnight.
                String subject = String.Format(errorNoticeSendMailSubject, errorTime.ToString("yyyy/MM/dd"), errorTime.ToString("HH:mm"), now.ToString("HH:mm"), errorNoticeMin.ToString());
                String contents = String.Format(errorNoticeSendMailContents, errorTime.ToString("yyyy/MM/dd"), errorTime.ToString("HH:mm"), now.ToString("HH:mm"), errorNoticeMin.ToString());
                // No attachment is passed, and unlike sendmailWithPicture there is no false result
                // to handle here, only exceptions.
                DGData.sendmailWithAttachment(subject, contents, DGStreamIniFile.getInstance().getString("sendMailFromAddress"),
                errorNoticeSendMailAddress, DGStreamIniFile.getInstance().getString("sendMailHost"), DGStreamIniFile.getInstance().getInt("sendMailPort"),
                DGStreamIniFile.getInstance().getBoolean("isSsl"), DGStreamIniFile.getInstance().getString("sendMailUserName"),
                IniFile.decrypt(DGStreamIniFile.getInstance().getString("sendMailPassword")), null);
            }
            catch (Exception e2)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show("メール送信に失敗しました。設定内容を確認してください。[" + e2.Message + "],[" + e2.StackTrace + "]", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            MessageBox.Show("メールを送信しました。", "線量計自動読取りソフト DGStream", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Collects the error-notice controls into fields. While notices are on, the minutes and an
        /// address are required, plus at least one of subject or body. Minutes stored but not in the
        /// list leave the combo empty, and the stored value is kept while notices are off.
        /// </summary>
        private bool wasErrorErrorNotice()
        {
            isErrorNoticeSendMail = isErrorNoticeCheckBox.Checked;
            errorNoticeMin = errorNoticeMinComboBox.Text.Length > 0 ? int.Parse(errorNoticeMinComboBox.Text) : DGStreamIniFile.getInstance().getInt("errorNoticeMin");
            errorNoticeSendMailAddress = errorNoticeAddressTextBox.Text;
            errorNoticeSendMailSubject = errorNoticeSubjectTextBox.Text;
            errorNoticeSendMailContents = errorNoticeContentsTextBox.Text;
            errorNoticeSendMailContentsLine = errorNoticeSendMailContents.Replace(System.Environment.NewLine, @"\n");

            if (isErrorNoticeSendMail)
            {
                if (errorNoticeMinComboBox.Text.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorNoticeMinComboBox.Focus();
                    return true;
                }
                if (errorNoticeSendMailAddress.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorNoticeAddressTextBox.Focus();
                    return true;
                }
                if (errorNoticeSendMailSubject.Length == 0 && errorNoticeSendMailContents.Length == 0)
                {
                    MessageBox.Show("必須項目が設定されていません。", "DGStream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    errorNoticeContentsTextBox.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The single place that marks the form dirty; every edit handler calls it, and both the
        /// Load handler and a successful apply undo its two effects.
        /// </summary>
        private void change()
        {
            adhibitionButton.Enabled = true;
            wasChange = true;
        }
        /// <summary>
        /// These handlers only forward control edits to change(); the value that gets saved is read
        /// from the control at apply time, not here.
        /// </summary>
        private void saveFolderTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void notPrintDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void matchingSkipPercentTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailToAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void sendMailFromAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void sendMailHostTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void sendMailPortTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void sendMailUserNameTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void sendMailPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailAddPictureCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailPreSentenceTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void notWriteRelationDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void notPrintRelationDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void isHourlySendMailAddPictureCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailSubjectTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void hourlySendMailPreContentsTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        /// <summary>
        /// Fires whenever a list item gets selected, including when the Load handler sets Text to a
        /// listed value.
        /// </summary>
        private void twitterHourComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            change();
        }
        private void twitterIntervalComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            change();
        }
        private void twitterSendMailAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void twitterSendMailSubjectTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void twitterSendMailContentsTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        /// <summary>
        /// Like the Twitter combos, a drop-down list fires this only through selection, so the user
        /// cannot type a value outside the list.
        /// </summary>
        private void errorNoticeMinComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            change();
        }
        private void errorNoticeAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void errorNoticeSubjectTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }
        private void errorNoticeContentsTextBox_TextChanged(object sender, EventArgs e)
        {
            change();
        }

        /// <summary>
        /// These CheckedChanged handlers also fire during the Load handler when the stored value
        /// differs from the control's state, which is why it resets wasChange last.
        /// </summary>
        private void isTwitterNotSendWhenAllErrorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }

        private void isHourlyNotSendWhenAllErrorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
        private void isSslCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }

        /// <summary>
        /// Saved with the standard tab; like its neighbors it only marks the form dirty.
        /// </summary>
        private void isLogWriteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }

        /// <summary>
        /// Saved with the hourly tab even while hourly mail is off, since wasErrorHourlySendMail
        /// puts no condition on it.
        /// </summary>
        private void isHourlyDataWriteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            change();
        }
    }
}
