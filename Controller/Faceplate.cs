/*
 * Shows one PID_Controller as a scalable panel: an SP pointer, a PV bar, alarm-limit pointers and
 * a CO bar beside SP, PV, CO and mode buttons, all laid out from the control's current size.
 * Assigning SourceController links controller and faceplate both ways, builds the settings dialog,
 * then calls Initialize, which copies ranges and texts and re-lays the controls, and
 * RefreshFaceplate, which copies the live values; both are public. Values are edited through one
 * NumericUpDown placed over whichever of the SP or CO buttons is pressed; Return or a focused
 * value change writes it back, and Escape, Return or a click elsewhere releases the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Controller
{
    public partial class Faceplate : UserControl
    {
        #region Data Members

        /// <summary>
        /// Font pixel height as a share of the smaller side; at the designer size of 212 by 332
        /// this gives 10.6 px, and 13.25 px for the bold name font.
        /// </summary>
        private float textSizeFraction = 0.05f;
        private PID_Controller controller;
        private ConfigForm cForm;
        private TuneForm tuneForm;

        #endregion

        #region Construction

        public Faceplate()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Recomputes every position and font from Width and Height, so it runs on each resize and
        /// after Initialize, whose new label texts change the widths of the auto-sized labels that
        /// are centred here.
        /// </summary>
        private void ArrangeItems()
        {
            // Arrage items on the faceplate.
            // Text fonts are sized according to the smaler of the Height and Width.
            float textPixelHeight = Math.Min(Height, Width) * textSizeFraction;

            // A very small control would otherwise ask for a font below one pixel.
            if (textPixelHeight < 1) textPixelHeight = 1;

            Font LabelFont, BoldLabelFont;
            // The fonts of the previous arrangement, released at the end once no control uses them.
            Font oldLabelFont = descriptionLabel.Font, oldBoldLabelFont = nameLabel.Font;
            LabelFont = new Font(Font.Name, textPixelHeight, FontStyle.Regular, GraphicsUnit.Pixel);
            BoldLabelFont = new Font(Font.Name, textPixelHeight * 1.25F, FontStyle.Bold, GraphicsUnit.Pixel);

            nameLabel.Font = BoldLabelFont;
            descriptionLabel.Font = LabelFont;
            pvMinLabel.Font = pvMaxLabel.Font = coMinLabel.Font = coMaxLabel.Font = LabelFont;
            upDown.Font = LabelFont;

            // These margins come from label heights that already reflect the fonts set just above,
            // so the font assignments must stay before them.
            int HM = (nameLabel.Height + descriptionLabel.Height) * 3 / 2;  // Top margin for name and description
            int HM2 = nameLabel.Height * 3 / 2;  // Bottom margin for alrm text
            int Hcontrol = Height - (HM + pvMaxLabel.Height + pvMinLabel.Height + HM2);  // height of bar controls
            int HmTop = HM + pvMaxLabel.Height;  // Top of the bar controls

            double Fw = 3.5; // controller width as fraction of bar width
            // The four indicator columns are each Wbar wide and start at the horizontal centre; at
            // width 212, Wbar = 30, Wbtn = 15 and Wcontrol = 106 - 45 = 61.
            int Wbar = (int)(Width / (2 * Fw)); // bar width 
            int Wbtn = Wbar / 2;  // width of the value buttons
            int Wcontrol = this.Width / 2 - (int)(Wbar * 1.5);  // width of mode, sp, pv, and co controls
            
            // Arrange name and description labels
            nameLabel.Top = nameLabel.Height / 4;
            nameLabel.Left = (this.Width - nameLabel.Width) / 2;
            descriptionLabel.Top = nameLabel.Top + nameLabel.Height + (descriptionLabel.Height / 4);
            descriptionLabel.Left = (this.Width - descriptionLabel.Width) / 2;



            #region Position indiviual controls
            // Indicator bars
            spPtr.Font = pvBar.Font = coBar.Font = LabelFont;

            int BtnNum = 5;  // total number of buttons
            // The bar height is split into ten rows; the SP, PV, CO and mode label/button pairs
            // take two rows each, stacked downward from HmTop.
            int Hbtn = Hcontrol / (BtnNum * 2);  // height of buttons
            



            // SP Controls
            spLabel.Left = Wbtn / 2;
            spLabel.Top = HmTop;
            spLabel.Height = Hbtn;
            spLabel.Width = Wcontrol;
            spLabel.Font = LabelFont;
            spBtn.Left =  Wbtn / 2;
            spBtn.Top = spLabel.Top + spLabel.Height;
            spBtn.Height = Hbtn;
            spBtn.Width = Wcontrol;
            spBtn.Font = LabelFont;

            // PV Controls
            pvLabel.Left = Wbtn / 2;
            pvLabel.Top = spBtn.Top + spBtn.Height;
            pvLabel.Height = Hbtn;
            pvLabel.Width = Wcontrol;
            pvLabel.Font = LabelFont;
            pvBtn.Left = Wbtn / 2;
            pvBtn.Top = pvLabel.Top + pvLabel.Height;
            pvBtn.Height = Hbtn;
            pvBtn.Width = Wcontrol;
            pvBtn.Font = LabelFont;

            // CO Controls
            coLabel.Left = Wbtn / 2;
            coLabel.Top = pvBtn.Top + pvBtn.Height;
            coLabel.Height = Hbtn;
            coLabel.Width = Wcontrol;
            coLabel.Font = LabelFont;
            coBtn.Left = Wbtn / 2;
            coBtn.Top = coLabel.Top + coLabel.Height;
            coBtn.Height = Hbtn;
            coBtn.Width = Wcontrol;
            coBtn.Font = LabelFont;

            // Mode Controls
            modeLabel.Left = Wbtn / 2;
            modeLabel.Top = coBtn.Top + coBtn.Height;
            modeLabel.Height = Hbtn;
            modeLabel.Width = Wcontrol;
            modeLabel.Font = LabelFont;
            modeBtn.Left = Wbtn / 2;
            modeBtn.Top = modeLabel.Top + modeLabel.Height;
            modeBtn.Height = Hbtn;
            modeBtn.Width = Wcontrol;
            modeBtn.Font = LabelFont;

            // Up/Down Controls
            upDown.Width = Wcontrol - 2;
            upDown.Left = Wbtn / 2 + 1;
            // Must follow the button layout above, because the handler centres the up/down box on
            // the pressed button's new Top and Height.
            anyBtn_PressedChanged(this, new EventArgs()); // This sets the up/down controls's location.

            spPtr.Top = HmTop;
            spPtr.Height = Hcontrol;
            // Columns from left: SP pointer at centre minus Wbar, then PV, alarm and CO; at width
            // 212 they start at 76, 106, 136 and 166, so CO ends at 196.
            spPtr.Left = this.Width / 2 - Wbar;
            spPtr.Width = Wbar;
            spPtr.PointerWidth = Wbar * 2 / 3;

            pvBar.Top = HmTop;
            pvBar.Height = Hcontrol;
            pvBar.Left = this.Width / 2;
            pvBar.Width = Wbar;

            almBar.Top = HmTop;
            almBar.Height = Hcontrol;
            almBar.Left = this.Width / 2 + Wbar;
            almBar.Width = Wbar;
            almBar.PointerWidth = Wbar/3;

            coBar.Top = HmTop;
            coBar.Height = Hcontrol;
            coBar.Left = this.Width / 2 + Wbar * 2;
            coBar.Width = Wbar;

            alarmText.Font = LabelFont;
            alarmText.Top = this.Height - (HM2 / 3 + alarmText.Height);
            PositionAlarmText();

            configBtn.Height = Hbtn;
            configBtn.Width = Wcontrol;
            configBtn.Left = Wbtn / 2;
            // The settings button sits one and a half rows above the bottom edge, independent of
            // the stacked rows.
            configBtn.Top = this.Height - Hbtn * 3/2;
            configBtn.Font = LabelFont;


            pvMaxLabel.Top = coMaxLabel.Top = HmTop - pvMaxLabel.Height;
            pvMinLabel.Top = coMinLabel.Top = HmTop + Hcontrol;
            // Each range label is centred under or over the middle of its bar, so it must be
            // placed after the bars have their final Left.
            pvMaxLabel.Left = pvBar.Left + Wbar / 2 - pvMaxLabel.Width / 2;
            pvMinLabel.Left = pvBar.Left + Wbar / 2 - pvMinLabel.Width / 2;
            coMaxLabel.Left = coBar.Left + Wbar / 2 - coMaxLabel.Width / 2;
            coMinLabel.Left = coBar.Left + Wbar / 2 - coMinLabel.Width / 2;

            #endregion
            // A control keeps its font when handed an equal one, so whichever of the old and new
            // fonts is left unused is released. Before the first arrangement a label may show this
            // control's own font, which stays.
            Font unusedLabelFont = (descriptionLabel.Font == LabelFont) ? oldLabelFont : LabelFont;
            Font unusedBoldLabelFont = (nameLabel.Font == BoldLabelFont) ? oldBoldLabelFont : BoldLabelFont;
            if (unusedLabelFont != Font) unusedLabelFont.Dispose();
            if (unusedBoldLabelFont != Font) unusedBoldLabelFont.Dispose();
        }

        /// <summary>
        /// Centres the alarm text at Width/2 + (Width - pvBar.Width)/4; at width 212 with a 30 px
        /// bar that point is 106 + 45 = 151. It is called again whenever the text changes, because
        /// the auto-sized width changes with it.
        /// </summary>
        private void PositionAlarmText()
        {
            alarmText.Left = this.Width / 2 + (this.Width - pvBar.Width) / 4 -
                alarmText.Width / 2;
        }

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Setting a controller detaches the previous one, attaches the new one, replaces the
        /// settings dialog and redraws; setting null leaves the faceplate blank, since Initialize
        /// and RefreshFaceplate return early.
        /// </summary>
        public PID_Controller SourceController
        {
            get { return controller; }
            // The ReferenceEquals checks skip a Faceplate assignment when the link is already in
            // place.
            set 
            {
                // Check whether there already is a controller and whether it references this faceplate
                if (controller != null && !ReferenceEquals(value, controller))
                {
                    controller.Faceplate = null;
                }

                controller = value;
                if (controller != null && !ReferenceEquals(controller.Faceplate, this))
                {
                    controller.Faceplate = this;
                }

                // The dialog of the previous controller is released.
                if (cForm != null) cForm.Dispose();
                if (controller != null)
                {
                    // The settings dialog is bound to one controller, so a new one is built for
                    // each assignment.
                    cForm = new ConfigForm(controller);
                }
                else
                {
                    cForm = null;
                    tuneForm = null;
                }

                Initialize();
                Invalidate();
                RefreshFaceplate();
            }
        }

        /// <summary>
        /// Copies the controller's ranges, alarm limits, name, description and units onto the
        /// indicators and labels, then re-lays everything. The SP pointer and alarm pointers use
        /// the PV range, so they line up with the PV bar.
        /// </summary>
        public void Initialize()
        {
            if (controller == null) return;
            coBar.Minimum = controller.COmin;
            coBar.Maximum = controller.COmax;
            pvBar.Minimum = controller.PVmin;
            pvBar.Maximum = controller.PVmax;
            spPtr.Minimum = controller.PVmin;
            spPtr.Maximum = controller.PVmax;
            almBar.Minimum = controller.PVmin;
            almBar.Maximum = controller.PVmax;
            almBar.PointerArray = controller.Alarms.GetTriggerValues();

            nameLabel.Text = controller.Name;
            descriptionLabel.Text = controller.Description;
            pvMaxLabel.Text = Utils.RoundToString(controller.PVmax, controller.SigDigits);
            pvMinLabel.Text = Utils.RoundToString(controller.PVmin, controller.SigDigits);
            coMaxLabel.Text = Utils.RoundToString(controller.COmax, controller.SigDigits);
            coMinLabel.Text = Utils.RoundToString(controller.COmin, controller.SigDigits);

            // NumericUpDown throws when Value is set outside Minimum and Maximum, so the range is
            // opened fully here; SetNewValues does the real range check instead.
            upDown.Maximum = Decimal.MaxValue;
            upDown.Minimum = Decimal.MinValue;

            spLabel.Text = string.Format("SP ({0})", controller.EngUnit);
            pvLabel.Text = string.Format("PV ({0})", controller.EngUnit);
            coLabel.Text = "CO (%)";

            ArrangeItems();
        }

        /// <summary>
        /// Copies the controller's current CO, PV, SP, alarm and mode onto the faceplate without
        /// touching layout; numbers are rounded to the controller's SigDigits.
        /// </summary>
        public void RefreshFaceplate()
        {
            if (controller == null) return;
            coBar.Value = controller.CO;
            coBtn.Text = Utils.RoundToString(controller.CO, controller.SigDigits);
            // In Automatic mode the CO button is made view-only, which matches coBtn_Click
            // refusing to press it.
            coBtn.ViewOnly = (controller.Mode == Mode.Automatic);
            pvBar.Value = controller.PV;
            pvBtn.Text = Utils.RoundToString(controller.PV, controller.SigDigits);
            spPtr.Value = controller.SP;
            spBtn.Text = Utils.RoundToString(controller.SP, controller.SigDigits);

            switch (controller.Alarms.ActiveAlarm)
            {
                case Alarm.HiHi:
                    alarmText.Text = "PV High High";
                    break;

                case Alarm.Hi:
                    alarmText.Text = "PV High";
                    break;

                case Alarm.Lo:
                    alarmText.Text = "PV Low";
                    break;

                case Alarm.LoLo:
                    alarmText.Text = "PV Low Low";
                    break;

                default:
                    alarmText.Text = "No Alarm";
                    break;
            }
            PositionAlarmText();
            alarmText.ForeColor = controller.Alarms.ActiveAlarm == Alarm.NoAlarm ? Color.DarkGray
                : Color.Red;
            // With no alarms configured the alarm text is hidden altogether; otherwise it shows
            // grey for no active alarm and red for an active one.
            alarmText.Visible = controller.Alarms.HasAlarms;

            // Any mode other than Automatic is shown by its upper-cased enum name, for example
            // Manual as "MANUAL".
            modeBtn.Text = (controller.Mode == Mode.Automatic) ? "AUTO" : controller.Mode.ToString().ToUpper();
            
        }

        #endregion

        #region Event Handlers

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The new size must be laid out before the refresh, since fonts and positions all
            // derive from Width and Height.
            ArrangeItems();
            Refresh();
        }

        protected override void OnMove(EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Automatic becomes Manual and every other mode becomes Automatic; any open SP or CO edit
        /// is closed because CO editability depends on the mode.
        /// </summary>
        private void modeBtn_Click(object sender, EventArgs e)
        {
            if (controller != null)
                controller.Mode = controller.Mode == Mode.Automatic ? Mode.Manual : Mode.Automatic;
            coBtn.Pressed = false;
            spBtn.Pressed = false;
            upDown.Visible = false;
            RefreshFaceplate();
            if (controller != null)
                controller.pidsetting = true;
        }

        /// <summary>
        /// While CO is pressed, the first click on SP only releases CO, so at most one value button
        /// is pressed at a time.
        /// </summary>
        private void spBtn_Click(object sender, EventArgs e)
        {
            if (coBtn.Pressed)
            {
                coBtn.Pressed = false;
                return;
            }

            spBtn.Pressed = !spBtn.Pressed;
        }

        /// <summary>
        /// Mirrors spBtn_Click, and additionally refuses to press CO while the controller is in
        /// Automatic mode.
        /// </summary>
        private void coBtn_Click(object sender, EventArgs e)
        {
            if (spBtn.Pressed)
            {
                spBtn.Pressed = false;
                return;
            }

            if (controller != null && controller.Mode == Mode.Automatic)
            {
                coBtn.Pressed = false;
                return;
            }

            coBtn.Pressed = !coBtn.Pressed;
        }

        /// <summary>
        /// Counts the digits after the first '.', for example "12.345" gives 6 - 2 - 1 = 3 and
        /// "100" gives 0, so the up/down box shows as many decimals as the button it covers.
        /// </summary>
        private int GetDecimalPlaces(string numstr)
        {
            int decimalIndex = numstr.IndexOf('.');

            if (decimalIndex < 0) return 0;

            return numstr.Length - decimalIndex - 1;
        }

        /// <summary>
        /// Both value buttons raise this handler, and ArrangeItems and SetNewValues call it
        /// directly. It loads the up/down box from the pressed button, or hides it when neither is
        /// pressed. Were both pressed, the CO block runs last and its settings win.
        /// </summary>
        private void anyBtn_PressedChanged(object sender, EventArgs e)
        {
            if (controller == null)
            {
                upDown.Visible = false;
                return;
            }

            // Position th UpDown control over the pressed button
            if (spBtn.Pressed)
            {
                upDown.Top = spBtn.Top + (spBtn.Height - upDown.Height) / 2;
                // One step is 1% of the range; a PV range of 0 to 200 gives an increment of 2.
                upDown.Increment = (decimal)((controller.PVmax - controller.PVmin) / 100);
                upDown.Value = (decimal)(Utils.RoundNice(controller.SP, controller.SigDigits));
                upDown.DecimalPlaces = GetDecimalPlaces(spBtn.Text);
            }

            if (coBtn.Pressed)
            {
                upDown.Top = coBtn.Top + (coBtn.Height - upDown.Height) / 2;
                upDown.Increment = (decimal)((controller.COmax - controller.COmin) / 100);
                upDown.Value = (decimal)(Utils.RoundNice(controller.CO, controller.SigDigits));
                upDown.DecimalPlaces = GetDecimalPlaces(coBtn.Text);
            }

            if (coBtn.Pressed || spBtn.Pressed)
            {
                upDown.Visible = true;
                upDown.Focus();
                // Selecting the text lets typed digits replace the shown value instead of being
                // appended to it.
                upDown.Select(0, 10);
            }
            else
            {
                upDown.Visible = false;
            }
            controller.pidsetting = true;
        }

        /// <summary>
        /// Writes the up/down value to CO or SP only when it lies inside the controller's range; an
        /// out-of-range entry is dropped, and the refresh that follows puts the stored value back
        /// on the button and in the box.
        /// </summary>
        private void SetNewValues()
        {
            if (controller == null)
            {
                upDown.Visible = false;
                return;
            }

            if (coBtn.Pressed)
            {
                double value = (double)upDown.Value;
                if (value >= controller.COmin && value <= controller.COmax)
                    controller.CO = value;
            }

            if (spBtn.Pressed)
            {
                double value = (double)upDown.Value;
                if (value >= controller.PVmin && value <= controller.PVmax)
                    controller.SP = value;
            }
            RefreshFaceplate();
            // Reloads the box from the stored, rounded value so it matches what the controller
            // actually kept.
            anyBtn_PressedChanged(this, new EventArgs());

            // Set decimal Places for the chosen buttons
            if (coBtn.Pressed)
            {
                upDown.DecimalPlaces = GetDecimalPlaces(coBtn.Text);
            }

            if (spBtn.Pressed)
            {
                upDown.DecimalPlaces = GetDecimalPlaces(spBtn.Text);
            }
        }

        private void upDown_ValueChanged(object sender, EventArgs e)
        {
            // Only a focused box counts as user input, which filters out Value assignments made
            // while the box is not focused.
            if (!upDown.Focused)
                return;

            if (coBtn.Pressed || spBtn.Pressed)
            {
                SetNewValues();
            }
        }

        private void upDown_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SetNewValues();

            // Return applies the value before the buttons are released; Escape releases them
            // without applying. Suppressing the key press stops it from reaching the control.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                coBtn.Pressed = false;
                spBtn.Pressed = false;
                upDown.Visible = false;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Wired to the labels, the background and the up/down box's Leave event, so clicking
        /// elsewhere or leaving the box releases both value buttons.
        /// </summary>
        private void Nothing_Click(object sender, EventArgs e)
        {
            coBtn.Pressed = false;
            spBtn.Pressed = false;
        }

        private void configBtn_Click(object sender, EventArgs e)
        {
            Nothing_Click(sender, e);  // Kill any button presses
            
            
            if (controller == null)
            {
                MessageBox.Show("No controller to configure.", "Controller Configuration", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The dialog is shown and refreshed each time rather than created, so it keeps the
            // controller it was built for.
            if (cForm != null)
            {
                cForm.Show();
                cForm.RefreshUI();
                cForm.BringToFront();
            }
            
        }

        /// <summary>
        /// Hover highlight for the flat settings button; MouseLeave restores the system colour.
        /// </summary>
        private void configBtn_MouseEnter(object sender, EventArgs e)
        {
            configBtn.BackColor = Color.LightSteelBlue;
        }

        private void configBtn_MouseLeave(object sender, EventArgs e)
        {
            configBtn.BackColor = SystemColors.Control;
        }

        private void configBtn_Enter(object sender, EventArgs e)
        {
            // Put focus elsewhere so that changes to up/down numbers can be flagged as DataChanged.
            spPtr.Focus();
        }
        #endregion
    }
}
