/*
 * Builds a dialog that fetches one raw SMART byte block from a HardDrive and writes it into a
 * multiline text box, one value per space-separated token. The constructor stores the drive and
 * mode, then selects the first format. That selection raises the format handler, which runs
 * readRawData, so the drive is queried before the window is shown. Refresh and every format change
 * query the drive again. A change of the per-line count only re-splits the text already in the
 * box. The text box is both the output of readRawData and the input of the reflow, so the two must
 * keep writing values as tokens without inner spaces.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// Shows one block of raw SMART data from a HardDrive as decimal, hex or binary, laid out with
    /// a user-chosen number of values per line. The block is picked by mMode, a string from "1" to
    /// "8".
    /// </summary>
    public class frmRawSmart : Form
    {
        private IContainer components;
        private string mMode;
        private TextBox txtRawData;
        private NumericUpDown nmuPerLine;
        private Label label1;
        private Button btnOK;
        private Button btnRefresh;
        private ComboBox cmbFormat;
        private Label label2;
        /// <summary>
        /// Null after the parameterless constructor. If readRawData then runs with a mode from 1 to
        /// 8, the getter call throws NullReferenceException, and the general catch shows it in the
        /// wrapped error dialog.
        /// </summary>
        private HardDrive mDevice;
        /// <summary>
        /// Disposes components only on an explicit dispose and only when it is non-null, then lets
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The per-line box starts at 12 with a minimum of 1. cmbFormat gets its three items here,
        /// but no index is chosen, so it stays at -1 until the constructor sets it. The item order
        /// Byte, Hex, Binary is what readRawData's index tests rely on, so reordering the items
        /// changes the output.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRawSmart));
            this.txtRawData = new TextBox();
            this.nmuPerLine = new NumericUpDown();
            this.label1 = new Label();
            this.btnOK = new Button();
            this.btnRefresh = new Button();
            this.cmbFormat = new ComboBox();
            this.label2 = new Label();
            ((ISupportInitialize)this.nmuPerLine).BeginInit();
            base.SuspendLayout();
            this.txtRawData.BorderStyle = BorderStyle.FixedSingle;
            this.txtRawData.Location = new Point(2, 30);
            this.txtRawData.Multiline = true;
            this.txtRawData.Name = "txtRawData";
            this.txtRawData.ScrollBars = ScrollBars.Both;
            this.txtRawData.Size = new Size(422, 232);
            this.txtRawData.TabIndex = 0;
            this.txtRawData.WordWrap = false;
            this.nmuPerLine.Location = new Point(80, 6);
            this.nmuPerLine.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmuPerLine.Name = "nmuPerLine";
            this.nmuPerLine.Size = new Size(51, 20);
            this.nmuPerLine.TabIndex = 1;
            this.nmuPerLine.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.nmuPerLine.ValueChanged += new EventHandler(this.nmuPerLine_ValueChanged);
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(1, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(78, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Bytes Per Line:";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(331, 267);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(93, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnRefresh.Location = new Point(230, 267);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(93, 23);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] { "Byte", "Hex", "Binary" });
            this.cmbFormat.Location = new Point(274, 5);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new Size(132, 21);
            this.cmbFormat.TabIndex = 7;
            this.cmbFormat.SelectedIndexChanged += new EventHandler(this.cmbFormat_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(230, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Format:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(14, 136, 138);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(429, 295);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.cmbFormat);
            base.Controls.Add(this.btnRefresh);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.nmuPerLine);
            base.Controls.Add(this.txtRawData);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmRawSmart";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Raw SMART Data";
            ((ISupportInitialize)this.nmuPerLine).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Leaves mMode at "-1", which matches no block, so readRawData leaves the box empty and
        /// still returns true. mDevice stays null here, so DeviceID and PNPDeviceID need the other
        /// constructor.
        /// </summary>
        public frmRawSmart()
        {
            this.mMode = "-1";
            this.InitializeComponent();
        }
        public frmRawSmart(HardDrive pDeviceID, string pMode)
        {
            this.mMode = "-1";
            this.InitializeComponent();
            // pDeviceID is kept as the HardDrive whose getters readRawData calls.
            this.mDevice = pDeviceID;
            this.mMode = pMode;
            // Must come after mDevice and mMode are set. Changing SelectedIndex raises
            // SelectedIndexChanged, which calls readRawData and queries the drive at once.
            this.cmbFormat.SelectedIndex = 0;
            // The titles here and the getters in readRawData use the same mode strings. Add or
            // change a mode in both places.
            if (this.mMode == "1")
            {
                // Each mode branch sets its title and returns. If the query triggered above
                // failed, its dialog has already appeared during construction, before this title
                // is set.
                this.Text = "Raw SMART Data - Device Identity";
                return;
            }
            if (this.mMode == "2")
            {
                this.Text = "Raw SMART Data - Version";
                return;
            }
            if (this.mMode == "3")
            {
                this.Text = "Raw SMART Data - Status";
                return;
            }
            if (this.mMode == "4")
            {
                this.Text = "Raw SMART Data - Attributes";
                return;
            }
            if (this.mMode == "5")
            {
                this.Text = "Raw SMART Data - Thresholds";
                return;
            }
            if (this.mMode == "6")
            {
                this.Text = "Raw SMART Data - Error Log";
                return;
            }
            if (this.mMode == "7")
            {
                this.Text = "Raw SMART Data - Self Test Log";
                return;
            }
            // Mode "8" is the last one tested. Any other value matches none of these tests and
            // keeps the title set in InitializeComponent.
            if (this.mMode == "8")
            {
                this.Text = "Raw Data - SATA Phy Log";
            }
        }
        /// <summary>
        /// Clears the box and refills it from the drive. Returns false only after a dialog has
        /// shown the failure. An unknown mode gives an empty box and true.
        /// </summary>
        public bool readRawData()
        {
            bool result;
            try
            {
                // The box is cleared before the fetch, so a getter that throws leaves it empty
                // behind the error dialog.
                this.txtRawData.Clear();
                byte[] data = null;
                // == on strings compares their characters exactly, so values such as "01" or " 1"
                // match no mode and fetch nothing.
                if (this.mMode == "1")
                {
                    data = this.mDevice.GetRawDeviceIdentity();
                }
                else
                {
                    if (this.mMode == "2")
                    {
                        data = this.mDevice.GetRawSmartVersion();
                    }
                    else
                    {
                        if (this.mMode == "3")
                        {
                            data = this.mDevice.GetRawSmartStatus();
                        }
                        else
                        {
                            if (this.mMode == "4")
                            {
                                data = this.mDevice.GetRawSmartAttributes();
                            }
                            else
                            {
                                if (this.mMode == "5")
                                {
                                    data = this.mDevice.GetRawSmartThreshold();
                                }
                                else
                                {
                                    if (this.mMode == "6")
                                    {
                                        data = this.mDevice.GetRawSmartErrorLog();
                                    }
                                    else
                                    {
                                        if (this.mMode == "7")
                                        {
                                            data = this.mDevice.GetRawSmartSelfTestLog();
                                        }
                                        else
                                        {
                                            if (this.mMode == "8")
                                            {
                                                data = this.mDevice.GetRawPhyLog();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A getter that returns null is treated like an unknown mode: the box stays empty
                // and the method still returns true.
                if (data != null)
                {
                    // Example: 512 bytes at 12 per line give 42 full lines and a 43rd line of 8
                    // values.
                    int i = 0;
                    // Each pass of this loop writes one line. The inner loop advances i, and the
                    // outer loop only tests it.
                    while (i < data.Length)
                    {
                        // The count is compared as decimal because NumericUpDown.Value is decimal.
                        // The designer sets nmuPerLine.Minimum to 1, so each pass moves i forward;
                        // at 0 the outer loop would never end.
                        for (int j = 0; (decimal) j < this.nmuPerLine.Value && i < data.Length; i++, j++)
                        {
                            // Index -1 (nothing chosen) falls back to decimal. Any index past 1
                            // means binary.
                            if (this.cmbFormat.SelectedIndex == -1 || this.cmbFormat.SelectedIndex == 0)
                            {
                                // The byte is turned into an int in the string concatenation and
                                // printed in decimal without padding, so values take one to three
                                // digits and columns are not aligned.
                                this.txtRawData.AppendText(data[i] + " ");
                            }
                            else
                            {
                                if (this.cmbFormat.SelectedIndex == 1)
                                {
                                    // X2 pads to two digits, e.g. 10 becomes 0x0A.
                                    this.txtRawData.AppendText("0x" + data[i].ToString("X2") + " ");
                                }
                                else
                                {
                                    // Bits are written most significant first with no separator
                                    // between them, e.g. 5 becomes 00000101.
                                    if ((data[i] & 128) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 64) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 32) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 16) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 8) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 4) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 2) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    if ((data[i] & 1) > 0)
                                    {
                                        this.txtRawData.AppendText("1");
                                    }
                                    else
                                    {
                                        this.txtRawData.AppendText("0");
                                    }
                                    // Every format ends each value with a space.
                                    // nmuPerLine_ValueChanged depends on this to split the text
                                    // back into single values.
                                    this.txtRawData.AppendText(" ");
                                }
                            }
                        }
                        // The test compares i with the last index, not the length. After the final
                        // pass i equals data.Length, so a line break also follows the last line.
                        // If a pass stops with exactly one byte left, no break is written, and
                        // that byte is added to the same line. For example, 13 bytes at 12 per
                        // line give one line of 13 values.
                        if (i != data.Length - 1)
                        {
                            this.txtRawData.AppendText(Environment.NewLine);
                        }
                    }
                }
                // This point is reached even when no mode matched, so true means only that nothing
                // threw.
                result = true;
            }
            catch (swCustomException e)
            {
                // Each failure shows its own dialog before returning false, so callers need not
                // report it again.
                frmCustomException frmCustomException = new frmCustomException(e, "SMART Query Failed");
                // The dialog is modal, so the method returns only after the user closes it.
                frmCustomException.ShowDialog();
                result = false;
            }
            catch (SmartUnavailable )
            {
                // Reached when a getter throws SmartUnavailable. The two specific catches must
                // stay ahead of catch (Exception), because C# rejects a catch that an earlier,
                // more general one makes unreachable.
                MessageBox.Show("This SMART function is unavailable for this Hard Drive.", "SMART Function Unavailable.");
                result = false;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with this method's name as its source, so it
                // shows in the same dialog as a swCustomException.
                frmCustomException frmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to query the HDD via SMART.", "readRawData", ex), "SMART Query Failed");
                frmCustomException2.ShowDialog();
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Setting Mode changes only which block the next readRawData fetches. It does not re-query
        /// the drive or change the window title that the constructor set.
        /// </summary>
        public string Mode
        {
            get
            {
                return this.mMode;
            }
            set
            {
                this.mMode = value;
            }
        }
        /// <summary>
        /// Reads and writes through mDevice, so it needs a form built with a HardDrive.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return this.mDevice.DeviceID;
            }
            set
            {
                this.mDevice.DeviceID = value;
            }
        }
        /// <summary>
        /// Like DeviceID, this goes straight to mDevice and throws NullReferenceException on a form
        /// built without a HardDrive.
        /// </summary>
        public string PNPDeviceID
        {
            get
            {
                return this.mDevice.PNPDeviceID;
            }
            set
            {
                this.mDevice.PNPDeviceID = value;
            }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The result is ignored because readRawData has already shown any failure.
            this.readRawData();
        }
        /// <summary>
        /// Reflows the text already shown and does not query the drive again. Splitting on spaces
        /// and line breaks with empty entries removed leaves only the values for the new layout.
        /// </summary>
        private void nmuPerLine_ValueChanged(object sender, EventArgs e)
        {
            // Decimal, hex ("0x0A") and binary ("00000101") tokens contain no spaces, so each
            // piece is exactly one value. txtRawData is not read-only, so anything a user typed
            // into it is split and reflowed along with the values. An empty box gives an empty
            // array, and the text stays empty.
            string[] array = this.txtRawData.Text.Split(new char[]
			{
				' ',
				'\r',
				'\n'
			}, StringSplitOptions.RemoveEmptyEntries);
            this.txtRawData.Clear();
            // The new layout is built in a StringBuilder and assigned to Text once, instead of
            // being appended to the box piece by piece.
            StringBuilder builder = new StringBuilder();
            int i = 0;
            while (i < array.Length)
            {
                for (int j = 0; (decimal)j < this.nmuPerLine.Value && i < array.Length; i++, j++)
                {
                    builder.Append(array[i].Trim() + " ");
                }
                // This uses the same last-index test as readRawData, so it behaves the same way: a
                // break follows the final line, and a single leftover value joins the line before
                // it.
                if (i != array.Length - 1)
                {
                    builder.Append(Environment.NewLine);
                }
            }
            this.txtRawData.Text = builder.ToString();
        }
        /// <summary>
        /// Changing the format queries the drive again and rebuilds the text from fresh bytes.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs when the constructor sets SelectedIndex to 0. Every later format
            // switch re-reads the drive rather than converting the text already shown.
            this.readRawData();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK also has DialogResult.OK, so when the form is shown with ShowDialog the click
            // sets that result, and the form closes either way.
            base.Close();
        }
    }
}
