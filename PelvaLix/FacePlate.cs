/*
 * A WinForms panel for one PID controller: the Faceplate tab shows SP, PV and CO as text, bars and
 * sliders, and the Settings tab edits tuning constants, filter times, SP action, algorithm and PV
 * tracking. The panel and its controller refer to each other; the constructor and the Controller
 * setter keep that link, and UpdateAll redraws everything from the controller. The public Update
 * methods map engineering values onto integer positions 0..resolution, and the ValueChanged
 * handlers map positions back into the controller. Text boxes commit through Leave, or through
 * Enter via KeyDown: Utils.StringToDouble parses the text, the result is stored in the controller,
 * and the box is rewritten from the controller. The mode radios set the controller's Mode and then
 * UpdateMode sets which inputs may be edited.
 */
using VelvoniaUtilities;
using Controller;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace PelvaLix
{
	public class FacePlate : UserControl
	{
		private PID_Controller controller;
		/// <summary>
		/// The number of integer positions that stand for a full span on both bars and both
		/// sliders. At 32768, one position is about 0.003% of the span.
		/// </summary>
		private int resolution = 32768;
		/// <summary>
		/// The digit count passed to Utils.RoundToString for every number this panel displays.
		/// </summary>
		private int sigDig = 3;
		private System.ComponentModel.IContainer components;
		private TrackBar spTrackBar;
		private GroupBox modeGroup;
		private RadioButton manualRadio;
		private RadioButton autoRadio;
		private TrackBar coTrackBar;
		private VelvoniaUserControls.CustomProgressBar coBar;
		private VelvoniaUserControls.CustomProgressBar pvBar;
		private TextBox coText;
		private TextBox pvText;
		private TextBox spText;
		private Label coLabel;
		private Label spLabel;
		private Label pvLabel;
		private Label pvMinLabel;
		private Label pvMaxLabel;
		private Label coMinLabel;
		private Label coMaxLabel;
		private VelvoniaUserControls.GradeScale gradeScale1;
		private Label nameLabel;
		private TabControl tabControl;
		private TabPage faceplateTab;
		private TabPage settingsTab;
		private Panel topPanel;
		private GroupBox groupBox4;
		private TextBox pText;
		private Label label12;
		private Label label11;
		private TextBox iText;
		private Label label10;
		private TextBox dText;
		private Label pLabel;
		private Label iLabel;
		private Label dLabel;
		private Label ctlAlgLabel;
		private Label label2;
		private Label spFilterLabel;
		private TextBox spFilterText;
		private ComboBox spActionCombo;
		private Label label7;
		private ComboBox ctlAlgCombo;
		private CheckBox spTrackBox;
		private Label trackLabel;
		private RadioButton cascadeRadio;
		private Label initLabel;
		private Label label3;
		private Label pvFilterLabel;
		private TextBox pvFilterText;

		/// <summary>
		/// Setting the property to the instance already shown returns at once, with no redraw.
		/// </summary>
		public PID_Controller Controller
		{
			get
			{
				return this.controller;
			}
			set
			{
				// The field is never null after construction. Passing null swaps in a fresh
				// default Controller, and the old controller is detached first so it stops
				// pointing at this panel.
				if (value == this.controller)
				{
					return;
				}
				this.controller.FacePlate = null;
				if (value == null)
				{
					this.controller = new PID_Controller();
				}
				else
				{
					this.controller = value;
				}
				if (this.controller.FacePlate != this)
				{
					this.controller.FacePlate = this;
				}
				this.UpdateAll();
			}
		}

		/// <summary>
		/// The getter reports the SP label's colour; the setter also colours the tracking label, so
		/// the two always match.
		/// </summary>
		public Color SpColor
		{
			get
			{
				return this.spLabel.ForeColor;
			}
			set
			{
				this.spLabel.ForeColor = value;
				this.trackLabel.ForeColor = value;
			}
		}

		public Color PvColor
		{
			get
			{
				return this.pvLabel.ForeColor;
			}
			set
			{
				this.pvLabel.ForeColor = value;
				this.pvBar.Color = value;
			}
		}

		/// <summary>
		/// The Initializing label shares the CO colour because it sits beside the CO box.
		/// </summary>
		public Color CoColor
		{
			get
			{
				return this.coLabel.ForeColor;
			}
			set
			{
				this.coLabel.ForeColor = value;
				this.coBar.Color = value;
				this.initLabel.ForeColor = value;
			}
		}

		/// <summary>
		/// Forwards to the track bar, so subscribers also see changes made by UpdateCO, not only
		/// operator drags.
		/// </summary>
		public event EventHandler CoValueChanged
		{
			add
			{
				this.coTrackBar.ValueChanged += value;
			}
			remove
			{
				this.coTrackBar.ValueChanged -= value;
			}
		}

		/// <summary>
		/// Like CoValueChanged, this also fires when code moves the slider, including PV tracking
		/// that runs through UpdateSP.
		/// </summary>
		public event EventHandler SpValueChanged
		{
			add
			{
				this.spTrackBar.ValueChanged += value;
			}
			remove
			{
				this.spTrackBar.ValueChanged -= value;
			}
		}

		public FacePlate()
		{
			this.InitializeComponent();
			// Overrides the designer's Maximum of 100. 32768/100 gives a step and tick spacing of
			// 327 positions.
			this.coTrackBar.Maximum = this.resolution;
			this.coTrackBar.SmallChange = this.resolution / 100;
			this.coTrackBar.TickFrequency = this.resolution / 100;
			this.coBar.Maximum = this.resolution;
			this.pvBar.Maximum = this.resolution;
			this.spTrackBar.Maximum = this.resolution;
			this.spTrackBar.SmallChange = this.resolution / 100;
			this.spTrackBar.TickFrequency = this.resolution / 100;
			this.SpColor = Color.Green;
			this.PvColor = Color.RoyalBlue;
			this.CoColor = Color.Tomato;
			// Assigned to the field, not the property: the property setter reaches through the old
			// controller, which is still null here and would throw.
			this.controller = new PID_Controller();
			this.controller.FacePlate = this;
		}

		/// <summary>
		/// Redraws once the control is loaded, so a controller assigned before the panel is shown
		/// is displayed.
		/// </summary>
		private void FacePlate_Load(object sender, EventArgs e)
		{
			this.UpdateAll();
		}

		/// <summary>
		/// The value is clamped to COmin..COmax, then mapped onto 0..resolution for the bar and the
		/// slider.
		/// </summary>
		public void UpdateCO(double co)
		{
			this.coText.Text = Utils.RoundToString(co, this.sigDig);
			// The text shows the unclamped value; only the bar and slider are limited to
			// COmin..COmax.
			if (co < this.controller.COmin)
			{
				co = this.controller.COmin;
			}
			if (co > this.controller.COmax)
			{
				co = this.controller.COmax;
			}
			// The bar truncates and the slider rounds, so the two can sit one position apart.
			// Example on 0..100: co 0.002 gives 0.655, so the bar is at 0 and the slider at 1.
			this.coBar.Value = (int)((co - this.controller.COmin) / this.controller.COspan * this.resolution);
			// Setting Value raises ValueChanged only when the position moves. In Manual mode that
			// handler writes back a CO snapped to 1/32768 of the span. Example: COmin 0, COmax
			// 100, co 50 gives 16384.
			this.coTrackBar.Value = (int)Math.Round((co - this.controller.COmin) / this.controller.COspan * this.resolution);
		}

		/// <summary>
		/// Example: PVmin 0, PVspan 200, pv 50 gives a bar value of 8192. The text box shows pv
		/// rounded to sigDig digits.
		/// </summary>
		public void UpdatePV(double pv)
		{
			this.pvText.Text = Utils.RoundToString(pv, this.sigDig);
			this.pvBar.Value = (int)((pv - this.controller.PVmin) / this.controller.PVspan * this.resolution);
			if (this.controller.PV_Tracking && this.controller.Mode == Mode.Manual)
			{
				// With tracking in Manual, SP follows PV through the track bar. Its ValueChanged
				// handler stores the snapped position as the controller's SP, so SP moves only
				// when the position changes.
				this.UpdateSP(pv);
			}
		}

		/// <summary>
		/// Unlike UpdateCO, both the text and the slider show the clamped value.
		/// </summary>
		public void UpdateSP(double sp)
		{
			// Clamped to the PV range because TrackBar.Value throws ArgumentOutOfRangeException
			// outside 0..resolution.
			if (sp < this.controller.PVmin)
			{
				sp = this.controller.PVmin;
			}
			if (sp > this.controller.PVmax)
			{
				sp = this.controller.PVmax;
			}
			this.spText.Text = Utils.RoundToString(sp, this.sigDig);
			// The handler that this can trigger stores SP and calls UpdateSP again. That second
			// call maps to the same position, so no further event fires and the recursion stops
			// after one level.
			this.spTrackBar.Value = (int)Math.Round((sp - this.controller.PVmin) / this.controller.PVspan * this.resolution);
		}

		/// <summary>
		/// A radio is checked only when it is not checked already. Checking it fires its
		/// CheckedChanged handler, which calls UpdateMode again; the guard keeps that nested call
		/// from firing once more.
		/// </summary>
		public void UpdateMode(Mode mode)
		{
			switch (mode)
			{
			case Mode.Manual:
				if (!this.manualRadio.Checked)
				{
					this.manualRadio.Checked = true;
				}
				break;
			case Mode.Automatic:
				if (!this.autoRadio.Checked)
				{
					this.autoRadio.Checked = true;
				}
				break;
			case Mode.Cascade:
				if (!this.cascadeRadio.Checked)
				{
					this.cascadeRadio.Checked = true;
				}
				break;
			}
			// The CO slider appears only in Manual and is locked while initializing. SP entry is
			// blocked while tracking or in Cascade.
			this.coTrackBar.Visible = (mode == Mode.Manual);
			// Enabled is set even while the slider is hidden, so it is already correct when Manual
			// mode shows it.
			this.coTrackBar.Enabled = !this.controller.IsInitializing;
			this.coText.ReadOnly = (mode != Mode.Manual || this.controller.IsInitializing);
			this.initLabel.Visible = this.controller.IsInitializing;
			this.trackLabel.Visible = this.controller.IsTracking;
			// SP enablement reads the controller's Mode, not the mode argument, so the two can
			// disagree if a caller passes another value.
			this.spTrackBar.Enabled = (!this.controller.IsTracking && this.controller.Mode != Mode.Cascade);
			this.spText.ReadOnly = (this.controller.IsTracking || this.controller.Mode == Mode.Cascade);
		}

		/// <summary>
		/// Refreshes only the PV filter box, for callers that change Tf without needing a full
		/// redraw.
		/// </summary>
		public void UpdatePvFilterText()
		{
			this.pvFilterText.Text = Utils.RoundToString(this.controller.Tf, this.sigDig);
		}

		/// <summary>
		/// Refreshes only the SP filter box, for callers that change Tspf without needing a full
		/// redraw.
		/// </summary>
		public void UpdateSpFilterText()
		{
			this.spFilterText.Text = Utils.RoundToString(this.controller.Tspf, this.sigDig);
		}

		/// <summary>
		/// Reads every displayed value from the controller. It runs on load and whenever the
		/// Controller property changes.
		/// </summary>
		public void UpdateAll()
		{
			this.nameLabel.Text = this.controller.Name;
			this.nameLabel.Left = (this.topPanel.Width - this.nameLabel.Width) / 2;
			this.pvMinLabel.Text = Utils.RoundToString(this.controller.PVmin, this.sigDig);
			// Each range label is centred on its bar: bar left plus half the bar width, minus half
			// the label width. The vertical positions come from the designer.
			this.pvMinLabel.Left = this.pvBar.Left + this.pvBar.Width / 2 - this.pvMinLabel.Width / 2;
			this.pvMaxLabel.Text = Utils.RoundToString(this.controller.PVmax, this.sigDig);
			this.pvMaxLabel.Left = this.pvBar.Left + this.pvBar.Width / 2 - this.pvMaxLabel.Width / 2;
			this.coMinLabel.Text = Utils.RoundToString(this.controller.COmin, this.sigDig);
			this.coMinLabel.Left = this.coBar.Left + this.coBar.Width / 2 - this.coMinLabel.Width / 2;
			this.coMaxLabel.Text = Utils.RoundToString(this.controller.COmax, this.sigDig);
			this.coMaxLabel.Left = this.coBar.Left + this.coBar.Width / 2 - this.coMaxLabel.Width / 2;
			// The shorter group leaves no room for the Cascade option when there is no master
			// loop.
			this.modeGroup.Height = ((this.controller.MasterLoop == null) ? 60 : 84);
			this.cascadeRadio.Visible = (this.controller.MasterLoop != null);
			// PV runs before SP so that an SP updated by tracking is what UpdateSP reads back.
			this.UpdatePV(this.controller.PV);
			this.UpdateSP(this.controller.SP);
			this.UpdateCO(this.controller.CO);
			this.UpdateMode(this.controller.Mode);
			this.pText.Text = Utils.RoundToString(this.controller.Kc, this.sigDig);
			this.iText.Text = Utils.RoundToString(this.controller.Ti, this.sigDig);
			this.dText.Text = Utils.RoundToString(this.controller.Td, this.sigDig);
			this.spFilterText.Text = Utils.RoundToString(this.controller.Tspf, this.sigDig);
			this.pvFilterText.Text = Utils.RoundToString(this.controller.Tf, this.sigDig);
			this.spTrackBox.Checked = this.controller.PV_Tracking;
			// The combo item order must match the SPAction and Algorithm enum values. Setting the
			// index fires SelectedIndexChanged, which writes the same value back.
			this.spActionCombo.SelectedIndex = (int)this.controller.SP_Action;
			this.ctlAlgCombo.SelectedIndex = (int)this.controller.Algorithm;
			// A refresh always brings the Faceplate tab to the front.
			this.tabControl.SelectedTab = this.faceplateTab;
		}

		/// <summary>
		/// Passes the label, the text, the COmin..COmax limits and the current CO. The co it
		/// returns is stored, and UpdateCO then rewrites the box from the controller.
		/// </summary>
		private void coText_Leave(object sender, EventArgs e)
		{
			// Leave still fires on a read-only box, so edits are ignored outside Manual.
			if (this.controller.Mode == Mode.Manual)
			{
				Utils.StringToDouble("CO", this.coText.Text, this.controller.COmin, this.controller.COmax, this.controller.CO, out double co);
				this.controller.CO = co;
				this.UpdateCO(this.controller.CO);
			}
		}

		private void coText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter commits like leaving the box. SuppressKeyPress keeps the key from reaching
				// the text box.
				this.coText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Runs in any mode. In Cascade or while tracking the box is read-only, so the text, and
		/// with it SP, stays as it was.
		/// </summary>
		private void spText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("SP", this.spText.Text, this.controller.PVmin, this.controller.PVmax, this.controller.SP, out double sp);
			this.controller.SP = sp;
			this.UpdateSP(this.controller.SP);
		}

		private void spText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.spText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Kc passes NaN for both limits, while Ti, Td and both filters pass a lower limit of 0 and
		/// NaN as the upper one.
		/// </summary>
		private void pText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("Kc", this.pText.Text, double.NaN, double.NaN, this.controller.Kc, out double kc);
			this.controller.Kc = kc;
			this.pText.Text = Utils.RoundToString(this.controller.Kc, this.sigDig);
		}

		private void pText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.pText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Ti passes a lower limit of 0 and no upper limit.
		/// </summary>
		private void iText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("Ti", this.iText.Text, 0.0, double.NaN, this.controller.Ti, out double ti);
			this.controller.Ti = ti;
			this.iText.Text = Utils.RoundToString(this.controller.Ti, this.sigDig);
		}

		private void iText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.iText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		private void dText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("Td", this.dText.Text, 0.0, double.NaN, this.controller.Td, out double td);
			this.controller.Td = td;
			this.dText.Text = Utils.RoundToString(this.controller.Td, this.sigDig);
		}

		private void dText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.dText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		private void spFilterText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("SP filter", this.spFilterText.Text, 0.0, double.NaN, this.controller.Tspf, out double tspf);
			this.controller.Tspf = tspf;
			this.spFilterText.Text = Utils.RoundToString(this.controller.Tspf, this.sigDig);
		}

		private void spFilterText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.spFilterText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		private void pvFilterText_Leave(object sender, EventArgs e)
		{
			Utils.StringToDouble("PV filter", this.pvFilterText.Text, 0.0, double.NaN, this.controller.Tf, out double tf);
			this.controller.Tf = tf;
			this.pvFilterText.Text = Utils.RoundToString(this.controller.Tf, this.sigDig);
		}

		private void pvFilterText_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.pvFilterText_Leave(sender, EventArgs.Empty);
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// CheckedChanged fires for the radio being unchecked as well as for the one being checked.
		/// Only the checked radio acts, so each mode change is applied once.
		/// </summary>
		private void cascadeRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cascadeRadio.Checked)
			{
				this.controller.Mode = Mode.Cascade;
				this.UpdateMode(this.controller.Mode);
			}
		}

		private void autoRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.autoRadio.Checked)
			{
				this.controller.Mode = Mode.Automatic;
				this.UpdateMode(this.controller.Mode);
			}
		}

		private void manualRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (this.manualRadio.Checked)
			{
				this.controller.Mode = Mode.Manual;
				this.UpdateMode(this.controller.Mode);
			}
		}

		private void FacePlate_Paint(object sender, PaintEventArgs e)
		{
			// The label auto-sizes, so it is recentred whenever the panel paints.
			this.nameLabel.Left = (this.topPanel.Width - this.nameLabel.Width) / 2;
		}

		/// <summary>
		/// This also fires when UpdateSP moves the slider from code, even while the slider is
		/// disabled for Cascade or tracking.
		/// </summary>
		private void spTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// Inverse of the mapping in UpdateSP. Example: PVmin 0, PVspan 200, Value 8192 gives
			// SP 50.
			this.controller.SP = this.controller.PVmin + this.controller.PVspan * this.spTrackBar.Value / this.resolution;
			this.UpdateSP(this.controller.SP);
		}

		/// <summary>
		/// Outside Manual, UpdateCO still moves the slider, but this handler ignores it. That keeps
		/// the value computed by the controller from being replaced by a position-snapped copy.
		/// </summary>
		private void coTrackBar_ValueChanged(object sender, EventArgs e)
		{
			if (this.controller.Mode == Mode.Manual)
			{
				this.controller.CO = this.controller.COmin + this.controller.COspan * this.coTrackBar.Value / this.resolution;
				this.UpdateCO(this.controller.CO);
			}
		}

		/// <summary>
		/// Casts the list index straight to SPAction, so the item order set in InitializeComponent
		/// fixes the mapping.
		/// </summary>
		private void spActionCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.controller.SP_Action = (SPAction)this.spActionCombo.SelectedIndex;
		}

		/// <summary>
		/// Casts the list index straight to Algorithm, in the order Noninteractive, Interactive,
		/// Parallel.
		/// </summary>
		private void ctlAlgCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.controller.Algorithm = (Algorithm)this.ctlAlgCombo.SelectedIndex;
		}

		private void spTrackBox_CheckedChanged(object sender, EventArgs e)
		{
			// UpdateAll sets Checked from the controller. This guard keeps that from writing the
			// unchanged value back and refreshing the mode.
			if (this.controller.PV_Tracking != this.spTrackBox.Checked)
			{
				this.controller.PV_Tracking = this.spTrackBox.Checked;
				this.UpdateMode(this.controller.Mode);
			}
		}
		/// <summary>
		/// Disposes the designer's component container only when disposing is true; child controls
		/// are handled by base.Dispose.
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
		/// Designer layout and event wiring. The Maximum of 100 set here on the sliders and bars is
		/// replaced by resolution in the constructor, and the placeholder texts are overwritten by
		/// UpdateAll.
		/// </summary>
		private void InitializeComponent()
		{
			this.spTrackBar = new System.Windows.Forms.TrackBar();
			this.modeGroup = new System.Windows.Forms.GroupBox();
			this.cascadeRadio = new System.Windows.Forms.RadioButton();
			this.manualRadio = new System.Windows.Forms.RadioButton();
			this.autoRadio = new System.Windows.Forms.RadioButton();
			this.coTrackBar = new System.Windows.Forms.TrackBar();
			this.coText = new System.Windows.Forms.TextBox();
			this.pvText = new System.Windows.Forms.TextBox();
			this.spText = new System.Windows.Forms.TextBox();
			this.coLabel = new System.Windows.Forms.Label();
			this.spLabel = new System.Windows.Forms.Label();
			this.pvLabel = new System.Windows.Forms.Label();
			this.pvMinLabel = new System.Windows.Forms.Label();
			this.pvMaxLabel = new System.Windows.Forms.Label();
			this.coMinLabel = new System.Windows.Forms.Label();
			this.coMaxLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.faceplateTab = new System.Windows.Forms.TabPage();
			this.initLabel = new System.Windows.Forms.Label();
			this.trackLabel = new System.Windows.Forms.Label();
			this.pvBar = new VelvoniaUserControls.CustomProgressBar();
			this.gradeScale1 = new VelvoniaUserControls.GradeScale();
			this.coBar = new VelvoniaUserControls.CustomProgressBar();
			this.settingsTab = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.pvFilterLabel = new System.Windows.Forms.Label();
			this.pvFilterText = new System.Windows.Forms.TextBox();
			this.spTrackBox = new System.Windows.Forms.CheckBox();
			this.ctlAlgCombo = new System.Windows.Forms.ComboBox();
			this.spActionCombo = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.ctlAlgLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.spFilterLabel = new System.Windows.Forms.Label();
			this.spFilterText = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pText = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.iText = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.dText = new System.Windows.Forms.TextBox();
			this.pLabel = new System.Windows.Forms.Label();
			this.iLabel = new System.Windows.Forms.Label();
			this.dLabel = new System.Windows.Forms.Label();
			this.topPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)this.spTrackBar).BeginInit();
			this.modeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.coTrackBar).BeginInit();
			this.tabControl.SuspendLayout();
			this.faceplateTab.SuspendLayout();
			this.settingsTab.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			this.spTrackBar.Location = new System.Drawing.Point(154, 18);
			this.spTrackBar.Maximum = 100;
			this.spTrackBar.Name = "spTrackBar";
			this.spTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.spTrackBar.Size = new System.Drawing.Size(45, 256);
			this.spTrackBar.TabIndex = 12;
			this.spTrackBar.TabStop = false;
			this.spTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.spTrackBar.ValueChanged += new System.EventHandler(this.spTrackBar_ValueChanged);
			this.modeGroup.Controls.Add(this.cascadeRadio);
			this.modeGroup.Controls.Add(this.manualRadio);
			this.modeGroup.Controls.Add(this.autoRadio);
			this.modeGroup.Location = new System.Drawing.Point(10, 148);
			this.modeGroup.Name = "modeGroup";
			this.modeGroup.Size = new System.Drawing.Size(74, 84);
			this.modeGroup.TabIndex = 3;
			this.modeGroup.TabStop = false;
			this.modeGroup.Text = "Mode";
			this.cascadeRadio.AutoSize = true;
			this.cascadeRadio.Location = new System.Drawing.Point(6, 56);
			this.cascadeRadio.Name = "cascadeRadio";
			this.cascadeRadio.Size = new System.Drawing.Size(67, 17);
			this.cascadeRadio.TabIndex = 3;
			this.cascadeRadio.Text = "Cascade";
			this.cascadeRadio.UseVisualStyleBackColor = true;
			this.cascadeRadio.CheckedChanged += new System.EventHandler(this.cascadeRadio_CheckedChanged);
			this.manualRadio.AutoSize = true;
			this.manualRadio.Location = new System.Drawing.Point(6, 16);
			this.manualRadio.Name = "manualRadio";
			this.manualRadio.Size = new System.Drawing.Size(60, 17);
			this.manualRadio.TabIndex = 2;
			this.manualRadio.Text = "Manual";
			this.manualRadio.UseVisualStyleBackColor = true;
			this.manualRadio.CheckedChanged += new System.EventHandler(this.manualRadio_CheckedChanged);
			this.autoRadio.AutoSize = true;
			this.autoRadio.Location = new System.Drawing.Point(6, 36);
			this.autoRadio.Name = "autoRadio";
			this.autoRadio.Size = new System.Drawing.Size(47, 17);
			this.autoRadio.TabIndex = 1;
			this.autoRadio.Text = "Auto";
			this.autoRadio.UseVisualStyleBackColor = true;
			this.autoRadio.CheckedChanged += new System.EventHandler(this.autoRadio_CheckedChanged);
			this.coTrackBar.Location = new System.Drawing.Point(89, 18);
			this.coTrackBar.Maximum = 100;
			this.coTrackBar.Name = "coTrackBar";
			this.coTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.coTrackBar.Size = new System.Drawing.Size(45, 256);
			this.coTrackBar.TabIndex = 10;
			this.coTrackBar.TabStop = false;
			this.coTrackBar.ValueChanged += new System.EventHandler(this.coTrackBar_ValueChanged);
			this.coText.Location = new System.Drawing.Point(36, 114);
			this.coText.Name = "coText";
			this.coText.Size = new System.Drawing.Size(43, 20);
			this.coText.TabIndex = 4;
			this.coText.Text = "1.234";
			this.coText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.coText_KeyDown);
			this.coText.Leave += new System.EventHandler(this.coText_Leave);
			this.pvText.Location = new System.Drawing.Point(36, 76);
			this.pvText.Name = "pvText";
			this.pvText.ReadOnly = true;
			this.pvText.Size = new System.Drawing.Size(43, 20);
			this.pvText.TabIndex = 2;
			this.pvText.Text = "1.234";
			this.spText.Location = new System.Drawing.Point(36, 38);
			this.spText.Name = "spText";
			this.spText.Size = new System.Drawing.Size(43, 20);
			this.spText.TabIndex = 1;
			this.spText.Text = "1.234";
			this.spText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spText_KeyDown);
			this.spText.Leave += new System.EventHandler(this.spText_Leave);
			this.coLabel.AutoSize = true;
			this.coLabel.ForeColor = System.Drawing.Color.Tomato;
			this.coLabel.Location = new System.Drawing.Point(13, 117);
			this.coLabel.Name = "coLabel";
			this.coLabel.Size = new System.Drawing.Size(25, 13);
			this.coLabel.TabIndex = 15;
			this.coLabel.Text = "CO:";
			this.spLabel.AutoSize = true;
			this.spLabel.ForeColor = System.Drawing.Color.Green;
			this.spLabel.Location = new System.Drawing.Point(13, 41);
			this.spLabel.Name = "spLabel";
			this.spLabel.Size = new System.Drawing.Size(24, 13);
			this.spLabel.TabIndex = 14;
			this.spLabel.Text = "SP:";
			this.pvLabel.AutoSize = true;
			this.pvLabel.ForeColor = System.Drawing.Color.RoyalBlue;
			this.pvLabel.Location = new System.Drawing.Point(13, 79);
			this.pvLabel.Name = "pvLabel";
			this.pvLabel.Size = new System.Drawing.Size(24, 13);
			this.pvLabel.TabIndex = 13;
			this.pvLabel.Text = "PV:";
			this.pvMinLabel.AutoSize = true;
			this.pvMinLabel.Location = new System.Drawing.Point(145, 265);
			this.pvMinLabel.Name = "pvMinLabel";
			this.pvMinLabel.Size = new System.Drawing.Size(36, 13);
			this.pvMinLabel.TabIndex = 16;
			this.pvMinLabel.Text = "pvMin";
			this.pvMaxLabel.AutoSize = true;
			this.pvMaxLabel.Location = new System.Drawing.Point(145, 14);
			this.pvMaxLabel.Name = "pvMaxLabel";
			this.pvMaxLabel.Size = new System.Drawing.Size(39, 13);
			this.pvMaxLabel.TabIndex = 17;
			this.pvMaxLabel.Text = "pvMax";
			this.coMinLabel.AutoSize = true;
			this.coMinLabel.Location = new System.Drawing.Point(93, 265);
			this.coMinLabel.Name = "coMinLabel";
			this.coMinLabel.Size = new System.Drawing.Size(36, 13);
			this.coMinLabel.TabIndex = 18;
			this.coMinLabel.Text = "coMin";
			this.coMaxLabel.AutoSize = true;
			this.coMaxLabel.Location = new System.Drawing.Point(93, 14);
			this.coMaxLabel.Name = "coMaxLabel";
			this.coMaxLabel.Size = new System.Drawing.Size(39, 13);
			this.coMaxLabel.TabIndex = 19;
			this.coMaxLabel.Text = "coMax";
			this.nameLabel.AutoSize = true;
			this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nameLabel.Location = new System.Drawing.Point(67, 4);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(46, 13);
			this.nameLabel.TabIndex = 21;
			this.nameLabel.Text = "PID 001";
			this.tabControl.Controls.Add(this.faceplateTab);
			this.tabControl.Controls.Add(this.settingsTab);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 21);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(204, 310);
			this.tabControl.TabIndex = 22;
			this.faceplateTab.BackColor = System.Drawing.SystemColors.Window;
			this.faceplateTab.Controls.Add(this.initLabel);
			this.faceplateTab.Controls.Add(this.trackLabel);
			this.faceplateTab.Controls.Add(this.pvBar);
			this.faceplateTab.Controls.Add(this.gradeScale1);
			this.faceplateTab.Controls.Add(this.coText);
			this.faceplateTab.Controls.Add(this.pvMinLabel);
			this.faceplateTab.Controls.Add(this.modeGroup);
			this.faceplateTab.Controls.Add(this.pvMaxLabel);
			this.faceplateTab.Controls.Add(this.pvText);
			this.faceplateTab.Controls.Add(this.coMinLabel);
			this.faceplateTab.Controls.Add(this.spText);
			this.faceplateTab.Controls.Add(this.coMaxLabel);
			this.faceplateTab.Controls.Add(this.coLabel);
			this.faceplateTab.Controls.Add(this.coBar);
			this.faceplateTab.Controls.Add(this.spLabel);
			this.faceplateTab.Controls.Add(this.pvLabel);
			this.faceplateTab.Controls.Add(this.spTrackBar);
			this.faceplateTab.Controls.Add(this.coTrackBar);
			this.faceplateTab.Location = new System.Drawing.Point(4, 22);
			this.faceplateTab.Name = "faceplateTab";
			this.faceplateTab.Padding = new System.Windows.Forms.Padding(3);
			this.faceplateTab.Size = new System.Drawing.Size(196, 284);
			this.faceplateTab.TabIndex = 0;
			this.faceplateTab.Text = "Faceplate";
			this.initLabel.AutoSize = true;
			this.initLabel.ForeColor = System.Drawing.Color.Tomato;
			this.initLabel.Location = new System.Drawing.Point(33, 100);
			this.initLabel.Name = "initLabel";
			this.initLabel.Size = new System.Drawing.Size(52, 13);
			this.initLabel.TabIndex = 22;
			this.initLabel.Text = "Initializing";
			this.trackLabel.AutoSize = true;
			this.trackLabel.ForeColor = System.Drawing.Color.Green;
			this.trackLabel.Location = new System.Drawing.Point(24, 24);
			this.trackLabel.Name = "trackLabel";
			this.trackLabel.Size = new System.Drawing.Size(66, 13);
			this.trackLabel.TabIndex = 21;
			this.trackLabel.Text = "Tracking PV";
			this.pvBar.BorderStyle = VelvoniaUserControls.BorderStyles.Single;
			this.pvBar.Color = System.Drawing.Color.RoyalBlue;
			this.pvBar.Location = new System.Drawing.Point(148, 31);
			this.pvBar.Maximum = 100;
			this.pvBar.Minimum = 0;
			this.pvBar.Name = "pvBar";
			this.pvBar.Orientation = VelvoniaUserControls.Orientations.Vertical;
			this.pvBar.Size = new System.Drawing.Size(15, 230);
			this.pvBar.Step = 10;
			this.pvBar.Style = VelvoniaUserControls.Styles.Continuous;
			this.pvBar.TabIndex = 7;
			this.pvBar.TabStop = false;
			this.pvBar.Value = 35;
			this.gradeScale1.Location = new System.Drawing.Point(133, 31);
			this.gradeScale1.Name = "gradeScale1";
			this.gradeScale1.Size = new System.Drawing.Size(10, 230);
			this.gradeScale1.TabIndex = 20;
			this.coBar.BorderStyle = VelvoniaUserControls.BorderStyles.Single;
			this.coBar.Color = System.Drawing.Color.Tomato;
			this.coBar.Location = new System.Drawing.Point(113, 31);
			this.coBar.Maximum = 100;
			this.coBar.Minimum = 0;
			this.coBar.Name = "coBar";
			this.coBar.Orientation = VelvoniaUserControls.Orientations.Vertical;
			this.coBar.Size = new System.Drawing.Size(15, 230);
			this.coBar.Step = 10;
			this.coBar.Style = VelvoniaUserControls.Styles.Continuous;
			this.coBar.TabIndex = 1;
			this.coBar.TabStop = false;
			this.coBar.Value = 35;
			this.settingsTab.BackColor = System.Drawing.SystemColors.Window;
			this.settingsTab.Controls.Add(this.label3);
			this.settingsTab.Controls.Add(this.pvFilterLabel);
			this.settingsTab.Controls.Add(this.pvFilterText);
			this.settingsTab.Controls.Add(this.spTrackBox);
			this.settingsTab.Controls.Add(this.ctlAlgCombo);
			this.settingsTab.Controls.Add(this.spActionCombo);
			this.settingsTab.Controls.Add(this.label7);
			this.settingsTab.Controls.Add(this.ctlAlgLabel);
			this.settingsTab.Controls.Add(this.label2);
			this.settingsTab.Controls.Add(this.spFilterLabel);
			this.settingsTab.Controls.Add(this.spFilterText);
			this.settingsTab.Controls.Add(this.groupBox4);
			this.settingsTab.Location = new System.Drawing.Point(4, 22);
			this.settingsTab.Name = "settingsTab";
			this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTab.Size = new System.Drawing.Size(196, 284);
			this.settingsTab.TabIndex = 1;
			this.settingsTab.Text = "Settings";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(101, 258);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 57;
			this.label3.Text = "minutes";
			this.pvFilterLabel.AutoSize = true;
			this.pvFilterLabel.Location = new System.Drawing.Point(6, 258);
			this.pvFilterLabel.Name = "pvFilterLabel";
			this.pvFilterLabel.Size = new System.Drawing.Size(46, 13);
			this.pvFilterLabel.TabIndex = 56;
			this.pvFilterLabel.Text = "PV filter:";
			this.pvFilterText.Location = new System.Drawing.Point(58, 255);
			this.pvFilterText.Name = "pvFilterText";
			this.pvFilterText.Size = new System.Drawing.Size(37, 20);
			this.pvFilterText.TabIndex = 55;
			this.pvFilterText.Text = "1.234";
			this.pvFilterText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pvFilterText_KeyDown);
			this.pvFilterText.Leave += new System.EventHandler(this.pvFilterText_Leave);
			this.spTrackBox.AutoSize = true;
			this.spTrackBox.Location = new System.Drawing.Point(10, 206);
			this.spTrackBox.Name = "spTrackBox";
			this.spTrackBox.Size = new System.Drawing.Size(109, 17);
			this.spTrackBox.TabIndex = 54;
			this.spTrackBox.Text = "Set point tracking";
			this.spTrackBox.UseVisualStyleBackColor = true;
			this.spTrackBox.CheckedChanged += new System.EventHandler(this.spTrackBox_CheckedChanged);
			this.ctlAlgCombo.FormattingEnabled = true;
			this.ctlAlgCombo.Items.AddRange(new object[]
			{
				"Noninteractive",
				"Interactive",
				"Parallel"
			});
			this.ctlAlgCombo.Location = new System.Drawing.Point(10, 139);
			this.ctlAlgCombo.Name = "ctlAlgCombo";
			this.ctlAlgCombo.Size = new System.Drawing.Size(121, 21);
			this.ctlAlgCombo.TabIndex = 53;
			this.ctlAlgCombo.SelectedIndexChanged += new System.EventHandler(this.ctlAlgCombo_SelectedIndexChanged);
			this.spActionCombo.FormattingEnabled = true;
			this.spActionCombo.Items.AddRange(new object[]
			{
				"P and D on Error",
				"D on PV, P on Error",
				"P and D on PV"
			});
			this.spActionCombo.Location = new System.Drawing.Point(10, 179);
			this.spActionCombo.Name = "spActionCombo";
			this.spActionCombo.Size = new System.Drawing.Size(121, 21);
			this.spActionCombo.TabIndex = 47;
			this.spActionCombo.SelectedIndexChanged += new System.EventHandler(this.spActionCombo_SelectedIndexChanged);
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 163);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(84, 13);
			this.label7.TabIndex = 52;
			this.label7.Text = "Set point action:";
			this.ctlAlgLabel.AutoSize = true;
			this.ctlAlgLabel.Location = new System.Drawing.Point(7, 123);
			this.ctlAlgLabel.Name = "ctlAlgLabel";
			this.ctlAlgLabel.Size = new System.Drawing.Size(88, 13);
			this.ctlAlgLabel.TabIndex = 51;
			this.ctlAlgLabel.Text = "Control algorithm:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(101, 232);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(43, 13);
			this.label2.TabIndex = 50;
			this.label2.Text = "minutes";
			this.spFilterLabel.AutoSize = true;
			this.spFilterLabel.Location = new System.Drawing.Point(6, 232);
			this.spFilterLabel.Name = "spFilterLabel";
			this.spFilterLabel.Size = new System.Drawing.Size(46, 13);
			this.spFilterLabel.TabIndex = 49;
			this.spFilterLabel.Text = "SP filter:";
			this.spFilterText.Location = new System.Drawing.Point(58, 229);
			this.spFilterText.Name = "spFilterText";
			this.spFilterText.Size = new System.Drawing.Size(37, 20);
			this.spFilterText.TabIndex = 48;
			this.spFilterText.Text = "1.234";
			this.spFilterText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spFilterText_KeyDown);
			this.spFilterText.Leave += new System.EventHandler(this.spFilterText_Leave);
			this.groupBox4.Controls.Add(this.pText);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.iText);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.dText);
			this.groupBox4.Controls.Add(this.pLabel);
			this.groupBox4.Controls.Add(this.iLabel);
			this.groupBox4.Controls.Add(this.dLabel);
			this.groupBox4.Location = new System.Drawing.Point(10, 11);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(166, 105);
			this.groupBox4.TabIndex = 46;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Tuning Constants:";
			this.pText.Location = new System.Drawing.Point(51, 22);
			this.pText.Name = "pText";
			this.pText.Size = new System.Drawing.Size(40, 20);
			this.pText.TabIndex = 17;
			this.pText.Text = "1.234";
			this.pText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pText_KeyDown);
			this.pText.Leave += new System.EventHandler(this.pText_Leave);
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(11, 25);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(23, 13);
			this.label12.TabIndex = 19;
			this.label12.Text = "Kc:";
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(11, 51);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(19, 13);
			this.label11.TabIndex = 21;
			this.label11.Text = "Ti:";
			this.iText.Location = new System.Drawing.Point(51, 48);
			this.iText.Name = "iText";
			this.iText.Size = new System.Drawing.Size(40, 20);
			this.iText.TabIndex = 18;
			this.iText.Text = "1.234";
			this.iText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.iText_KeyDown);
			this.iText.Leave += new System.EventHandler(this.iText_Leave);
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(11, 77);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 13);
			this.label10.TabIndex = 23;
			this.label10.Text = "Td:";
			this.dText.Location = new System.Drawing.Point(51, 74);
			this.dText.Name = "dText";
			this.dText.Size = new System.Drawing.Size(40, 20);
			this.dText.TabIndex = 19;
			this.dText.Text = "1.234";
			this.dText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dText_KeyDown);
			this.dText.Leave += new System.EventHandler(this.dText_Leave);
			this.pLabel.AutoSize = true;
			this.pLabel.Location = new System.Drawing.Point(97, 25);
			this.pLabel.Name = "pLabel";
			this.pLabel.Size = new System.Drawing.Size(27, 13);
			this.pLabel.TabIndex = 27;
			this.pLabel.Text = "gain";
			this.iLabel.AutoSize = true;
			this.iLabel.Location = new System.Drawing.Point(97, 51);
			this.iLabel.Name = "iLabel";
			this.iLabel.Size = new System.Drawing.Size(43, 13);
			this.iLabel.TabIndex = 28;
			this.iLabel.Text = "minutes";
			this.dLabel.AutoSize = true;
			this.dLabel.Location = new System.Drawing.Point(97, 77);
			this.dLabel.Name = "dLabel";
			this.dLabel.Size = new System.Drawing.Size(43, 13);
			this.dLabel.TabIndex = 29;
			this.dLabel.Text = "minutes";
			this.topPanel.BackColor = System.Drawing.SystemColors.Window;
			this.topPanel.Controls.Add(this.nameLabel);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(204, 21);
			this.topPanel.TabIndex = 23;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.topPanel);
			this.Name = "FacePlate";
			this.Size = new System.Drawing.Size(204, 331);
			this.Load += new System.EventHandler(this.FacePlate_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FacePlate_Paint);
			((System.ComponentModel.ISupportInitialize)this.spTrackBar).EndInit();
			this.modeGroup.ResumeLayout(false);
			this.modeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.coTrackBar).EndInit();
			this.tabControl.ResumeLayout(false);
			this.faceplateTab.ResumeLayout(false);
			this.faceplateTab.PerformLayout();
			this.settingsTab.ResumeLayout(false);
			this.settingsTab.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
