namespace Controller
{
    partial class TuneForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TuneForm));
            this.startBtn = new System.Windows.Forms.Button();
            this.abortBtn = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.trendChart = new ZedGraph.ZedGraphControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.levelCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.speedCombo = new System.Windows.Forms.ComboBox();
            this.detailsBtn = new System.Windows.Forms.Button();
            this.ensureLabel = new System.Windows.Forms.Label();
            this.resultsBox = new System.Windows.Forms.GroupBox();
            this.gainLabel = new System.Windows.Forms.Label();
            this.periodLabel = new System.Windows.Forms.Label();
            this.sequencerGroup = new System.Windows.Forms.GroupBox();
            this.responseTimeUnitLabel = new System.Windows.Forms.Label();
            this.responseTimeBox = new System.Windows.Forms.TextBox();
            this.responseTimeLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.stepsBox = new System.Windows.Forms.TextBox();
            this.stepsLabel = new System.Windows.Forms.Label();
            this.coUnitLabel = new System.Windows.Forms.Label();
            this.coStepBox = new System.Windows.Forms.TextBox();
            this.coStepLabel = new System.Windows.Forms.Label();
            this.euRadio = new System.Windows.Forms.RadioButton();
            this.percRadio = new System.Windows.Forms.RadioButton();
            this.pvMaxDevBox = new System.Windows.Forms.TextBox();
            this.pvMaxDevLabel = new System.Windows.Forms.Label();
            this.settingsGroup = new System.Windows.Forms.GroupBox();
            this.dUnitLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pRadio = new System.Windows.Forms.RadioButton();
            this.iUnitLabel = new System.Windows.Forms.Label();
            this.piRadio = new System.Windows.Forms.RadioButton();
            this.pUnitLabel = new System.Windows.Forms.Label();
            this.pCurrent = new System.Windows.Forms.Label();
            this.iCurrent = new System.Windows.Forms.Label();
            this.pidRadio = new System.Windows.Forms.RadioButton();
            this.dCurrent = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pLabel = new System.Windows.Forms.Label();
            this.iLabel = new System.Windows.Forms.Label();
            this.dNew = new System.Windows.Forms.TextBox();
            this.dLabel = new System.Windows.Forms.Label();
            this.iNew = new System.Windows.Forms.TextBox();
            this.activateBtn = new System.Windows.Forms.Button();
            this.pNew = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.resultsBox.SuspendLayout();
            this.sequencerGroup.SuspendLayout();
            this.settingsGroup.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // startBtn
            // 
            this.startBtn.Location = new System.Drawing.Point(16, 184);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(75, 23);
            this.startBtn.TabIndex = 0;
            this.startBtn.Text = "&Start";
            this.startBtn.UseVisualStyleBackColor = true;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // abortBtn
            // 
            this.abortBtn.Enabled = false;
            this.abortBtn.Location = new System.Drawing.Point(178, 184);
            this.abortBtn.Name = "abortBtn";
            this.abortBtn.Size = new System.Drawing.Size(75, 23);
            this.abortBtn.TabIndex = 1;
            this.abortBtn.Text = "&Abort";
            this.abortBtn.UseVisualStyleBackColor = true;
            this.abortBtn.Click += new System.EventHandler(this.abortBtn_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // trendChart
            // 
            this.trendChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trendChart.IsEnableHPan = false;
            this.trendChart.IsEnableHZoom = false;
            this.trendChart.IsEnableVPan = false;
            this.trendChart.IsEnableVZoom = false;
            this.trendChart.IsEnableWheelZoom = false;
            this.trendChart.IsShowContextMenu = false;
            this.trendChart.IsShowCopyMessage = false;
            this.trendChart.Location = new System.Drawing.Point(0, 0);
            this.trendChart.Name = "trendChart";
            this.trendChart.ScrollGrace = 0D;
            this.trendChart.ScrollMaxX = 0D;
            this.trendChart.ScrollMaxY = 0D;
            this.trendChart.ScrollMaxY2 = 0D;
            this.trendChart.ScrollMinX = 0D;
            this.trendChart.ScrollMinY = 0D;
            this.trendChart.ScrollMinY2 = 0D;
            this.trendChart.Size = new System.Drawing.Size(768, 373);
            this.trendChart.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.detailsBtn);
            this.panel1.Controls.Add(this.ensureLabel);
            this.panel1.Controls.Add(this.resultsBox);
            this.panel1.Controls.Add(this.startBtn);
            this.panel1.Controls.Add(this.sequencerGroup);
            this.panel1.Controls.Add(this.abortBtn);
            this.panel1.Controls.Add(this.settingsGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 373);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 229);
            this.panel1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.levelCheckBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.speedCombo);
            this.groupBox1.Location = new System.Drawing.Point(308, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(178, 99);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tuning Criteria:";
            // 
            // levelCheckBox
            // 
            this.levelCheckBox.AutoSize = true;
            this.levelCheckBox.Location = new System.Drawing.Point(9, 25);
            this.levelCheckBox.Name = "levelCheckBox";
            this.levelCheckBox.Size = new System.Drawing.Size(163, 17);
            this.levelCheckBox.TabIndex = 21;
            this.levelCheckBox.Text = "This is a liquid-level controller";
            this.levelCheckBox.UseVisualStyleBackColor = true;
            this.levelCheckBox.CheckedChanged += new System.EventHandler(this.pidSetting_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(136, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Desired speed of response:";
            // 
            // speedCombo
            // 
            this.speedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedCombo.FormattingEnabled = true;
            this.speedCombo.Items.AddRange(new object[] {
            "Slow and stable",
            "Regular",
            "Fast response"});
            this.speedCombo.Location = new System.Drawing.Point(6, 67);
            this.speedCombo.Name = "speedCombo";
            this.speedCombo.Size = new System.Drawing.Size(124, 21);
            this.speedCombo.TabIndex = 20;
            this.speedCombo.SelectedIndexChanged += new System.EventHandler(this.pidSetting_Changed);
            // 
            // detailsBtn
            // 
            this.detailsBtn.Location = new System.Drawing.Point(97, 184);
            this.detailsBtn.Name = "detailsBtn";
            this.detailsBtn.Size = new System.Drawing.Size(75, 23);
            this.detailsBtn.TabIndex = 26;
            this.detailsBtn.Text = "&Details...";
            this.detailsBtn.UseVisualStyleBackColor = true;
            this.detailsBtn.Click += new System.EventHandler(this.detailsBtn_Click);
            // 
            // ensureLabel
            // 
            this.ensureLabel.AutoSize = true;
            this.ensureLabel.ForeColor = System.Drawing.Color.Red;
            this.ensureLabel.Location = new System.Drawing.Point(13, 160);
            this.ensureLabel.Name = "ensureLabel";
            this.ensureLabel.Size = new System.Drawing.Size(194, 13);
            this.ensureLabel.TabIndex = 24;
            this.ensureLabel.Text = "Ensure process is stable before starting.";
            // 
            // resultsBox
            // 
            this.resultsBox.Controls.Add(this.gainLabel);
            this.resultsBox.Controls.Add(this.periodLabel);
            this.resultsBox.Location = new System.Drawing.Point(308, 9);
            this.resultsBox.Name = "resultsBox";
            this.resultsBox.Size = new System.Drawing.Size(178, 68);
            this.resultsBox.TabIndex = 24;
            this.resultsBox.TabStop = false;
            this.resultsBox.Text = "Step-Test Results:";
            // 
            // gainLabel
            // 
            this.gainLabel.AutoSize = true;
            this.gainLabel.Location = new System.Drawing.Point(6, 45);
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.Size = new System.Drawing.Size(77, 13);
            this.gainLabel.TabIndex = 25;
            this.gainLabel.Text = "Ultimate gain =";
            // 
            // periodLabel
            // 
            this.periodLabel.AutoSize = true;
            this.periodLabel.Location = new System.Drawing.Point(6, 22);
            this.periodLabel.Name = "periodLabel";
            this.periodLabel.Size = new System.Drawing.Size(86, 13);
            this.periodLabel.TabIndex = 24;
            this.periodLabel.Text = "Ultimate period =";
            // 
            // sequencerGroup
            // 
            this.sequencerGroup.Controls.Add(this.responseTimeUnitLabel);
            this.sequencerGroup.Controls.Add(this.responseTimeBox);
            this.sequencerGroup.Controls.Add(this.responseTimeLabel);
            this.sequencerGroup.Controls.Add(this.label8);
            this.sequencerGroup.Controls.Add(this.label7);
            this.sequencerGroup.Controls.Add(this.stepsBox);
            this.sequencerGroup.Controls.Add(this.stepsLabel);
            this.sequencerGroup.Controls.Add(this.coUnitLabel);
            this.sequencerGroup.Controls.Add(this.coStepBox);
            this.sequencerGroup.Controls.Add(this.coStepLabel);
            this.sequencerGroup.Controls.Add(this.euRadio);
            this.sequencerGroup.Controls.Add(this.percRadio);
            this.sequencerGroup.Controls.Add(this.pvMaxDevBox);
            this.sequencerGroup.Controls.Add(this.pvMaxDevLabel);
            this.sequencerGroup.Location = new System.Drawing.Point(12, 9);
            this.sequencerGroup.Name = "sequencerGroup";
            this.sequencerGroup.Size = new System.Drawing.Size(290, 138);
            this.sequencerGroup.TabIndex = 22;
            this.sequencerGroup.TabStop = false;
            this.sequencerGroup.Text = "Tuning-Sequencer:";
            // 
            // responseTimeUnitLabel
            // 
            this.responseTimeUnitLabel.AutoSize = true;
            this.responseTimeUnitLabel.Location = new System.Drawing.Point(174, 105);
            this.responseTimeUnitLabel.Name = "responseTimeUnitLabel";
            this.responseTimeUnitLabel.Size = new System.Drawing.Size(43, 13);
            this.responseTimeUnitLabel.TabIndex = 33;
            this.responseTimeUnitLabel.Text = "minutes";
            // 
            // responseTimeBox
            // 
            this.responseTimeBox.Location = new System.Drawing.Point(127, 102);
            this.responseTimeBox.Name = "responseTimeBox";
            this.responseTimeBox.Size = new System.Drawing.Size(45, 20);
            this.responseTimeBox.TabIndex = 32;
            this.responseTimeBox.Text = "2.3456";
            this.toolTip.SetToolTip(this.responseTimeBox, "Max time expected for PV response after CO change");
            this.responseTimeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.responseTimeBox_KeyDown);
            this.responseTimeBox.Leave += new System.EventHandler(this.responseTimeBox_Leave);
            // 
            // responseTimeLabel
            // 
            this.responseTimeLabel.AutoSize = true;
            this.responseTimeLabel.Location = new System.Drawing.Point(11, 105);
            this.responseTimeLabel.Name = "responseTimeLabel";
            this.responseTimeLabel.Size = new System.Drawing.Size(115, 13);
            this.responseTimeLabel.TabIndex = 31;
            this.responseTimeLabel.Text = "Max PV response time:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(104, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "+/-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(104, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "+/-";
            // 
            // stepsBox
            // 
            this.stepsBox.Location = new System.Drawing.Point(127, 76);
            this.stepsBox.Name = "stepsBox";
            this.stepsBox.Size = new System.Drawing.Size(45, 20);
            this.stepsBox.TabIndex = 28;
            this.stepsBox.Text = "2.3456";
            this.toolTip.SetToolTip(this.stepsBox, "Number of CO step changes for process identification");
            this.stepsBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stepsBox_KeyDown);
            this.stepsBox.Leave += new System.EventHandler(this.stepsBox_Leave);
            // 
            // stepsLabel
            // 
            this.stepsLabel.AutoSize = true;
            this.stepsLabel.Location = new System.Drawing.Point(11, 79);
            this.stepsLabel.Name = "stepsLabel";
            this.stepsLabel.Size = new System.Drawing.Size(105, 13);
            this.stepsLabel.TabIndex = 27;
            this.stepsLabel.Text = "Number of CO steps:";
            // 
            // coUnitLabel
            // 
            this.coUnitLabel.AutoSize = true;
            this.coUnitLabel.Location = new System.Drawing.Point(174, 51);
            this.coUnitLabel.Name = "coUnitLabel";
            this.coUnitLabel.Size = new System.Drawing.Size(104, 13);
            this.coUnitLabel.TabIndex = 10;
            this.coUnitLabel.Text = "% from starting value";
            // 
            // coStepBox
            // 
            this.coStepBox.Location = new System.Drawing.Point(127, 48);
            this.coStepBox.Name = "coStepBox";
            this.coStepBox.Size = new System.Drawing.Size(45, 20);
            this.coStepBox.TabIndex = 9;
            this.coStepBox.Text = "2.3456";
            this.toolTip.SetToolTip(this.coStepBox, "Controller output upper & lower limits from average");
            this.coStepBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.coStepBox_KeyDown);
            this.coStepBox.Leave += new System.EventHandler(this.coStepBox_Leave);
            // 
            // coStepLabel
            // 
            this.coStepLabel.AutoSize = true;
            this.coStepLabel.Location = new System.Drawing.Point(11, 51);
            this.coStepLabel.Name = "coStepLabel";
            this.coStepLabel.Size = new System.Drawing.Size(73, 13);
            this.coStepLabel.TabIndex = 8;
            this.coStepLabel.Text = "CO step limits:";
            // 
            // euRadio
            // 
            this.euRadio.AutoSize = true;
            this.euRadio.Location = new System.Drawing.Point(217, 23);
            this.euRadio.Name = "euRadio";
            this.euRadio.Size = new System.Drawing.Size(63, 17);
            this.euRadio.TabIndex = 7;
            this.euRadio.Text = "EngUnit";
            this.euRadio.UseVisualStyleBackColor = true;
            // 
            // percRadio
            // 
            this.percRadio.AutoSize = true;
            this.percRadio.Checked = true;
            this.percRadio.Location = new System.Drawing.Point(178, 23);
            this.percRadio.Name = "percRadio";
            this.percRadio.Size = new System.Drawing.Size(33, 17);
            this.percRadio.TabIndex = 6;
            this.percRadio.TabStop = true;
            this.percRadio.Text = "%";
            this.percRadio.UseVisualStyleBackColor = true;
            this.percRadio.CheckedChanged += new System.EventHandler(this.percRadio_CheckedChanged);
            // 
            // pvMaxDevBox
            // 
            this.pvMaxDevBox.Location = new System.Drawing.Point(127, 22);
            this.pvMaxDevBox.Name = "pvMaxDevBox";
            this.pvMaxDevBox.Size = new System.Drawing.Size(45, 20);
            this.pvMaxDevBox.TabIndex = 3;
            this.pvMaxDevBox.Text = "2.3456";
            this.toolTip.SetToolTip(this.pvMaxDevBox, "Maximum allowable PV deviation");
            this.pvMaxDevBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pvMaxDevBox_KeyDown);
            this.pvMaxDevBox.Leave += new System.EventHandler(this.pvMaxDevBox_Leave);
            // 
            // pvMaxDevLabel
            // 
            this.pvMaxDevLabel.AutoSize = true;
            this.pvMaxDevLabel.Location = new System.Drawing.Point(11, 25);
            this.pvMaxDevLabel.Name = "pvMaxDevLabel";
            this.pvMaxDevLabel.Size = new System.Drawing.Size(95, 13);
            this.pvMaxDevLabel.TabIndex = 2;
            this.pvMaxDevLabel.Text = "PV deviation limits:";
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.dUnitLabel);
            this.settingsGroup.Controls.Add(this.label3);
            this.settingsGroup.Controls.Add(this.pRadio);
            this.settingsGroup.Controls.Add(this.iUnitLabel);
            this.settingsGroup.Controls.Add(this.piRadio);
            this.settingsGroup.Controls.Add(this.pUnitLabel);
            this.settingsGroup.Controls.Add(this.pCurrent);
            this.settingsGroup.Controls.Add(this.iCurrent);
            this.settingsGroup.Controls.Add(this.pidRadio);
            this.settingsGroup.Controls.Add(this.dCurrent);
            this.settingsGroup.Controls.Add(this.label1);
            this.settingsGroup.Controls.Add(this.label2);
            this.settingsGroup.Controls.Add(this.pLabel);
            this.settingsGroup.Controls.Add(this.iLabel);
            this.settingsGroup.Controls.Add(this.dNew);
            this.settingsGroup.Controls.Add(this.dLabel);
            this.settingsGroup.Controls.Add(this.iNew);
            this.settingsGroup.Controls.Add(this.activateBtn);
            this.settingsGroup.Controls.Add(this.pNew);
            this.settingsGroup.Location = new System.Drawing.Point(492, 9);
            this.settingsGroup.Name = "settingsGroup";
            this.settingsGroup.Size = new System.Drawing.Size(264, 178);
            this.settingsGroup.TabIndex = 20;
            this.settingsGroup.TabStop = false;
            this.settingsGroup.Text = "Controller Tuning:";
            // 
            // dUnitLabel
            // 
            this.dUnitLabel.AutoSize = true;
            this.dUnitLabel.Location = new System.Drawing.Point(206, 117);
            this.dUnitLabel.Name = "dUnitLabel";
            this.dUnitLabel.Size = new System.Drawing.Size(43, 13);
            this.dUnitLabel.TabIndex = 27;
            this.dUnitLabel.Text = "minutes";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Control modes to use:";
            // 
            // pRadio
            // 
            this.pRadio.AutoSize = true;
            this.pRadio.Location = new System.Drawing.Point(130, 23);
            this.pRadio.Name = "pRadio";
            this.pRadio.Size = new System.Drawing.Size(32, 17);
            this.pRadio.TabIndex = 22;
            this.pRadio.Text = "P";
            this.pRadio.UseVisualStyleBackColor = true;
            this.pRadio.CheckedChanged += new System.EventHandler(this.pidSetting_Changed);
            // 
            // iUnitLabel
            // 
            this.iUnitLabel.AutoSize = true;
            this.iUnitLabel.Location = new System.Drawing.Point(206, 91);
            this.iUnitLabel.Name = "iUnitLabel";
            this.iUnitLabel.Size = new System.Drawing.Size(43, 13);
            this.iUnitLabel.TabIndex = 26;
            this.iUnitLabel.Text = "minutes";
            // 
            // piRadio
            // 
            this.piRadio.AutoSize = true;
            this.piRadio.Location = new System.Drawing.Point(168, 23);
            this.piRadio.Name = "piRadio";
            this.piRadio.Size = new System.Drawing.Size(35, 17);
            this.piRadio.TabIndex = 23;
            this.piRadio.Text = "PI";
            this.piRadio.UseVisualStyleBackColor = true;
            this.piRadio.CheckedChanged += new System.EventHandler(this.pidSetting_Changed);
            // 
            // pUnitLabel
            // 
            this.pUnitLabel.AutoSize = true;
            this.pUnitLabel.Location = new System.Drawing.Point(206, 65);
            this.pUnitLabel.Name = "pUnitLabel";
            this.pUnitLabel.Size = new System.Drawing.Size(34, 13);
            this.pUnitLabel.TabIndex = 25;
            this.pUnitLabel.Text = "% / %";
            // 
            // pCurrent
            // 
            this.pCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pCurrent.Location = new System.Drawing.Point(104, 62);
            this.pCurrent.Name = "pCurrent";
            this.pCurrent.Size = new System.Drawing.Size(45, 19);
            this.pCurrent.TabIndex = 16;
            this.pCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // iCurrent
            // 
            this.iCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iCurrent.Location = new System.Drawing.Point(104, 88);
            this.iCurrent.Name = "iCurrent";
            this.iCurrent.Size = new System.Drawing.Size(45, 19);
            this.iCurrent.TabIndex = 18;
            this.iCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pidRadio
            // 
            this.pidRadio.AutoSize = true;
            this.pidRadio.Location = new System.Drawing.Point(209, 23);
            this.pidRadio.Name = "pidRadio";
            this.pidRadio.Size = new System.Drawing.Size(43, 17);
            this.pidRadio.TabIndex = 24;
            this.pidRadio.Text = "PID";
            this.pidRadio.UseVisualStyleBackColor = true;
            this.pidRadio.CheckedChanged += new System.EventHandler(this.pidSetting_Changed);
            // 
            // dCurrent
            // 
            this.dCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dCurrent.Location = new System.Drawing.Point(104, 114);
            this.dCurrent.Name = "dCurrent";
            this.dCurrent.Size = new System.Drawing.Size(45, 19);
            this.dCurrent.TabIndex = 19;
            this.dCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Current";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "New";
            // 
            // pLabel
            // 
            this.pLabel.AutoSize = true;
            this.pLabel.Location = new System.Drawing.Point(15, 65);
            this.pLabel.Name = "pLabel";
            this.pLabel.Size = new System.Drawing.Size(77, 13);
            this.pLabel.TabIndex = 6;
            this.pLabel.Text = "Controller gain:";
            // 
            // iLabel
            // 
            this.iLabel.AutoSize = true;
            this.iLabel.Location = new System.Drawing.Point(15, 91);
            this.iLabel.Name = "iLabel";
            this.iLabel.Size = new System.Drawing.Size(67, 13);
            this.iLabel.TabIndex = 7;
            this.iLabel.Text = "Integral time:";
            // 
            // dNew
            // 
            this.dNew.Location = new System.Drawing.Point(155, 114);
            this.dNew.Name = "dNew";
            this.dNew.Size = new System.Drawing.Size(45, 20);
            this.dNew.TabIndex = 12;
            this.dNew.TextChanged += new System.EventHandler(this.tuningParameter_TextChanged);
            // 
            // dLabel
            // 
            this.dLabel.AutoSize = true;
            this.dLabel.Location = new System.Drawing.Point(15, 117);
            this.dLabel.Name = "dLabel";
            this.dLabel.Size = new System.Drawing.Size(80, 13);
            this.dLabel.TabIndex = 8;
            this.dLabel.Text = "Derivative time:";
            // 
            // iNew
            // 
            this.iNew.Location = new System.Drawing.Point(155, 88);
            this.iNew.Name = "iNew";
            this.iNew.Size = new System.Drawing.Size(45, 20);
            this.iNew.TabIndex = 11;
            this.iNew.TextChanged += new System.EventHandler(this.tuningParameter_TextChanged);
            // 
            // activateBtn
            // 
            this.activateBtn.Enabled = false;
            this.activateBtn.Location = new System.Drawing.Point(104, 144);
            this.activateBtn.Name = "activateBtn";
            this.activateBtn.Size = new System.Drawing.Size(136, 23);
            this.activateBtn.TabIndex = 9;
            this.activateBtn.Text = "Activate New Values";
            this.activateBtn.UseVisualStyleBackColor = true;
            this.activateBtn.Click += new System.EventHandler(this.activateBtn_Click);
            // 
            // pNew
            // 
            this.pNew.Location = new System.Drawing.Point(155, 62);
            this.pNew.Name = "pNew";
            this.pNew.Size = new System.Drawing.Size(45, 20);
            this.pNew.TabIndex = 10;
            this.pNew.TextChanged += new System.EventHandler(this.tuningParameter_TextChanged);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            this.statusBar.Location = new System.Drawing.Point(0, 602);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(768, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 5;
            this.statusBar.Text = "Status bar text";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = false;
            this.statusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(400, 17);
            this.statusLabel.Text = "Status Bar Label";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.progressBar.Size = new System.Drawing.Size(104, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.Visible = false;
            // 
            // TuneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 624);
            this.Controls.Add(this.trendChart);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TuneForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoTuneForm";
            this.Load += new System.EventHandler(this.TuneForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TuneForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.resultsBox.ResumeLayout(false);
            this.resultsBox.PerformLayout();
            this.sequencerGroup.ResumeLayout(false);
            this.sequencerGroup.PerformLayout();
            this.settingsGroup.ResumeLayout(false);
            this.settingsGroup.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button startBtn;
        private System.Windows.Forms.Button abortBtn;
        private System.Windows.Forms.Timer timer;
        private ZedGraph.ZedGraphControl trendChart;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox dNew;
        private System.Windows.Forms.TextBox iNew;
        private System.Windows.Forms.TextBox pNew;
        private System.Windows.Forms.Button activateBtn;
        private System.Windows.Forms.Label dLabel;
        private System.Windows.Forms.Label iLabel;
        private System.Windows.Forms.Label pLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label pCurrent;
        private System.Windows.Forms.Label dCurrent;
        private System.Windows.Forms.Label iCurrent;
        private System.Windows.Forms.GroupBox settingsGroup;
        private System.Windows.Forms.GroupBox sequencerGroup;
        private System.Windows.Forms.TextBox pvMaxDevBox;
        private System.Windows.Forms.Label pvMaxDevLabel;
        private System.Windows.Forms.RadioButton percRadio;
        private System.Windows.Forms.RadioButton euRadio;
        private System.Windows.Forms.ComboBox speedCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label coUnitLabel;
        private System.Windows.Forms.TextBox coStepBox;
        private System.Windows.Forms.Label coStepLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.Label ensureLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox resultsBox;
        private System.Windows.Forms.Button detailsBtn;
        private System.Windows.Forms.Label gainLabel;
        private System.Windows.Forms.RadioButton pidRadio;
        private System.Windows.Forms.RadioButton piRadio;
        private System.Windows.Forms.RadioButton pRadio;
        private System.Windows.Forms.TextBox stepsBox;
        private System.Windows.Forms.Label stepsLabel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label responseTimeUnitLabel;
        private System.Windows.Forms.TextBox responseTimeBox;
        private System.Windows.Forms.Label responseTimeLabel;
        private System.Windows.Forms.Label dUnitLabel;
        private System.Windows.Forms.Label iUnitLabel;
        private System.Windows.Forms.Label pUnitLabel;
        private System.Windows.Forms.Label periodLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox levelCheckBox;
    }
}
