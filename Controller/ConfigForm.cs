/*
 * Edits the settings of one PID_Controller in a three-tab dialog, covering tuning, range,
 * direction, output limits, setpoint action, gap, filter, display digits and process alarms.
 * RefreshUI copies the controller's values into the boxes. UpdateController parses the boxes and
 * writes them back in a fixed order, stopping at the first rejected entry. Apply and OK both run
 * UpdateController, then refresh the controller's faceplate and set ctl.pidsetting. The two
 * algorithm radios decide whether the three tuning boxes hold Kc/Ti/Td or Kp/Ki/Kd, both when
 * loading and when storing. A close requested by the user only hides the form, so the same
 * instance and its ctl reference are reused the next time it is shown.
 */
using System;
using System.Windows.Forms;

namespace Controller
{
    /// <summary>
    /// A dialog bound to one PID_Controller. It loads the controller's settings into the boxes,
    /// validates and writes them back, and refreshes the controller's faceplate.
    /// </summary>
    public class ConfigForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage basicTab;
        private TabPage advancedTab;
        private Panel panel1;
        private Button applyBtn;
        private Button cancelBtn;
        private Button okBtn;
        private GroupBox groupBox1;
        private Label label2;
        /// <summary>
        /// Holds Kc when nonintRadio is checked and Kp otherwise; RefreshTuningSettings and
        /// UpdateController both make that choice from the same radio.
        /// </summary>
        private TextBox kcBox;
        private Label kcLabel;
        private Label label4;
        /// <summary>
        /// Holds Td or Kd, chosen by nonintRadio in the same way as kcBox.
        /// </summary>
        private TextBox tdBox;
        private Label tdLabel;
        /// <summary>
        /// Unit label for tiBox, switched between "minutes" and "1/minute" along with the integral
        /// value it describes.
        /// </summary>
        private Label iEuLabel;
        /// <summary>
        /// Holds Ti or Ki, chosen by nonintRadio in the same way as kcBox.
        /// </summary>
        private TextBox tiBox;
        private Label tiLabel;
        private GroupBox groupBox3;
        private TextBox lclBox;
        private Label lclLabel;
        private TextBox uclBox;
        private Label uclLabel;
        private TabPage alarmsTab;
        private GroupBox groupBox2;
        /// <summary>
        /// The four alarm trigger boxes show an empty string when the controller's trigger is NaN.
        /// </summary>
        private TextBox llBox;
        private Label loloLabel;
        private TextBox lBox;
        private Label loLabel;
        private TextBox hBox;
        private Label hiLabel;
        private TextBox hhBox;
        private Label hihiLabel;
        private GroupBox groupBox4;
        private TextBox nameBox;
        private Label nameLabel;
        private RadioButton directRadio;
        private RadioButton reverseRadio;
        private GroupBox groupBox5;
        private RadioButton parallelRadio;
        private RadioButton nonintRadio;
        private GroupBox groupBox6;
        private TextBox lClampBox;
        private Label lClampLabel;
        private TextBox uClampBox;
        private Label uClampLabel;
        /// <summary>
        /// Accepted range is 0 to ctl.PVspan, read after the new calibration limits are stored.
        /// </summary>
        private TextBox gapWidthBox;
        private Label gapWidthLabel;
        private GroupBox groupBox7;
        private CheckBox trackBox;
        private RadioButton i_pdRadio;
        private RadioButton pi_dRadio;
        private RadioButton pidRadio;
        /// <summary>
        /// This label and euLabel1 through euLabel8 repeat ctl.EngUnit and are rewritten on every
        /// RefreshUI.
        /// </summary>
        private Label euLabel3;
        private Label label17;
        private Label label18;
        private Label label21;
        private TextBox pvfBox;
        private Label pvfLabel;
        private TextBox gapGainBox;
        private Label gapGainLabel;
        private TextBox euBox;
        private Label label23;
        private Label euLabel7;
        private Label euLabel6;
        private Label euLabel5;
        private Label euLabel4;
        private Label euLabel2;
        private Label euLabel1;
        private Button autoTuneBtn;
        private Label label16;
        private Label euLabel8;
        /// <summary>
        /// Accepted range is 0 to a quarter of ctl.PVspan.
        /// </summary>
        private TextBox hystBox;
        private Label hystLabel;
        /// <summary>
        /// Accepted range is 1 to 15; the parsed value is truncated to an int before it is stored.
        /// </summary>
        private TextBox digitsBox;
        private Label digitsLabel;
        private Label label3;
        private TextBox descriptionBox;
        private Label descriptionLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The controls are children of the form, so base.Dispose releases them along with the
            // form.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.basicTab = new System.Windows.Forms.TabPage();
            this.descriptionBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.directRadio = new System.Windows.Forms.RadioButton();
            this.reverseRadio = new System.Windows.Forms.RadioButton();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.euBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.euLabel2 = new System.Windows.Forms.Label();
            this.euLabel1 = new System.Windows.Forms.Label();
            this.lclBox = new System.Windows.Forms.TextBox();
            this.lclLabel = new System.Windows.Forms.Label();
            this.uclBox = new System.Windows.Forms.TextBox();
            this.uclLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.autoTuneBtn = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tdBox = new System.Windows.Forms.TextBox();
            this.tdLabel = new System.Windows.Forms.Label();
            this.iEuLabel = new System.Windows.Forms.Label();
            this.tiBox = new System.Windows.Forms.TextBox();
            this.tiLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.kcBox = new System.Windows.Forms.TextBox();
            this.kcLabel = new System.Windows.Forms.Label();
            this.advancedTab = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.trackBox = new System.Windows.Forms.CheckBox();
            this.i_pdRadio = new System.Windows.Forms.RadioButton();
            this.pi_dRadio = new System.Windows.Forms.RadioButton();
            this.pidRadio = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lClampBox = new System.Windows.Forms.TextBox();
            this.lClampLabel = new System.Windows.Forms.Label();
            this.uClampBox = new System.Windows.Forms.TextBox();
            this.uClampLabel = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gapWidthBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.digitsBox = new System.Windows.Forms.TextBox();
            this.digitsLabel = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pvfBox = new System.Windows.Forms.TextBox();
            this.pvfLabel = new System.Windows.Forms.Label();
            this.gapGainBox = new System.Windows.Forms.TextBox();
            this.gapGainLabel = new System.Windows.Forms.Label();
            this.euLabel3 = new System.Windows.Forms.Label();
            this.gapWidthLabel = new System.Windows.Forms.Label();
            this.parallelRadio = new System.Windows.Forms.RadioButton();
            this.nonintRadio = new System.Windows.Forms.RadioButton();
            this.alarmsTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.euLabel8 = new System.Windows.Forms.Label();
            this.hystBox = new System.Windows.Forms.TextBox();
            this.hystLabel = new System.Windows.Forms.Label();
            this.euLabel7 = new System.Windows.Forms.Label();
            this.euLabel6 = new System.Windows.Forms.Label();
            this.euLabel5 = new System.Windows.Forms.Label();
            this.euLabel4 = new System.Windows.Forms.Label();
            this.llBox = new System.Windows.Forms.TextBox();
            this.loloLabel = new System.Windows.Forms.Label();
            this.lBox = new System.Windows.Forms.TextBox();
            this.loLabel = new System.Windows.Forms.Label();
            this.hBox = new System.Windows.Forms.TextBox();
            this.hiLabel = new System.Windows.Forms.Label();
            this.hhBox = new System.Windows.Forms.TextBox();
            this.hihiLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.applyBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.basicTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.advancedTab.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.alarmsTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.basicTab);
            this.tabControl.Controls.Add(this.advancedTab);
            this.tabControl.Controls.Add(this.alarmsTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(303, 528);
            this.tabControl.TabIndex = 0;
            // 
            // basicTab
            // 
            this.basicTab.Controls.Add(this.descriptionBox);
            this.basicTab.Controls.Add(this.descriptionLabel);
            this.basicTab.Controls.Add(this.groupBox4);
            this.basicTab.Controls.Add(this.nameBox);
            this.basicTab.Controls.Add(this.nameLabel);
            this.basicTab.Controls.Add(this.groupBox3);
            this.basicTab.Controls.Add(this.groupBox1);
            this.basicTab.Location = new System.Drawing.Point(4, 22);
            this.basicTab.Name = "basicTab";
            this.basicTab.Padding = new System.Windows.Forms.Padding(3);
            this.basicTab.Size = new System.Drawing.Size(295, 502);
            this.basicTab.TabIndex = 0;
            this.basicTab.Text = "Basic Settings";
            this.basicTab.UseVisualStyleBackColor = true;
            // 
            // descriptionBox
            // 
            this.descriptionBox.Location = new System.Drawing.Point(91, 40);
            this.descriptionBox.Name = "descriptionBox";
            this.descriptionBox.Size = new System.Drawing.Size(189, 20);
            this.descriptionBox.TabIndex = 14;
            this.descriptionBox.Text = "Controller description";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(22, 43);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.descriptionLabel.TabIndex = 13;
            this.descriptionLabel.Text = "Description:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.directRadio);
            this.groupBox4.Controls.Add(this.reverseRadio);
            this.groupBox4.Location = new System.Drawing.Point(15, 235);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(265, 77);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Control Direction:";
            // 
            // directRadio
            // 
            this.directRadio.AutoSize = true;
            this.directRadio.Location = new System.Drawing.Point(21, 44);
            this.directRadio.Name = "directRadio";
            this.directRadio.Size = new System.Drawing.Size(85, 17);
            this.directRadio.TabIndex = 1;
            this.directRadio.TabStop = true;
            this.directRadio.Text = "Direct acting";
            this.directRadio.UseVisualStyleBackColor = true;
            // 
            // reverseRadio
            // 
            this.reverseRadio.AutoSize = true;
            this.reverseRadio.Location = new System.Drawing.Point(21, 20);
            this.reverseRadio.Name = "reverseRadio";
            this.reverseRadio.Size = new System.Drawing.Size(97, 17);
            this.reverseRadio.TabIndex = 0;
            this.reverseRadio.TabStop = true;
            this.reverseRadio.Text = "Reverse acting";
            this.reverseRadio.UseVisualStyleBackColor = true;
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(123, 14);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(157, 20);
            this.nameBox.TabIndex = 11;
            this.nameBox.Text = "Controller name";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(22, 17);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(83, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "Controller name:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.euBox);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.euLabel2);
            this.groupBox3.Controls.Add(this.euLabel1);
            this.groupBox3.Controls.Add(this.lclBox);
            this.groupBox3.Controls.Add(this.lclLabel);
            this.groupBox3.Controls.Add(this.uclBox);
            this.groupBox3.Controls.Add(this.uclLabel);
            this.groupBox3.Location = new System.Drawing.Point(15, 318);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(265, 113);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Measurement Range:";
            // 
            // euBox
            // 
            this.euBox.Location = new System.Drawing.Point(135, 80);
            this.euBox.Name = "euBox";
            this.euBox.Size = new System.Drawing.Size(53, 20);
            this.euBox.TabIndex = 14;
            this.euBox.Text = "eng unit";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 83);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(86, 13);
            this.label23.TabIndex = 13;
            this.label23.Text = "Engineering unit:";
            // 
            // euLabel2
            // 
            this.euLabel2.AutoSize = true;
            this.euLabel2.Location = new System.Drawing.Point(194, 57);
            this.euLabel2.Name = "euLabel2";
            this.euLabel2.Size = new System.Drawing.Size(22, 13);
            this.euLabel2.TabIndex = 6;
            this.euLabel2.Text = "EU";
            // 
            // euLabel1
            // 
            this.euLabel1.AutoSize = true;
            this.euLabel1.Location = new System.Drawing.Point(194, 31);
            this.euLabel1.Name = "euLabel1";
            this.euLabel1.Size = new System.Drawing.Size(22, 13);
            this.euLabel1.TabIndex = 5;
            this.euLabel1.Text = "EU";
            // 
            // lclBox
            // 
            this.lclBox.Location = new System.Drawing.Point(135, 54);
            this.lclBox.Name = "lclBox";
            this.lclBox.Size = new System.Drawing.Size(53, 20);
            this.lclBox.TabIndex = 4;
            this.lclBox.Text = "1.2345";
            // 
            // lclLabel
            // 
            this.lclLabel.AutoSize = true;
            this.lclLabel.Location = new System.Drawing.Point(18, 57);
            this.lclLabel.Name = "lclLabel";
            this.lclLabel.Size = new System.Drawing.Size(110, 13);
            this.lclLabel.TabIndex = 3;
            this.lclLabel.Text = "Lower calibration limit:";
            // 
            // uclBox
            // 
            this.uclBox.Location = new System.Drawing.Point(135, 28);
            this.uclBox.Name = "uclBox";
            this.uclBox.Size = new System.Drawing.Size(53, 20);
            this.uclBox.TabIndex = 1;
            this.uclBox.Text = "1.2345";
            // 
            // uclLabel
            // 
            this.uclLabel.AutoSize = true;
            this.uclLabel.Location = new System.Drawing.Point(18, 31);
            this.uclLabel.Name = "uclLabel";
            this.uclLabel.Size = new System.Drawing.Size(110, 13);
            this.uclLabel.TabIndex = 0;
            this.uclLabel.Text = "Upper calibration limit:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.autoTuneBtn);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tdBox);
            this.groupBox1.Controls.Add(this.tdLabel);
            this.groupBox1.Controls.Add(this.iEuLabel);
            this.groupBox1.Controls.Add(this.tiBox);
            this.groupBox1.Controls.Add(this.tiLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.kcBox);
            this.groupBox1.Controls.Add(this.kcLabel);
            this.groupBox1.Location = new System.Drawing.Point(15, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 161);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tuning Settings:";
            // 
            // label16
            // 
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(21, 113);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(228, 2);
            this.label16.TabIndex = 11;
            // 
            // autoTuneBtn
            // 
            this.autoTuneBtn.Location = new System.Drawing.Point(21, 125);
            this.autoTuneBtn.Name = "autoTuneBtn";
            this.autoTuneBtn.Size = new System.Drawing.Size(75, 23);
            this.autoTuneBtn.TabIndex = 9;
            this.autoTuneBtn.Text = "Auto Tune...";
            this.autoTuneBtn.UseVisualStyleBackColor = true;
            this.autoTuneBtn.Click += new System.EventHandler(this.autoTuneBtn_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(167, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "minutes";
            // 
            // tdBox
            // 
            this.tdBox.Location = new System.Drawing.Point(108, 80);
            this.tdBox.Name = "tdBox";
            this.tdBox.Size = new System.Drawing.Size(53, 20);
            this.tdBox.TabIndex = 7;
            this.tdBox.Text = "1.2345";
            // 
            // tdLabel
            // 
            this.tdLabel.AutoSize = true;
            this.tdLabel.Location = new System.Drawing.Point(18, 83);
            this.tdLabel.Name = "tdLabel";
            this.tdLabel.Size = new System.Drawing.Size(80, 13);
            this.tdLabel.TabIndex = 6;
            this.tdLabel.Text = "Derivative time:";
            // 
            // iEuLabel
            // 
            this.iEuLabel.AutoSize = true;
            this.iEuLabel.Location = new System.Drawing.Point(167, 57);
            this.iEuLabel.Name = "iEuLabel";
            this.iEuLabel.Size = new System.Drawing.Size(43, 13);
            this.iEuLabel.TabIndex = 5;
            this.iEuLabel.Text = "minutes";
            // 
            // tiBox
            // 
            this.tiBox.Location = new System.Drawing.Point(108, 54);
            this.tiBox.Name = "tiBox";
            this.tiBox.Size = new System.Drawing.Size(53, 20);
            this.tiBox.TabIndex = 4;
            this.tiBox.Text = "1.2345";
            // 
            // tiLabel
            // 
            this.tiLabel.AutoSize = true;
            this.tiLabel.Location = new System.Drawing.Point(18, 57);
            this.tiLabel.Name = "tiLabel";
            this.tiLabel.Size = new System.Drawing.Size(67, 13);
            this.tiLabel.TabIndex = 3;
            this.tiLabel.Text = "Integral time:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "% / %";
            // 
            // kcBox
            // 
            this.kcBox.Location = new System.Drawing.Point(108, 28);
            this.kcBox.Name = "kcBox";
            this.kcBox.Size = new System.Drawing.Size(53, 20);
            this.kcBox.TabIndex = 1;
            this.kcBox.Text = "1.2345";
            // 
            // kcLabel
            // 
            this.kcLabel.AutoSize = true;
            this.kcLabel.Location = new System.Drawing.Point(18, 31);
            this.kcLabel.Name = "kcLabel";
            this.kcLabel.Size = new System.Drawing.Size(77, 13);
            this.kcLabel.TabIndex = 0;
            this.kcLabel.Text = "Controller gain:";
            // 
            // advancedTab
            // 
            this.advancedTab.Controls.Add(this.groupBox7);
            this.advancedTab.Controls.Add(this.groupBox6);
            this.advancedTab.Controls.Add(this.groupBox5);
            this.advancedTab.Location = new System.Drawing.Point(4, 22);
            this.advancedTab.Name = "advancedTab";
            this.advancedTab.Padding = new System.Windows.Forms.Padding(3);
            this.advancedTab.Size = new System.Drawing.Size(295, 502);
            this.advancedTab.TabIndex = 1;
            this.advancedTab.Text = "Advanced Settings";
            this.advancedTab.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.trackBox);
            this.groupBox7.Controls.Add(this.i_pdRadio);
            this.groupBox7.Controls.Add(this.pi_dRadio);
            this.groupBox7.Controls.Add(this.pidRadio);
            this.groupBox7.Location = new System.Drawing.Point(15, 100);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(265, 131);
            this.groupBox7.TabIndex = 14;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Setpoint Action:";
            // 
            // trackBox
            // 
            this.trackBox.AutoSize = true;
            this.trackBox.Location = new System.Drawing.Point(21, 105);
            this.trackBox.Name = "trackBox";
            this.trackBox.Size = new System.Drawing.Size(211, 17);
            this.trackBox.TabIndex = 3;
            this.trackBox.Text = "Track process variable in manual mode";
            this.trackBox.UseVisualStyleBackColor = true;
            // 
            // i_pdRadio
            // 
            this.i_pdRadio.AutoSize = true;
            this.i_pdRadio.Location = new System.Drawing.Point(21, 67);
            this.i_pdRadio.Name = "i_pdRadio";
            this.i_pdRadio.Size = new System.Drawing.Size(183, 17);
            this.i_pdRadio.TabIndex = 2;
            this.i_pdRadio.TabStop = true;
            this.i_pdRadio.Text = "Proportional and derivative on PV";
            this.i_pdRadio.UseVisualStyleBackColor = true;
            // 
            // pi_dRadio
            // 
            this.pi_dRadio.AutoSize = true;
            this.pi_dRadio.Location = new System.Drawing.Point(21, 44);
            this.pi_dRadio.Name = "pi_dRadio";
            this.pi_dRadio.Size = new System.Drawing.Size(204, 17);
            this.pi_dRadio.TabIndex = 1;
            this.pi_dRadio.TabStop = true;
            this.pi_dRadio.Text = "Proportional on error, derivative on PV";
            this.pi_dRadio.UseVisualStyleBackColor = true;
            // 
            // pidRadio
            // 
            this.pidRadio.AutoSize = true;
            this.pidRadio.Location = new System.Drawing.Point(21, 20);
            this.pidRadio.Name = "pidRadio";
            this.pidRadio.Size = new System.Drawing.Size(190, 17);
            this.pidRadio.TabIndex = 0;
            this.pidRadio.TabStop = true;
            this.pidRadio.Text = "Proportional and derivative on error";
            this.pidRadio.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.lClampBox);
            this.groupBox6.Controls.Add(this.lClampLabel);
            this.groupBox6.Controls.Add(this.uClampBox);
            this.groupBox6.Controls.Add(this.uClampLabel);
            this.groupBox6.Location = new System.Drawing.Point(15, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(265, 75);
            this.groupBox6.TabIndex = 14;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Controller Output Limits:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(221, 49);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "%";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(221, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 13);
            this.label18.TabIndex = 5;
            this.label18.Text = "%";
            // 
            // lClampBox
            // 
            this.lClampBox.Location = new System.Drawing.Point(162, 46);
            this.lClampBox.Name = "lClampBox";
            this.lClampBox.Size = new System.Drawing.Size(53, 20);
            this.lClampBox.TabIndex = 4;
            this.lClampBox.Text = "1.2345";
            // 
            // lClampLabel
            // 
            this.lClampLabel.AutoSize = true;
            this.lClampLabel.Location = new System.Drawing.Point(18, 49);
            this.lClampLabel.Name = "lClampLabel";
            this.lClampLabel.Size = new System.Drawing.Size(135, 13);
            this.lClampLabel.TabIndex = 3;
            this.lClampLabel.Text = "Controller output lower limit:";
            // 
            // uClampBox
            // 
            this.uClampBox.Location = new System.Drawing.Point(162, 20);
            this.uClampBox.Name = "uClampBox";
            this.uClampBox.Size = new System.Drawing.Size(53, 20);
            this.uClampBox.TabIndex = 1;
            this.uClampBox.Text = "1.2345";
            // 
            // uClampLabel
            // 
            this.uClampLabel.AutoSize = true;
            this.uClampLabel.Location = new System.Drawing.Point(18, 23);
            this.uClampLabel.Name = "uClampLabel";
            this.uClampLabel.Size = new System.Drawing.Size(137, 13);
            this.uClampLabel.TabIndex = 0;
            this.uClampLabel.Text = "Controller output upper limit:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gapWidthBox);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.digitsBox);
            this.groupBox5.Controls.Add(this.digitsLabel);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.pvfBox);
            this.groupBox5.Controls.Add(this.pvfLabel);
            this.groupBox5.Controls.Add(this.gapGainBox);
            this.groupBox5.Controls.Add(this.gapGainLabel);
            this.groupBox5.Controls.Add(this.euLabel3);
            this.groupBox5.Controls.Add(this.gapWidthLabel);
            this.groupBox5.Controls.Add(this.parallelRadio);
            this.groupBox5.Controls.Add(this.nonintRadio);
            this.groupBox5.Location = new System.Drawing.Point(15, 237);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(265, 198);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Control Algorithm and Options:";
            // 
            // gapWidthBox
            // 
            this.gapWidthBox.Location = new System.Drawing.Point(168, 78);
            this.gapWidthBox.Name = "gapWidthBox";
            this.gapWidthBox.Size = new System.Drawing.Size(39, 20);
            this.gapWidthBox.TabIndex = 3;
            this.gapWidthBox.Text = "1.234";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(154, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "±";
            // 
            // digitsBox
            // 
            this.digitsBox.Location = new System.Drawing.Point(168, 168);
            this.digitsBox.Name = "digitsBox";
            this.digitsBox.Size = new System.Drawing.Size(39, 20);
            this.digitsBox.TabIndex = 12;
            this.digitsBox.Text = "1.234";
            // 
            // digitsLabel
            // 
            this.digitsLabel.AutoSize = true;
            this.digitsLabel.Location = new System.Drawing.Point(21, 171);
            this.digitsLabel.Name = "digitsLabel";
            this.digitsLabel.Size = new System.Drawing.Size(133, 13);
            this.digitsLabel.TabIndex = 11;
            this.digitsLabel.Text = "Significant digits to display:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(213, 133);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 10;
            this.label21.Text = "minutes";
            // 
            // pvfBox
            // 
            this.pvfBox.Location = new System.Drawing.Point(168, 130);
            this.pvfBox.Name = "pvfBox";
            this.pvfBox.Size = new System.Drawing.Size(39, 20);
            this.pvfBox.TabIndex = 9;
            this.pvfBox.Text = "1.234";
            // 
            // pvfLabel
            // 
            this.pvfLabel.AutoSize = true;
            this.pvfLabel.Location = new System.Drawing.Point(21, 133);
            this.pvfLabel.Name = "pvfLabel";
            this.pvfLabel.Size = new System.Drawing.Size(112, 13);
            this.pvfLabel.TabIndex = 8;
            this.pvfLabel.Text = "PV filter time constant:";
            // 
            // gapGainBox
            // 
            this.gapGainBox.Location = new System.Drawing.Point(168, 104);
            this.gapGainBox.Name = "gapGainBox";
            this.gapGainBox.Size = new System.Drawing.Size(39, 20);
            this.gapGainBox.TabIndex = 6;
            this.gapGainBox.Text = "1.234";
            // 
            // gapGainLabel
            // 
            this.gapGainLabel.AutoSize = true;
            this.gapGainLabel.Location = new System.Drawing.Point(21, 107);
            this.gapGainLabel.Name = "gapGainLabel";
            this.gapGainLabel.Size = new System.Drawing.Size(126, 13);
            this.gapGainLabel.TabIndex = 5;
            this.gapGainLabel.Text = "Gain multiplier inside gap:";
            // 
            // euLabel3
            // 
            this.euLabel3.AutoSize = true;
            this.euLabel3.Location = new System.Drawing.Point(213, 81);
            this.euLabel3.Name = "euLabel3";
            this.euLabel3.Size = new System.Drawing.Size(22, 13);
            this.euLabel3.TabIndex = 4;
            this.euLabel3.Text = "EU";
            // 
            // gapWidthLabel
            // 
            this.gapWidthLabel.AutoSize = true;
            this.gapWidthLabel.Location = new System.Drawing.Point(21, 81);
            this.gapWidthLabel.Name = "gapWidthLabel";
            this.gapWidthLabel.Size = new System.Drawing.Size(106, 13);
            this.gapWidthLabel.TabIndex = 2;
            this.gapWidthLabel.Text = "Gap around setpoint:";
            // 
            // parallelRadio
            // 
            this.parallelRadio.AutoSize = true;
            this.parallelRadio.Location = new System.Drawing.Point(21, 44);
            this.parallelRadio.Name = "parallelRadio";
            this.parallelRadio.Size = new System.Drawing.Size(200, 17);
            this.parallelRadio.TabIndex = 1;
            this.parallelRadio.TabStop = true;
            this.parallelRadio.Text = "Parallel (independent gains) algorithm";
            this.parallelRadio.UseVisualStyleBackColor = true;
            this.parallelRadio.CheckedChanged += new System.EventHandler(this.algorithmRadio_CheckedChanged);
            // 
            // nonintRadio
            // 
            this.nonintRadio.AutoSize = true;
            this.nonintRadio.Location = new System.Drawing.Point(21, 20);
            this.nonintRadio.Name = "nonintRadio";
            this.nonintRadio.Size = new System.Drawing.Size(217, 17);
            this.nonintRadio.TabIndex = 0;
            this.nonintRadio.TabStop = true;
            this.nonintRadio.Text = "Noninteractive (standard, ideal) algorithm";
            this.nonintRadio.UseVisualStyleBackColor = true;
            this.nonintRadio.CheckedChanged += new System.EventHandler(this.algorithmRadio_CheckedChanged);
            // 
            // alarmsTab
            // 
            this.alarmsTab.Controls.Add(this.groupBox2);
            this.alarmsTab.Location = new System.Drawing.Point(4, 22);
            this.alarmsTab.Name = "alarmsTab";
            this.alarmsTab.Padding = new System.Windows.Forms.Padding(3);
            this.alarmsTab.Size = new System.Drawing.Size(295, 502);
            this.alarmsTab.TabIndex = 2;
            this.alarmsTab.Text = "Process Alarms";
            this.alarmsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.euLabel8);
            this.groupBox2.Controls.Add(this.hystBox);
            this.groupBox2.Controls.Add(this.hystLabel);
            this.groupBox2.Controls.Add(this.euLabel7);
            this.groupBox2.Controls.Add(this.euLabel6);
            this.groupBox2.Controls.Add(this.euLabel5);
            this.groupBox2.Controls.Add(this.euLabel4);
            this.groupBox2.Controls.Add(this.llBox);
            this.groupBox2.Controls.Add(this.loloLabel);
            this.groupBox2.Controls.Add(this.lBox);
            this.groupBox2.Controls.Add(this.loLabel);
            this.groupBox2.Controls.Add(this.hBox);
            this.groupBox2.Controls.Add(this.hiLabel);
            this.groupBox2.Controls.Add(this.hhBox);
            this.groupBox2.Controls.Add(this.hihiLabel);
            this.groupBox2.Location = new System.Drawing.Point(15, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(265, 182);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Process Variable Alarm Settings:";
            // 
            // euLabel8
            // 
            this.euLabel8.AutoSize = true;
            this.euLabel8.Location = new System.Drawing.Point(167, 152);
            this.euLabel8.Name = "euLabel8";
            this.euLabel8.Size = new System.Drawing.Size(22, 13);
            this.euLabel8.TabIndex = 17;
            this.euLabel8.Text = "EU";
            // 
            // hystBox
            // 
            this.hystBox.Location = new System.Drawing.Point(109, 149);
            this.hystBox.Name = "hystBox";
            this.hystBox.Size = new System.Drawing.Size(53, 20);
            this.hystBox.TabIndex = 16;
            this.hystBox.Text = "1.2345";
            // 
            // hystLabel
            // 
            this.hystLabel.AutoSize = true;
            this.hystLabel.Location = new System.Drawing.Point(18, 152);
            this.hystLabel.Name = "hystLabel";
            this.hystLabel.Size = new System.Drawing.Size(85, 13);
            this.hystLabel.TabIndex = 15;
            this.hystLabel.Text = "Alarm hysteresis:";
            // 
            // euLabel7
            // 
            this.euLabel7.AutoSize = true;
            this.euLabel7.Location = new System.Drawing.Point(167, 109);
            this.euLabel7.Name = "euLabel7";
            this.euLabel7.Size = new System.Drawing.Size(22, 13);
            this.euLabel7.TabIndex = 14;
            this.euLabel7.Text = "EU";
            // 
            // euLabel6
            // 
            this.euLabel6.AutoSize = true;
            this.euLabel6.Location = new System.Drawing.Point(167, 83);
            this.euLabel6.Name = "euLabel6";
            this.euLabel6.Size = new System.Drawing.Size(22, 13);
            this.euLabel6.TabIndex = 13;
            this.euLabel6.Text = "EU";
            // 
            // euLabel5
            // 
            this.euLabel5.AutoSize = true;
            this.euLabel5.Location = new System.Drawing.Point(167, 57);
            this.euLabel5.Name = "euLabel5";
            this.euLabel5.Size = new System.Drawing.Size(22, 13);
            this.euLabel5.TabIndex = 12;
            this.euLabel5.Text = "EU";
            // 
            // euLabel4
            // 
            this.euLabel4.AutoSize = true;
            this.euLabel4.Location = new System.Drawing.Point(168, 31);
            this.euLabel4.Name = "euLabel4";
            this.euLabel4.Size = new System.Drawing.Size(22, 13);
            this.euLabel4.TabIndex = 11;
            this.euLabel4.Text = "EU";
            // 
            // llBox
            // 
            this.llBox.Location = new System.Drawing.Point(109, 106);
            this.llBox.Name = "llBox";
            this.llBox.Size = new System.Drawing.Size(53, 20);
            this.llBox.TabIndex = 10;
            this.llBox.Text = "1.2345";
            // 
            // loloLabel
            // 
            this.loloLabel.AutoSize = true;
            this.loloLabel.Location = new System.Drawing.Point(18, 109);
            this.loloLabel.Name = "loloLabel";
            this.loloLabel.Size = new System.Drawing.Size(81, 13);
            this.loloLabel.TabIndex = 9;
            this.loloLabel.Text = "Low Low alarm:";
            // 
            // lBox
            // 
            this.lBox.Location = new System.Drawing.Point(109, 80);
            this.lBox.Name = "lBox";
            this.lBox.Size = new System.Drawing.Size(53, 20);
            this.lBox.TabIndex = 7;
            this.lBox.Text = "1.2345";
            // 
            // loLabel
            // 
            this.loLabel.AutoSize = true;
            this.loLabel.Location = new System.Drawing.Point(18, 83);
            this.loLabel.Name = "loLabel";
            this.loLabel.Size = new System.Drawing.Size(58, 13);
            this.loLabel.TabIndex = 6;
            this.loLabel.Text = "Low alarm:";
            // 
            // hBox
            // 
            this.hBox.Location = new System.Drawing.Point(109, 54);
            this.hBox.Name = "hBox";
            this.hBox.Size = new System.Drawing.Size(53, 20);
            this.hBox.TabIndex = 4;
            this.hBox.Text = "1.2345";
            // 
            // hiLabel
            // 
            this.hiLabel.AutoSize = true;
            this.hiLabel.Location = new System.Drawing.Point(18, 57);
            this.hiLabel.Name = "hiLabel";
            this.hiLabel.Size = new System.Drawing.Size(60, 13);
            this.hiLabel.TabIndex = 3;
            this.hiLabel.Text = "High alarm:";
            // 
            // hhBox
            // 
            this.hhBox.Location = new System.Drawing.Point(109, 28);
            this.hhBox.Name = "hhBox";
            this.hhBox.Size = new System.Drawing.Size(53, 20);
            this.hhBox.TabIndex = 1;
            this.hhBox.Text = "1.2345";
            // 
            // hihiLabel
            // 
            this.hihiLabel.AutoSize = true;
            this.hihiLabel.Location = new System.Drawing.Point(18, 31);
            this.hihiLabel.Name = "hihiLabel";
            this.hihiLabel.Size = new System.Drawing.Size(85, 13);
            this.hihiLabel.TabIndex = 0;
            this.hihiLabel.Text = "High High alarm:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.applyBtn);
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.okBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 472);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(303, 56);
            this.panel1.TabIndex = 1;
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyBtn.Location = new System.Drawing.Point(217, 17);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(75, 23);
            this.applyBtn.TabIndex = 2;
            this.applyBtn.Text = "&Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(136, 17);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(55, 17);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = "&OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(303, 528);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConfigForm";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.basicTab.ResumeLayout(false);
            this.basicTab.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.advancedTab.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.alarmsTab.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The single controller this dialog reads from and writes to. It is set once in the
        /// constructor and every handler below dereferences it.
        /// </summary>
        private PID_Controller ctl;

        /// <summary>
        /// RefreshUI and UpdateController dereference ctl, so the controller passed here must not
        /// be null.
        /// </summary>
        public ConfigForm(PID_Controller pid_controller)
        {
            // Controls and event wiring are created first; ctl is assigned before any Show can
            // raise Load, so RefreshUI always finds a controller.
            InitializeComponent();
            ctl = pid_controller;
        }

        /// <summary>
        /// WinForms raises Load only on the first Show. This form is hidden rather than closed, so
        /// reopening it does not come back here; RefreshUI is public so the boxes can be reloaded.
        /// </summary>
        private void ConfigForm_Load(object sender, System.EventArgs e)
        {
            RefreshUI();
        }

        /// <summary>
        /// This overwrites every box from the controller and discards unsaved edits. Values are
        /// rounded to ctl.SigDigits.
        /// </summary>
        public void RefreshUI()
        {
            // The caption is rebuilt on each call, so a name changed through Apply shows in the
            // title at once.
            this.Text = ctl.Name + " Settings";
            this.nameBox.Text = ctl.Name;
            this.descriptionBox.Text = ctl.Description;
            this.euBox.Text = ctl.EngUnit;
            // Setting these radios raises CheckedChanged, which also refreshes the tuning boxes.
            this.nonintRadio.Checked = (ctl.Algorithm == Algorithm.Noninteractive);
            // If the controller's algorithm is neither of these two, both radios end up unchecked,
            // and RefreshTuningSettings then shows the parallel labels and Kp/Ki/Kd.
            this.parallelRadio.Checked = (ctl.Algorithm == Algorithm.Parallel);

            // This must follow the algorithm radios above so that the tuning boxes show the set
            // matching the controller's algorithm.
            RefreshTuningSettings();

            // When ControlDirection is Reverse or Direct, exactly one of the two radios ends up
            // checked.
            this.reverseRadio.Checked = (ctl.ControlDirection == CtlDir.Reverse);
            this.directRadio.Checked = (ctl.ControlDirection == CtlDir.Direct);

            // Limits are shown rounded, so pressing Apply with unchanged text stores the rounded
            // value back into the controller.
            this.uclBox.Text = Utils.RoundToString(ctl.PVmax, ctl.SigDigits);
            this.lclBox.Text = Utils.RoundToString(ctl.PVmin, ctl.SigDigits);
            this.euLabel1.Text = ctl.EngUnit;
            this.euLabel2.Text = ctl.EngUnit;

            this.uClampBox.Text = Utils.RoundToString(ctl.CO_HighClamp, ctl.SigDigits);
            this.lClampBox.Text = Utils.RoundToString(ctl.CO_LowClamp, ctl.SigDigits);

            // Each radio maps to one SPAction value; a value matching none of them leaves all
            // three unchecked.
            this.pidRadio.Checked = (ctl.SP_Action == SPAction.PID);
            this.pi_dRadio.Checked = (ctl.SP_Action == SPAction.PI_D);
            this.i_pdRadio.Checked = (ctl.SP_Action == SPAction.I_PD);
            this.trackBox.Checked = ctl.PV_Tracking;
            this.gapWidthBox.Text = Utils.RoundToString(ctl.GapWidth, ctl.SigDigits);
            this.gapGainBox.Text = Utils.RoundToString(ctl.GapMultiplier, ctl.SigDigits);
            this.euLabel3.Text = ctl.EngUnit;
            this.pvfBox.Text = Utils.RoundToString(ctl.Tf, ctl.SigDigits);
            // The digit count is shown as a plain integer and is not rounded.
            this.digitsBox.Text = ctl.SigDigits.ToString();

            // A NaN trigger is shown as an empty box.
            if (double.IsNaN(ctl.Alarms.HiHiTrigger))
                hhBox.Text = "";
            else
                hhBox.Text = Utils.RoundToString(ctl.Alarms.HiHiTrigger, ctl.SigDigits);
            if (double.IsNaN(ctl.Alarms.HiTrigger))
                hBox.Text = "";
            else
                hBox.Text = Utils.RoundToString(ctl.Alarms.HiTrigger, ctl.SigDigits);
            if (double.IsNaN(ctl.Alarms.LoTrigger))
                lBox.Text = "";
            else
                lBox.Text = Utils.RoundToString(ctl.Alarms.LoTrigger, ctl.SigDigits);
            if (double.IsNaN(ctl.Alarms.LoLoTrigger))
                llBox.Text = "";
            else
                llBox.Text = Utils.RoundToString(ctl.Alarms.LoLoTrigger, ctl.SigDigits);
            // Unlike the four triggers, the dead band is always formatted, with no NaN check.
            this.hystBox.Text = Utils.RoundToString(ctl.Alarms.DeadBand, ctl.SigDigits);
            this.euLabel4.Text = ctl.EngUnit;
            this.euLabel5.Text = ctl.EngUnit;
            this.euLabel6.Text = ctl.EngUnit;
            this.euLabel7.Text = ctl.EngUnit;
            this.euLabel8.Text = ctl.EngUnit;
        }

        /// <summary>
        /// The labels and values switch with nonintRadio. Each call reloads the boxes from the
        /// controller, so toggling the algorithm discards unsaved edits to the three tuning boxes.
        /// </summary>
        private void RefreshTuningSettings()
        {
            // UpdateController passes these label texts to Utils.StringToDouble, so the names it
            // receives follow the active algorithm.
            this.kcLabel.Text = nonintRadio.Checked ? "Controller gain:" : "Proportional gain:";
            this.tiLabel.Text = nonintRadio.Checked ? "Integral time:" : "Integral gain:";
            this.tdLabel.Text = nonintRadio.Checked ? "Derivative time:" : "Derivative gain:";
            this.iEuLabel.Text = nonintRadio.Checked ? "minutes" : "1/minute";
            // With nonintRadio checked this box shows ctl.Kc; with it unchecked it shows ctl.Kp,
            // both rounded to ctl.SigDigits.
            this.kcBox.Text = Utils.RoundToString(nonintRadio.Checked ? ctl.Kc : ctl.Kp, ctl.SigDigits);
            this.tiBox.Text = Utils.RoundToString(nonintRadio.Checked ? ctl.Ti : ctl.Ki, ctl.SigDigits);
            this.tdBox.Text = Utils.RoundToString(nonintRadio.Checked ? ctl.Td : ctl.Kd, ctl.SigDigits);
        }

        /// <summary>
        /// Fields are written to the controller one by one as they parse. A failure partway returns
        /// false with the earlier fields already applied, and it selects the tab that holds the
        /// rejected box.
        /// </summary>
        private bool UpdateController()
        {
            // Reused as the out target for every parse below; each result is copied out before the
            // next call overwrites it.
            double value;

            // The range and the name are checked before anything is written, so rejecting them
            // leaves the controller unchanged.
            if (!Utils.StringToDouble(uclLabel.Text, uclBox.Text, double.NaN, double.NaN, ctl.PVmax, out value))
            {
                tabControl.SelectedTab = basicTab;
                return false;
            }
            // Kept only for the ordering check; the limits are parsed again and written further
            // down.
            double urv = value;
            if (!Utils.StringToDouble(lclLabel.Text, lclBox.Text, double.NaN, double.NaN, ctl.PVmin, out value))
            {
                tabControl.SelectedTab = basicTab;
                return false;
            }
            double lrv = value;
            // Equal limits are rejected too; the upper limit must be strictly greater.
            if (urv <= lrv)
            {
                MessageBox.Show("Upper calibration limit must be greater " +
                    "than lower calibration limit.", 
                    "Incorrect data entry", MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
                tabControl.SelectedTab = basicTab;
                return false;
            }

            // A name of only whitespace is rejected, and the name is stored trimmed.
            if (nameBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(nameLabel.Text + " cannot be blank.", 
                    "Incorrect data entry", MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
                tabControl.SelectedTab = basicTab;
                return false;
            }

            // Description and engineering unit may be blank; they are stored trimmed.
            ctl.Name = nameBox.Text.Trim();
            ctl.Description = descriptionBox.Text.Trim();
            ctl.EngUnit = euBox.Text.Trim();

            // The same three boxes carry either the noninteractive set or the parallel set;
            // nonintRadio decides which properties receive them.
            if (nonintRadio.Checked)
            {
                // Gains and times have a lower bound of 0 and no upper bound.
                if (Utils.StringToDouble(kcLabel.Text, kcBox.Text, 0, double.NaN, ctl.Kc, out value))
                {
                    // Written at once. If Ti or Td is rejected next, this new Kc stays on the
                    // controller.
                    ctl.Kc = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
                if (Utils.StringToDouble(tiLabel.Text, tiBox.Text, 0, double.NaN, ctl.Ti, out value))
                {
                    ctl.Ti = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
                if (Utils.StringToDouble(tdLabel.Text, tdBox.Text, 0, double.NaN, ctl.Td, out value))
                {
                    ctl.Td = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
            }
            else
            {
                // Mirrors the noninteractive branch with the same lower bound of 0, but targets
                // the parallel gains.
                if (Utils.StringToDouble(kcLabel.Text, kcBox.Text, 0, double.NaN, ctl.Kp, out value))
                {
                    ctl.Kp = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
                if (Utils.StringToDouble(tiLabel.Text, tiBox.Text, 0, double.NaN, ctl.Ki, out value))
                {
                    ctl.Ki = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
                if (Utils.StringToDouble(tdLabel.Text, tdBox.Text, 0, double.NaN, ctl.Kd, out value))
                {
                    ctl.Kd = value;
                }
                else
                {
                    tabControl.SelectedTab = basicTab;
                    return false;
                }
            }

            // Reverse is stored only when reverseRadio is checked. Any other state stores Direct.
            ctl.ControlDirection = reverseRadio.Checked ?
                CtlDir.Reverse : CtlDir.Direct;

            // This text already parsed at the top of the method, so this step stores it rather
            // than rejecting it.
            if (Utils.StringToDouble(uclLabel.Text, uclBox.Text, double.NaN, double.NaN, ctl.PVmax, out value))
            {
                // PVmax is written before PVmin. Both passed the pair check above, so once both
                // writes finish PVmax is greater than PVmin.
                ctl.PVmax = value;
            }
            else
            {
                tabControl.SelectedTab = basicTab;
                return false;
            }
            if (Utils.StringToDouble(lclLabel.Text, lclBox.Text, double.NaN, double.NaN, ctl.PVmin, out value))
            {
                ctl.PVmin = value;
            }
            else
            {
                tabControl.SelectedTab = basicTab;
                return false;
            }

            // Output limits are percentages bounded to 0 through 100.
            if (Utils.StringToDouble(uClampLabel.Text, uClampBox.Text, 0, 100, ctl.CO_HighClamp, out value))
                ctl.CO_HighClamp = value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }
            if (Utils.StringToDouble(lClampLabel.Text, lClampBox.Text, 0, 100, ctl.CO_LowClamp, out value))
                ctl.CO_LowClamp = value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }

            // If neither of the first two radios is checked, I_PD is stored.
            if (pidRadio.Checked)
                ctl.SP_Action = SPAction.PID;
            else if (pi_dRadio.Checked)
                ctl.SP_Action = SPAction.PI_D;
            else
                ctl.SP_Action = SPAction.I_PD;
            // Copied directly from the check box; no validation applies.
            ctl.PV_Tracking = trackBox.Checked;
            // Algorithm is stored after the gains. The gains went into Kc/Ti/Td or Kp/Ki/Kd
            // according to the same nonintRadio state. With neither radio checked (Interactive)
            // the algorithm is left as it is.
            if (nonintRadio.Checked || parallelRadio.Checked)
                ctl.Algorithm = nonintRadio.Checked ?
                    Algorithm.Noninteractive : Algorithm.Parallel;
            // PVspan is read here, after PVmax and PVmin have been written, so it is not read
            // before the new limits are stored.
            if (Utils.StringToDouble(gapWidthLabel.Text, gapWidthBox.Text, 0, ctl.PVspan, ctl.GapWidth, out value))
                ctl.GapWidth = value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }
            // The multiplier is bounded by 0 and 1.
            if (Utils.StringToDouble(gapGainLabel.Text, gapGainBox.Text, 0, 1, ctl.GapMultiplier, out value))
                ctl.GapMultiplier = value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }
            // The filter time has a lower bound of 0 and no upper bound.
            if (Utils.StringToDouble(pvfLabel.Text, pvfBox.Text, 0, double.NaN, ctl.Tf, out value))
                ctl.Tf = value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }
            // The cast truncates, so an entry of 3.7 is stored as 3 digits; the 1 to 15 bound
            // keeps the stored value in that range.
            if (Utils.StringToDouble(digitsLabel.Text, digitsBox.Text, 1, 15, ctl.SigDigits, out value))
                ctl.SigDigits = (int)value;
            else
            {
                tabControl.SelectedTab = advancedTab;
                return false;
            }

            // No bounds are passed for the four triggers, so any value that parses is stored.
            if (Utils.StringToDouble(hihiLabel.Text, hhBox.Text, double.NaN, double.NaN, ctl.Alarms.HiHiTrigger, out value))
                ctl.Alarms.HiHiTrigger = value;
            else
            {
                tabControl.SelectedTab = alarmsTab;
                return false;
            }
            if (Utils.StringToDouble(hiLabel.Text, hBox.Text, double.NaN, double.NaN, ctl.Alarms.HiTrigger, out value))
                ctl.Alarms.HiTrigger = value;
            else
            {
                tabControl.SelectedTab = alarmsTab;
                return false;
            }
            if (Utils.StringToDouble(loLabel.Text, lBox.Text, double.NaN, double.NaN, ctl.Alarms.LoTrigger, out value))
                ctl.Alarms.LoTrigger = value;
            else
            {
                tabControl.SelectedTab = alarmsTab;
                return false;
            }
            if (Utils.StringToDouble(loloLabel.Text, llBox.Text, double.NaN, double.NaN, ctl.Alarms.LoLoTrigger, out value))
                ctl.Alarms.LoLoTrigger = value;
            else
            {
                tabControl.SelectedTab = alarmsTab;
                return false;
            }
            // Hysteresis is capped at a quarter of PVspan; a span of 200 allows at most 50.
            if (Utils.StringToDouble(hystLabel.Text, hystBox.Text, 0, ctl.PVspan / 4, ctl.Alarms.DeadBand, out value))
                ctl.Alarms.DeadBand = value;
            else
            {
                tabControl.SelectedTab = alarmsTab;
                return false;
            }

            // Reached only after every field has been stored, which is what lets OK close the
            // dialog.
            return true;
        }

        /// <summary>
        /// Close ends up hiding the form. Nothing is reverted, so values applied earlier with Apply
        /// remain on the controller.
        /// </summary>
        private void cancelBtn_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog stays open, and RefreshUI runs only on success so that rejected text stays in
        /// view for correction.
        /// </summary>
        private void applyBtn_Click(object sender, System.EventArgs e)
        {
            // A false result has already shown a message and switched to the tab with the rejected
            // box, so nothing else is reported here.
            if (UpdateController())
            {
                RefreshUI();  // In case controller automatically adjusted the inputs
            }
            // The faceplate is refreshed even when validation fails, because fields before the
            // failing one may already have been applied.
            ctl.Faceplate.Initialize();  // Makes sure gui stuff gets updated
            ctl.Faceplate.RefreshFaceplate();
            // This is set whether or not validation succeeded, unlike OK, which sets it only on
            // success.
            ctl.pidsetting = true;
        }

        /// <summary>
        /// The dialog closes only when every field is valid. Otherwise it stays open on the tab
        /// with the rejected entry.
        /// </summary>
        private void okBtn_Click(object sender, System.EventArgs e)
        {
            // The faceplate is refreshed after the parse, so it reflects any fields written before
            // a failure.
            bool valid = UpdateController();
            ctl.Faceplate.Initialize();  // Makes sure gui stuff gets updated
            ctl.Faceplate.RefreshFaceplate();
            if (valid)
            {
                // On failure the dialog stays open without setting this flag, even though earlier
                // fields may already be stored.
                ctl.pidsetting = true;
                Close();
            }
        }

        /// <summary>
        /// The tuner is shown modelessly and this dialog is hidden. Edits not yet applied here are
        /// not stored.
        /// </summary>
        private void autoTuneBtn_Click(object sender, System.EventArgs e)
        {
            // A new tuner is created on each click and given the same controller object.
            TuneForm tuner = new TuneForm(ctl);
            tuner.Show();
            // Close goes through ConfigForm_FormClosing, which hides this dialog instead of
            // destroying it.
            Close();
        }

        /// <summary>
        /// Every Close in this class ends up here, including those from Cancel, OK and Auto Tune,
        /// and so does the title-bar close. The form is hidden first whatever the reason, and only
        /// a user close is then cancelled.
        /// </summary>
        private void ConfigForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Hide this form instead of closing it because closing it destroys
            // the form, which messes up references to it. We want to instead
            // make it reusable so it can be shown again (opened) without
            // messing up the references.
            this.Hide();
            // Cancelling a user's close keeps the instance and its controls alive for reuse; an
            // application exit or a Windows shutdown closes it.
            e.Cancel = (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing);
        }

        /// <summary>
        /// This is wired to both algorithm radios, so one toggle raises it once for the radio that
        /// clears and once for the one that sets.
        /// </summary>
        private void algorithmRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // RefreshTuningSettings reads nonintRadio itself, so the handler does not need to look
            // at which radio raised the event.
            RefreshTuningSettings();
        }
    }
}
