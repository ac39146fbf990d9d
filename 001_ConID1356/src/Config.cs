/*
 * A WinForms dialog that builds a 16-bit configuration word from its check boxes and spinners and
 * shows it as four hex digits in tbConfig. The change handlers share configurationWord: each
 * clears its own bit field, sets the new bits, then rewrites tbConfig, so the text box only
 * mirrors the word and nothing here parses it back. The constructor and the Default value button
 * load 0x0B87 before setting the controls, and btnOK closes the dialog with an OK result.
 */
namespace ConID1356
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ConIDHFTest;

    public class Config : System.Windows.Forms.Form
    {
        private CheckBox cbAuto;
        private Label label1;
        private NumericUpDown nudNb;
        private CheckBox cbZone;
        private CheckBox cbCntOn;
        private Label label2;
        private Label lbPC;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox tbConfig;
        private Label label7;
        private Button button1;
        private Button btnOK;
        private Label label8;
        private NumericUpDown nudPC;
        private System.ComponentModel.IContainer components = null;

        public VerticalProgressBar pbZone;
        /// <summary>
        /// Bit fields the handlers keep: 0xE000 percentage code, 0x1000 protected area, 0x0800
        /// autoselection, 0x0400 PIN counter on, 0x0380 max wrong PIN.
        /// </summary>
        private UInt16 configurationWord;

        protected override void Dispose(bool disposing) 
        {
            if (disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbAuto = new CheckBox();
            this.nudNb = new NumericUpDown();
            this.label1 = new Label();
            this.cbZone = new CheckBox();
            this.cbCntOn = new CheckBox();
            this.label2 = new Label();
            this.lbPC = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tbConfig = new TextBox();
            this.label7 = new Label();
            this.button1 = new Button();
            this.btnOK = new Button();
            this.label8 = new Label();
            this.nudPC = new NumericUpDown();
            this.pbZone = new VerticalProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.nudNb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPC)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAuto
            // 
            this.cbAuto.Checked = true;
            this.cbAuto.CheckState = CheckState.Checked;
            this.cbAuto.Location = new Point(11, 41);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.RightToLeft = RightToLeft.Yes;
            this.cbAuto.Size = new Size(191, 28);
            this.cbAuto.TabIndex = 0;
            this.cbAuto.Text = "Autoselection";
            this.cbAuto.TextAlign = ContentAlignment.MiddleRight;
            this.cbAuto.UseVisualStyleBackColor = true;
            this.cbAuto.CheckedChanged += new System.EventHandler(this.cbAuto_CheckedChanged);
            // 
            // nudNb
            // 
            this.nudNb.Location = new Point(158, 127);
            this.nudNb.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nudNb.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNb.Name = "nudNb";
            this.nudNb.Size = new Size(44, 20);
            this.nudNb.TabIndex = 2;
            this.nudNb.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nudNb.ValueChanged += new System.EventHandler(this.nudNb_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 72);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "PIN Counter:";
            // 
            // cbZone
            // 
            this.cbZone.Location = new Point(11, 160);
            this.cbZone.Name = "cbZone";
            this.cbZone.RightToLeft = RightToLeft.Yes;
            this.cbZone.Size = new Size(191, 28);
            this.cbZone.TabIndex = 4;
            this.cbZone.Text = "Protected area enabled";
            this.cbZone.TextAlign = ContentAlignment.MiddleRight;
            this.cbZone.UseVisualStyleBackColor = true;
            this.cbZone.CheckedChanged += new System.EventHandler(this.cbZone_CheckedChanged);
            // 
            // cbCntOn
            // 
            this.cbCntOn.Location = new Point(34, 93);
            this.cbCntOn.Name = "cbCntOn";
            this.cbCntOn.RightToLeft = RightToLeft.Yes;
            this.cbCntOn.Size = new Size(168, 28);
            this.cbCntOn.TabIndex = 5;
            this.cbCntOn.Text = "PIN couter enabled";
            this.cbCntOn.TextAlign = ContentAlignment.MiddleRight;
            this.cbCntOn.UseVisualStyleBackColor = true;
            this.cbCntOn.CheckedChanged += new System.EventHandler(this.cbCntOn_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(35, 132);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Max. wrong PIN";
            // 
            // lbPC
            // 
            this.lbPC.AutoSize = true;
            this.lbPC.Location = new Point(298, 108);
            this.lbPC.Name = "lbPC";
            this.lbPC.Size = new Size(27, 13);
            this.lbPC.TabIndex = 8;
            this.lbPC.Text = "75%";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(298, 41);
            this.label4.Name = "label4";
            this.label4.Size = new Size(25, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(298, 175);
            this.label5.Name = "label5";
            this.label5.Size = new Size(25, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "127";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(223, 21);
            this.label6.Name = "label6";
            this.label6.Size = new Size(77, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Protected area";
            // 
            // tbConfig
            // 
            this.tbConfig.BackColor = Color.Lime;
            this.tbConfig.Location = new Point(234, 213);
            this.tbConfig.Name = "tbConfig";
            this.tbConfig.Size = new Size(34, 20);
            this.tbConfig.TabIndex = 12;
            this.tbConfig.Text = "0B87";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(274, 216);
            this.label7.Name = "label7";
            this.label7.Size = new Size(26, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Hex";
            // 
            // button1
            // 
            this.button1.Location = new Point(16, 240);
            this.button1.Name = "button1";
            this.button1.Size = new Size(108, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Default value";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(175, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(117, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(124, 216);
            this.label8.Name = "label8";
            this.label8.Size = new Size(95, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Configuration word";
            // 
            // nudPC
            // 
            this.nudPC.BackColor = SystemColors.Control;
            this.nudPC.BorderStyle = BorderStyle.None;
            this.nudPC.ForeColor = SystemColors.Control;
            this.nudPC.Location = new Point(204, 109);
            this.nudPC.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudPC.Name = "nudPC";
            this.nudPC.Size = new Size(20, 16);
            this.nudPC.TabIndex = 17;
            this.nudPC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPC.ValueChanged += new System.EventHandler(this.nudPC_ValueChanged);
            // 
            // pbZone
            // 
            this.pbZone.BackColor = SystemColors.ActiveCaption;
            this.pbZone.ForeColor = Color.Blue;
            this.pbZone.Location = new Point(226, 41);
            this.pbZone.Name = "pbZone";
            this.pbZone.Size = new Size(66, 147);
            this.pbZone.Step = 1;
            this.pbZone.TabIndex = 7;
            this.pbZone.Click += new System.EventHandler(this.pbZone_Click);
            // 
            // Config
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(329, 286);
            this.Controls.Add(this.nudPC);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbConfig);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbPC);
            this.Controls.Add(this.pbZone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudNb);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbCntOn);
            this.Controls.Add(this.cbZone);
            this.Controls.Add(this.cbAuto);
            this.Name = "Config";
            this.Text = "Config";
            ((System.ComponentModel.ISupportInitialize)(this.nudNb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public UInt16 ConfigurationWord
        {
            get {return configurationWord;}
            set {configurationWord = value;}
        }

        public Config()
        {
            InitializeComponent();
            // The word is set before the controls because each setter raises its handler only when
            // the value really changes, and that handler edits the word in place. Here only nudPC
            // moves (1 to 0), which clears the top three bits that 0x0B87 already has clear.
            ConfigurationWord = 0x0B87;

            pbZone.Value = 0;
            nudPC.Value = 0;
            cbAuto.Checked = true;
            nudNb.Value = 7;
            cbZone.Checked = false;
            cbCntOn.Checked = false;
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void nudPC_ValueChanged(object sender, System.EventArgs e)
        {
            // nudPC runs from 0 to 4, so the bar gets 0, 25, 50, 75 or 100 and the switch covers
            // each of them.
            pbZone.Value = 25 * (int) nudPC.Value;
            // Clearing bits 13-15 first lets each case OR in its code with no leftover bits, while
            // 0% leaves them at 000. For example, 50% turns 0x0B87 into 0xAB87.
            ConfigurationWord &= 0x1FFF;

            switch(pbZone.Value)
            {
                case 0:
                    lbPC.Text = "0%";
                    break;


                case 25:
                    ConfigurationWord |= 0x8000;
                    lbPC.Text = "25%";
                    break;

                case 50:
                    ConfigurationWord |= 0xA000;
                    lbPC.Text = "50%";
                    break;

                case 75:
                    ConfigurationWord |= 0xC000;
                    lbPC.Text = "75%";
                    break;

                case 100:
                    
                    ConfigurationWord |= 0xE000;
                    lbPC.Text = "100%";
                    break;
            }
            tbConfig.Text = ConfigurationWord.ToString("X04");

        }

        private void pbZone_Click(object sender, System.EventArgs e)
        {
        
        }

	
        private void cbAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbAuto.Checked == true)
            {
                ConfigurationWord |= 0x800;
            }
            else
            {
                // 0xF7FF is the complement of 0x0800, so only the autoselection bit is cleared.
                ConfigurationWord &= 0xF7FF;
            }
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Same order as the constructor. Any handler the resets fire only sets a bit back to
            // what 0x0B87 already holds, so the word ends at 0x0B87.
            ConfigurationWord = 0x0B87;

            pbZone.Value = 0;
            nudPC.Value = 0;
            cbAuto.Checked = true;
            nudNb.Value = 7;
            cbZone.Checked = false;
            cbCntOn.Checked = false;
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void nudNb_ValueChanged(object sender, System.EventArgs e)
        {
            ConfigurationWord &= 0xFC7F;
            // The 1-7 value is shifted into bits 7-9. For 3, 0x0B87 & 0xFC7F gives 0x0807, and
            // 3<<7 = 0x180 then makes 0x0987.
            ConfigurationWord |= (UInt16) ((UInt16)nudNb.Value<<7 & 0x0380);
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void cbCntOn_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbCntOn.Checked == true)
            {
                ConfigurationWord |= 0x400;
            }
            else
            {
                ConfigurationWord &= 0xFBFF;
            }
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void cbZone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbZone.Checked == true)
            {
                ConfigurationWord |= 0x1000;
            }
            else
            {
                ConfigurationWord &= 0xEFFF;
            }
            tbConfig.Text = ConfigurationWord.ToString("X04");
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

     }
}
