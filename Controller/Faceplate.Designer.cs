namespace Controller
{
    partial class Faceplate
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alarmText = new System.Windows.Forms.Label();
            this.modeLabel = new System.Windows.Forms.Label();
            this.spLabel = new System.Windows.Forms.Label();
            this.pvLabel = new System.Windows.Forms.Label();
            this.coLabel = new System.Windows.Forms.Label();
            this.upDown = new System.Windows.Forms.NumericUpDown();
            this.nameLabel = new System.Windows.Forms.Label();
            this.pvMaxLabel = new System.Windows.Forms.Label();
            this.coMaxLabel = new System.Windows.Forms.Label();
            this.pvMinLabel = new System.Windows.Forms.Label();
            this.coMinLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.configBtn = new System.Windows.Forms.Button();
            this.coBtn = new Controller.PseudoButton();
            this.pvBtn = new Controller.PseudoButton();
            this.spBtn = new Controller.PseudoButton();
            this.modeBtn = new Controller.PseudoButton();
            this.almBar = new Controller.Indicator();
            this.spPtr = new Controller.Indicator();
            this.pvBar = new Controller.Indicator();
            this.coBar = new Controller.Indicator();
            ((System.ComponentModel.ISupportInitialize)(this.upDown)).BeginInit();
            this.SuspendLayout();
            // 
            // alarmText
            // 
            this.alarmText.AutoSize = true;
            this.alarmText.Location = new System.Drawing.Point(142, 314);
            this.alarmText.Name = "alarmText";
            this.alarmText.Size = new System.Drawing.Size(50, 13);
            this.alarmText.TabIndex = 3;
            this.alarmText.Text = "No Alarm";
            this.alarmText.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // modeLabel
            // 
            this.modeLabel.Location = new System.Drawing.Point(13, 205);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(75, 20);
            this.modeLabel.TabIndex = 7;
            this.modeLabel.Text = "MODE:";
            this.modeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.modeLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // spLabel
            // 
            this.spLabel.ForeColor = System.Drawing.Color.Green;
            this.spLabel.Location = new System.Drawing.Point(13, 48);
            this.spLabel.Name = "spLabel";
            this.spLabel.Size = new System.Drawing.Size(75, 20);
            this.spLabel.TabIndex = 9;
            this.spLabel.Text = "SP:";
            this.spLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.spLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // pvLabel
            // 
            this.pvLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this.pvLabel.Location = new System.Drawing.Point(13, 103);
            this.pvLabel.Name = "pvLabel";
            this.pvLabel.Size = new System.Drawing.Size(75, 20);
            this.pvLabel.TabIndex = 11;
            this.pvLabel.Text = "PV:";
            this.pvLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pvLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // coLabel
            // 
            this.coLabel.ForeColor = System.Drawing.Color.Tomato;
            this.coLabel.Location = new System.Drawing.Point(13, 154);
            this.coLabel.Name = "coLabel";
            this.coLabel.Size = new System.Drawing.Size(75, 20);
            this.coLabel.TabIndex = 13;
            this.coLabel.Text = "CO:";
            this.coLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.coLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // upDown
            // 
            this.upDown.BackColor = System.Drawing.Color.LightSteelBlue;
            this.upDown.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.upDown.DecimalPlaces = 4;
            this.upDown.Location = new System.Drawing.Point(16, 32);
            this.upDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.upDown.Name = "upDown";
            this.upDown.Size = new System.Drawing.Size(75, 16);
            this.upDown.TabIndex = 15;
            this.upDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upDown.Visible = false;
            this.upDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            this.upDown.Leave += new System.EventHandler(this.Nothing_Click);
            this.upDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.upDown_KeyDown);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new System.Drawing.Point(51, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(123, 20);
            this.nameLabel.TabIndex = 16;
            this.nameLabel.Text = "Controller Name";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.nameLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // pvMaxLabel
            // 
            this.pvMaxLabel.AutoSize = true;
            this.pvMaxLabel.Location = new System.Drawing.Point(123, 32);
            this.pvMaxLabel.Name = "pvMaxLabel";
            this.pvMaxLabel.Size = new System.Drawing.Size(37, 13);
            this.pvMaxLabel.TabIndex = 17;
            this.pvMaxLabel.Text = "10000";
            this.pvMaxLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // coMaxLabel
            // 
            this.coMaxLabel.AutoSize = true;
            this.coMaxLabel.Location = new System.Drawing.Point(173, 32);
            this.coMaxLabel.Name = "coMaxLabel";
            this.coMaxLabel.Size = new System.Drawing.Size(25, 13);
            this.coMaxLabel.TabIndex = 18;
            this.coMaxLabel.Text = "100";
            this.coMaxLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // pvMinLabel
            // 
            this.pvMinLabel.AutoSize = true;
            this.pvMinLabel.Location = new System.Drawing.Point(136, 291);
            this.pvMinLabel.Name = "pvMinLabel";
            this.pvMinLabel.Size = new System.Drawing.Size(13, 13);
            this.pvMinLabel.TabIndex = 19;
            this.pvMinLabel.Text = "0";
            this.pvMinLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // coMinLabel
            // 
            this.coMinLabel.AutoSize = true;
            this.coMinLabel.Location = new System.Drawing.Point(179, 291);
            this.coMinLabel.Name = "coMinLabel";
            this.coMinLabel.Size = new System.Drawing.Size(13, 13);
            this.coMinLabel.TabIndex = 20;
            this.coMinLabel.Text = "0";
            this.coMinLabel.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(60, 19);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(107, 13);
            this.descriptionLabel.TabIndex = 25;
            this.descriptionLabel.Text = "Controller Description";
            // 
            // configBtn
            // 
            this.configBtn.AutoEllipsis = true;
            this.configBtn.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.configBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.configBtn.Location = new System.Drawing.Point(13, 304);
            this.configBtn.Name = "configBtn";
            this.configBtn.Size = new System.Drawing.Size(75, 23);
            this.configBtn.TabIndex = 26;
            this.configBtn.TabStop = false;
            this.configBtn.Text = "Settings";
            this.configBtn.UseVisualStyleBackColor = true;
            this.configBtn.MouseLeave += new System.EventHandler(this.configBtn_MouseLeave);
            this.configBtn.Click += new System.EventHandler(this.configBtn_Click);
            this.configBtn.Enter += new System.EventHandler(this.configBtn_Enter);
            this.configBtn.MouseEnter += new System.EventHandler(this.configBtn_MouseEnter);
            // 
            // coBtn
            // 
            this.coBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.coBtn.Location = new System.Drawing.Point(13, 177);
            this.coBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.coBtn.Name = "coBtn";
            this.coBtn.Pressed = false;
            this.coBtn.Size = new System.Drawing.Size(75, 23);
            this.coBtn.Sticky = true;
            this.coBtn.TabIndex = 14;
            this.coBtn.Text = "0.000";
            this.coBtn.ViewOnly = false;
            this.coBtn.Click += new System.EventHandler(this.coBtn_Click);
            this.coBtn.PressedChanged += new System.EventHandler(this.anyBtn_PressedChanged);
            // 
            // pvBtn
            // 
            this.pvBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pvBtn.Cursor = System.Windows.Forms.Cursors.Default;
            this.pvBtn.Location = new System.Drawing.Point(13, 126);
            this.pvBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pvBtn.Name = "pvBtn";
            this.pvBtn.Pressed = false;
            this.pvBtn.Size = new System.Drawing.Size(75, 23);
            this.pvBtn.Sticky = false;
            this.pvBtn.TabIndex = 12;
            this.pvBtn.Text = "0.000";
            this.pvBtn.ViewOnly = true;
            this.pvBtn.Click += new System.EventHandler(this.Nothing_Click);
            // 
            // spBtn
            // 
            this.spBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spBtn.Location = new System.Drawing.Point(13, 75);
            this.spBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.spBtn.Name = "spBtn";
            this.spBtn.Pressed = false;
            this.spBtn.Size = new System.Drawing.Size(75, 23);
            this.spBtn.Sticky = true;
            this.spBtn.TabIndex = 10;
            this.spBtn.Text = "0.000";
            this.spBtn.ViewOnly = false;
            this.spBtn.Click += new System.EventHandler(this.spBtn_Click);
            this.spBtn.PressedChanged += new System.EventHandler(this.anyBtn_PressedChanged);
            // 
            // modeBtn
            // 
            this.modeBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.modeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.modeBtn.Location = new System.Drawing.Point(13, 230);
            this.modeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.modeBtn.Name = "modeBtn";
            this.modeBtn.Pressed = false;
            this.modeBtn.Size = new System.Drawing.Size(75, 23);
            this.modeBtn.Sticky = false;
            this.modeBtn.TabIndex = 8;
            this.modeBtn.Text = "Manual";
            this.modeBtn.ViewOnly = false;
            this.modeBtn.Click += new System.EventHandler(this.modeBtn_Click);
            // 
            // almBar
            // 
            this.almBar.BarText = "X";
            this.almBar.Color = System.Drawing.Color.Gray;
            this.almBar.Direction = Controller.PoiterDirection.Left;
            this.almBar.GradColor = System.Drawing.SystemColors.ControlText;
            this.almBar.Gradscale = Controller.GradScale.None;
            this.almBar.Location = new System.Drawing.Point(154, 48);
            this.almBar.Maximum = 100D;
            this.almBar.Minimum = 0D;
            this.almBar.Name = "almBar";
            this.almBar.PointerArray = new double[] {
            double.NaN,
            10D,
            90D,
            double.NaN};
            this.almBar.PointerWidth = 7;
            this.almBar.Size = new System.Drawing.Size(20, 240);
            this.almBar.TabIndex = 5;
            this.almBar.TextColor = System.Drawing.SystemColors.WindowText;
            this.almBar.TextPosition = Controller.TextPosition.None;
            this.almBar.Type = Controller.IndicatorType.PointerArray;
            this.almBar.Value = 33.333D;
            // 
            // spPtr
            // 
            this.spPtr.BarText = "SP";
            this.spPtr.Color = System.Drawing.Color.Green;
            this.spPtr.Direction = Controller.PoiterDirection.Right;
            this.spPtr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spPtr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spPtr.GradColor = System.Drawing.SystemColors.ControlText;
            this.spPtr.Gradscale = Controller.GradScale.None;
            this.spPtr.Location = new System.Drawing.Point(112, 48);
            this.spPtr.Maximum = 100D;
            this.spPtr.Minimum = 0D;
            this.spPtr.Name = "spPtr";
            this.spPtr.PointerArray = new double[0];
            this.spPtr.PointerWidth = 13;
            this.spPtr.Size = new System.Drawing.Size(20, 240);
            this.spPtr.TabIndex = 4;
            this.spPtr.TextColor = System.Drawing.SystemColors.WindowText;
            this.spPtr.TextPosition = Controller.TextPosition.Floating;
            this.spPtr.Type = Controller.IndicatorType.Pointer;
            this.spPtr.Value = 33.333D;
            // 
            // pvBar
            // 
            this.pvBar.BarText = "PV";
            this.pvBar.Color = System.Drawing.Color.DodgerBlue;
            this.pvBar.Direction = Controller.PoiterDirection.Right;
            this.pvBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pvBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pvBar.GradColor = System.Drawing.SystemColors.ControlText;
            this.pvBar.Gradscale = Controller.GradScale.Left;
            this.pvBar.Location = new System.Drawing.Point(133, 48);
            this.pvBar.Maximum = 100D;
            this.pvBar.Minimum = 0D;
            this.pvBar.Name = "pvBar";
            this.pvBar.PointerArray = new double[0];
            this.pvBar.PointerWidth = 30;
            this.pvBar.Size = new System.Drawing.Size(20, 240);
            this.pvBar.TabIndex = 1;
            this.pvBar.TextColor = System.Drawing.SystemColors.ControlText;
            this.pvBar.TextPosition = Controller.TextPosition.Floating;
            this.pvBar.Type = Controller.IndicatorType.Bar;
            this.pvBar.Value = 80D;
            // 
            // coBar
            // 
            this.coBar.BarText = "CO";
            this.coBar.Color = System.Drawing.Color.Tomato;
            this.coBar.Direction = Controller.PoiterDirection.Right;
            this.coBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coBar.GradColor = System.Drawing.SystemColors.ControlText;
            this.coBar.Gradscale = Controller.GradScale.Left;
            this.coBar.Location = new System.Drawing.Point(176, 48);
            this.coBar.Maximum = 100D;
            this.coBar.Minimum = 0D;
            this.coBar.Name = "coBar";
            this.coBar.PointerArray = new double[0];
            this.coBar.PointerWidth = 30;
            this.coBar.Size = new System.Drawing.Size(20, 240);
            this.coBar.TabIndex = 0;
            this.coBar.TextColor = System.Drawing.SystemColors.WindowText;
            this.coBar.TextPosition = Controller.TextPosition.Floating;
            this.coBar.Type = Controller.IndicatorType.Bar;
            this.coBar.Value = 33.333D;
            // 
            // Faceplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.configBtn);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.coMinLabel);
            this.Controls.Add(this.pvMinLabel);
            this.Controls.Add(this.coMaxLabel);
            this.Controls.Add(this.pvMaxLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.upDown);
            this.Controls.Add(this.coBtn);
            this.Controls.Add(this.coLabel);
            this.Controls.Add(this.pvBtn);
            this.Controls.Add(this.pvLabel);
            this.Controls.Add(this.spBtn);
            this.Controls.Add(this.spLabel);
            this.Controls.Add(this.modeBtn);
            this.Controls.Add(this.modeLabel);
            this.Controls.Add(this.almBar);
            this.Controls.Add(this.spPtr);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.pvBar);
            this.Controls.Add(this.coBar);
            this.Name = "Faceplate";
            this.Size = new System.Drawing.Size(212, 332);
            this.Click += new System.EventHandler(this.Nothing_Click);
            ((System.ComponentModel.ISupportInitialize)(this.upDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Indicator coBar;
        private Indicator pvBar;
        private System.Windows.Forms.Label alarmText;
        private Indicator spPtr;
        private Indicator almBar;
        private System.Windows.Forms.Label modeLabel;
        private PseudoButton modeBtn;
        private PseudoButton spBtn;
        private System.Windows.Forms.Label spLabel;
        private PseudoButton pvBtn;
        private System.Windows.Forms.Label pvLabel;
        private PseudoButton coBtn;
        private System.Windows.Forms.Label coLabel;
        private System.Windows.Forms.NumericUpDown upDown;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label pvMaxLabel;
        private System.Windows.Forms.Label coMaxLabel;
        private System.Windows.Forms.Label pvMinLabel;
        private System.Windows.Forms.Label coMinLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Button configBtn;
    }
}
