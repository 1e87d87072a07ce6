/*
 * Runs the auto-tune window for one PID controller. The constructor builds a Tuner with
 * UpdateStatus as its callback. The timer polls tuner.GetData to redraw the PV/SP and CO trends.
 * The Tuner calls UpdateStatus, which switches to the UI thread to refresh status, results and
 * enabled controls, and on completion fills in suggested settings. Edits to the sequencer boxes
 * are parsed and written straight into Tuner properties. Activate writes the new gains into the
 * controller and calls InitializeForm to re-read them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using ZedGraph;

namespace Controller
    {
    public partial class TuneForm : Form
        {
        /// <summary>
        /// Holds the sequence state, status, diagnostics and step-test results that most handlers
        /// read. It is assigned in the constructor before any method that reads it is called.
        /// </summary>
        private Tuner tuner;
        private PID_Controller ctl;
        /// <summary>
        /// A single instance, shown by Start and Details, fed the tuner's diagnostics in
        /// UpdateStatus, and closed when this form closes.
        /// </summary>
        private DetailsForm detailsForm;

        /// <summary>
        /// The three point lists are rebuilt from the tuner's data on every redraw in UpdateChart.
        /// </summary>
        private PointPairList coList;
        private PointPairList pvList;
        private PointPairList spList;
        private GraphPane pvPane;
        private GraphPane coPane;

        /// <summary>
        /// The sample count at the last redraw. It starts at 0, so the first tick after data
        /// arrives draws the chart.
        /// </summary>
        private int previousCount;

        /// <summary>
        /// Exposed so TuneForm_Load in another instance can compare controller IDs.
        /// </summary>
        public PID_Controller Controller { get { return ctl;} }

        /// <summary>
        /// Order matters here: the tuner must exist before InitializeForm and DisableControls,
        /// since both read its status and limits. Setting speedCombo and piRadio afterwards fires
        /// pidSetting_Changed. That handler does nothing while either ultimate value is NaN.
        /// </summary>
        public TuneForm(PID_Controller pid_controller)
            {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            ctl=pid_controller;
            detailsForm=new DetailsForm();
            // Tuner reports progress through this delegate. It may call from a worker thread,
            // which UpdateStatus handles.
            tuner=new Tuner(ctl,new UpdateStatusCallBack(UpdateStatus));

            SetupTrendChart();

            InitializeForm();

            DisableControls(false);

            // Index 1 is "Regular". CalcTuningSettings casts this index directly to
            // TuningObjective.
            speedCombo.SelectedIndex=1;
            piRadio.Checked=true;
            // The second unit radio is labelled with the controller's own engineering unit.
            euRadio.Text=ctl.EngUnit;
            }

        /// <summary>
        /// Builds two stacked panes, PV/SP on top and CO below, in a single column with
        /// synchronized X axes. The curves themselves are added later by UpdateChart.
        /// </summary>
        private void SetupTrendChart()
            {
            pvPane=new GraphPane(new RectangleF(),"Process Variable and Set Point","Time","Percent");
            pvPane.Legend.IsVisible=false;
            pvPane.Border.IsVisible=false;
            pvPane.Title.FontSpec.Size=24;

            pvPane.XAxis.MajorGrid.IsVisible=false;
            pvPane.XAxis.Scale.FontSpec.Size=24;
            pvPane.XAxis.Title.IsVisible=false;
            // With a Date axis, X values are ZedGraph dates counted in days. UpdateChart depends
            // on this when it sets a one-minute minimum span.
            pvPane.XAxis.Type=AxisType.Date;
            pvPane.XAxis.Scale.Format="H:mm:ss";

            pvPane.YAxis.MajorGrid.IsVisible=true;
            pvPane.YAxis.Scale.FontSpec.Size=24;
            pvPane.YAxis.Title.IsVisible=false;


            coPane=new GraphPane(new RectangleF(),"Controller Output","Time","Percent");
            coPane.Legend.IsVisible=false;
            coPane.Border.IsVisible=false;
            coPane.Title.FontSpec.Size=24;

            coPane.XAxis.MajorGrid.IsVisible=false;
            coPane.XAxis.Scale.FontSpec.Size=24;
            coPane.XAxis.Title.IsVisible=false;
            coPane.XAxis.Type=AxisType.Date;
            coPane.XAxis.Scale.Format="H:mm:ss";

            coPane.YAxis.MajorGrid.IsVisible=true;
            coPane.YAxis.Scale.FontSpec.Size=24;
            coPane.YAxis.Title.IsVisible=false;

            // Removes the control's default pane so that only these two panes are shown.
            trendChart.MasterPane.PaneList.Clear();
            trendChart.MasterPane.Add(pvPane);
            trendChart.MasterPane.Add(coPane);
            // SetLayout needs a Graphics object to measure the panes. The using block disposes it
            // straight away.
            using(Graphics g=CreateGraphics())
                trendChart.MasterPane.SetLayout(g,PaneLayout.SingleColumn);
            trendChart.MasterPane.Border.IsVisible=false;
            trendChart.IsSynchronizeXAxes=true;
            trendChart.Refresh();
            }

        /// <summary>
        /// Refreshes the title, the Current column and the sequencer boxes from the controller and
        /// tuner, and empties the New boxes. It runs at construction and again after Activate.
        /// </summary>
        private void InitializeForm()
            {
            Text=string.Format("{0} {1} - TeldaBex PID Tuner",ctl.Name,ctl.Description);

            statusLabel.Text=tuner.StatusMessage;

            // The wording of the labels follows the algorithm: times in minutes for Noninteractive, gains
            // in 1/minute otherwise.
            pLabel.Text=ctl.Algorithm==Algorithm.Noninteractive ? "Controller gain:" : "Proportional gain:";
            iLabel.Text=ctl.Algorithm==Algorithm.Noninteractive ? "Integral time:"   : "Integral gain:";
            iUnitLabel.Text=ctl.Algorithm==Algorithm.Noninteractive ? "minutes" : "1/minute";
            dLabel.Text=ctl.Algorithm==Algorithm.Noninteractive ? "Derivative time:" : "Derivative gain:";

            // Noninteractive shows Kc/Ti/Td; every other algorithm shows Kp/Ki/Kd, matching the
            // labels set just above.
            pCurrent.Text=Utils.RoundToString(ctl.Algorithm==Algorithm.Noninteractive ? ctl.Kc : ctl.Kp,ctl.SigDigits);
            iCurrent.Text=Utils.RoundToString(ctl.Algorithm==Algorithm.Noninteractive ? ctl.Ti : ctl.Ki,ctl.SigDigits);
            dCurrent.Text=Utils.RoundToString(ctl.Algorithm==Algorithm.Noninteractive ? ctl.Td : ctl.Kd,ctl.SigDigits);
            pNew.Text=string.Empty;
            iNew.Text=string.Empty;
            dNew.Text=string.Empty;

            // Shows the percent or the engineering-unit limit, whichever radio is checked.
            UpdateMaxDev();
            coStepBox.Text=Utils.RoundToString(tuner.CoStepSize,ctl.SigDigits);
            stepsBox.Text=tuner.StepsToDo.ToString();
            responseTimeBox.Text=Utils.RoundToString(tuner.MaxResponseTime,ctl.SigDigits);
            }

        /// <summary>
        /// Locks the sequencer inputs and Start while tuning is running. Details becomes available
        /// as soon as the tuner leaves Ready. The tuning-criteria and controller-tuning groups are
        /// not touched here, so they stay usable.
        /// </summary>
        private void DisableControls(bool isTuning)
            {
            abortBtn.Enabled=isTuning;
            detailsBtn.Enabled=tuner.Status!=TunerStatus.Ready;
            progressBar.Visible=isTuning;
            startBtn.Enabled=!isTuning;

            ensureLabel.Enabled=!isTuning;
            pvMaxDevLabel.Enabled=!isTuning;
            pvMaxDevBox.Enabled=!isTuning;
            percRadio.Enabled=!isTuning;
            euRadio.Enabled=!isTuning;
            coStepLabel.Enabled=!isTuning;
            coStepBox.Enabled=!isTuning;
            coUnitLabel.Enabled=!isTuning;
            stepsBox.Enabled=!isTuning;
            stepsLabel.Enabled=!isTuning;
            responseTimeLabel.Enabled=!isTuning;
            responseTimeBox.Enabled=!isTuning;
            responseTimeUnitLabel.Enabled=!isTuning;
            }

        /// <summary>
        /// The tuner field is null until the constructor's assignment completes, so a callback that
        /// arrives before then returns here.
        /// </summary>
        public void UpdateStatus()
            {
            if(tuner==null)
                return;

            if(InvokeRequired)
                {
                UpdateStatusCallBack cb=new UpdateStatusCallBack(UpdateStatus);
                // Invoke re-enters this method on the UI thread, and the calling thread waits
                // until it finishes.
                Invoke(cb);
                }
            else
                {
                detailsForm.Lines=tuner.Diagnostics;

                statusLabel.Text=tuner.StatusMessage;
                progressBar.Maximum=tuner.TotalStages;
                progressBar.Value=tuner.CurrentStage;

                // A NaN result, meaning none is known yet, leaves the value blank after the
                // caption.
                periodLabel.Text=String.Format("Ultimate period: {0} minutes",double.IsNaN(tuner.UltimatePeriod) ? "" : Utils.RoundToString(tuner.UltimatePeriod,ctl.SigDigits));
                gainLabel.Text=String.Format("Ultimate gain: {0} % / %",double.IsNaN(tuner.UltimateGain) ? "" : Utils.RoundToString(tuner.UltimateGain,ctl.SigDigits));

                // Only Busy counts as tuning; every other status unlocks the inputs.
                DisableControls(tuner.Status==TunerStatus.Busy);

                // On completion, suggestions are computed from the ultimate gain and period before
                // the message box is shown.
                if(tuner.Status==TunerStatus.Completed)
                    {
                    CalcTuningSettings();
                    MessageBox.Show(tuner.StatusMessage,"Auto-Tune Sequence Ended",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                }
            }

        private void timer_Tick(object sender, EventArgs e)
            {
            UpdateChart();
            }

        /// <summary>
        /// Redraws only when the sample count has changed. Each Y axis always covers the first
        /// value plus and minus its limit, widened by a tenth of the range. Example: first PV 50,
        /// PvDevLimitEU 5, data 48 to 53 gives pvMax max(55,53)=55 and pvMin min(45,48)=45. The
        /// range is 10, so the axis runs from 44 to 56. Element 0 of each series is indexed, so the
        /// series must hold at least one point once the count changes.
        /// </summary>
        private void UpdateChart()
            {
            LoopData ld=tuner.GetData();
            if(previousCount!=ld.Count)
                {
                int lw=2;

                coList=ld.CoSeries.GetPointPairList();
                pvList=ld.PvSeries.GetPointPairList();
                spList=ld.SpSeries.GetPointPairList();

                coPane.CurveList.Clear();
                pvPane.CurveList.Clear();

                LineItem li=pvPane.AddCurve("SP",spList,Color.Green,SymbolType.None);
                li.Line.Width=lw;
                li.Line.IsAntiAlias=true;

                li=pvPane.AddCurve("PV",pvList,Color.Blue,SymbolType.None);
                li.Line.Width=lw;
                li.Line.IsAntiAlias=true;

                li=coPane.AddCurve("CO",coList,Color.Red,SymbolType.None);
                li.Line.Width=lw;
                li.Line.IsAntiAlias=true;

                double[] pvValues=ld.PvSeries.GetValuesArray();
                double pvMax=Math.Max(pvValues[0]+tuner.PvDevLimitEU,Stats.Maximum(pvValues));
                double pvMin=Math.Min(pvValues[0]-tuner.PvDevLimitEU,Stats.Minimum(pvValues));
                double pvRange=pvMax-pvMin;

                double[] coValues=ld.CoSeries.GetValuesArray();
                // The CO band uses CoStepSize around the first CO value, the same way the PV band
                // uses the deviation limit.
                double coMax=Math.Max(coValues[0]+tuner.CoStepSize,Stats.Maximum(coValues));
                double coMin=Math.Min(coValues[0]-tuner.CoStepSize,Stats.Minimum(coValues));
                double coRange=coMax-coMin;

                pvPane.YAxis.Scale.Min=pvMin-(pvRange/10.0);
                pvPane.YAxis.Scale.Max=pvMax+(pvRange/10.0);
                coPane.YAxis.Scale.Min=coMin-(coRange/10.0);
                coPane.YAxis.Scale.Max=coMax+(coRange/10.0);

                pvPane.XAxis.Scale.Min=pvList[0].X;
                // 60/(60*60*24) is one minute in days, so the axis spans at least a minute even
                // when only a few seconds of data exist.
                pvPane.XAxis.Scale.Max=Math.Max(pvList[pvList.Count-1].X,pvList[0].X+60.0/(60.0*60.0*24.0));
                coPane.XAxis.Scale.Min=coList[0].X;
                coPane.XAxis.Scale.Max=Math.Max(coList[coList.Count-1].X,coList[0].X+60.0/(60.0*60.0*24.0));

                // AxisChange recalculates the layout after the scales change; Refresh then
                // repaints.
                trendChart.AxisChange();
                trendChart.Refresh();

                previousCount=ld.Count;
                }
            }

        /// <summary>
        /// Keeps one window per controller. If another TuneForm already has the same controller ID,
        /// that window is restored and brought to the front, and this one closes.
        /// </summary>
        private void TuneForm_Load(object sender, EventArgs e)
        {
            foreach (Form TheForm in Application.OpenForms)
            {
                if (TheForm.GetType() == typeof(TuneForm))
                {
                    TuneForm tmpForm = (TuneForm)TheForm;
                    if (tmpForm != this)
                    {
                        if (tmpForm.Controller.ID == this.Controller.ID)
                        {
                            tmpForm.Show();
                            tmpForm.WindowState = FormWindowState.Normal;
                            tmpForm.BringToFront();
                            this.Close();
                            // Stops the scan once a duplicate window has been handled.
                            break;
                        }
                    }
                }
            }        
        }

        /// <summary>
        /// While tuning is Busy the user must confirm. Yes aborts the sequence and closes the
        /// details window; No cancels the close. Otherwise the details window is closed along with
        /// this form.
        /// </summary>
        private void TuneForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tuner.Status == TunerStatus.Busy)
            {
                DialogResult res = MessageBox.Show("Tuning sequence is in progress.\n\nDo you want to abort the sequence and close this window?","Tuning Sequence Running",
                                    MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if(res==DialogResult.Yes)
                {
                    tuner.Abort("Aborted by user","");
                    detailsForm.Close();
                }
                else
                    e.Cancel=true;
            }
            else
                detailsForm.Close();
        }

        private void pvMaxDevBox_Leave(object sender, EventArgs e)
        {
            double val;

            if (percRadio.Checked)
            {
                // Passes 0.0 and NaN as the bounds and the current limit as the last value. The
                // return value is not checked, and val is stored as it comes back.
                Utils.StringToDouble(pvMaxDevLabel.Text, pvMaxDevBox.Text, 0.0, Double.NaN, tuner.PvDevLimitPercent, out val);
                tuner.PvDevLimitPercent = val;
            }
            else
            {
                Utils.StringToDouble(pvMaxDevLabel.Text, pvMaxDevBox.Text, 0.0, Double.NaN, tuner.PvDevLimitEU, out val);
                tuner.PvDevLimitEU = val;
            }

            // Rewrites the box from the stored property, so it shows the accepted value rounded to
            // the controller's significant digits.
            pvMaxDevBox.Text = Utils.RoundToString(percRadio.Checked ? tuner.PvDevLimitPercent : tuner.PvDevLimitEU, ctl.SigDigits);
        }

        /// <summary>
        /// Enter applies the value as leaving the box would. SuppressKeyPress keeps the key from
        /// reaching the TextBox.
        /// </summary>
        private void pvMaxDevBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                pvMaxDevBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Checking either radio changes percRadio.Checked, so this one handler covers both. The
        /// percent and EU limits are separate tuner properties.
        /// </summary>
        private void percRadio_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMaxDev();
        }

        private void UpdateMaxDev()
        {
            pvMaxDevBox.Text = Utils.RoundToString(percRadio.Checked ? tuner.PvDevLimitPercent : tuner.PvDevLimitEU, ctl.SigDigits);
        }

        private void coStepBox_Leave(object sender, EventArgs e)
        {
            double val;
            // Same pattern as the PV limit, with 0.1 instead of 0.0 as the first bound.
            Utils.StringToDouble(coStepLabel.Text, coStepBox.Text, 0.1, Double.NaN, tuner.CoStepSize, out val);
            tuner.CoStepSize = val;
            coStepBox.Text = Utils.RoundToString(tuner.CoStepSize, ctl.SigDigits);
        }

        private void coStepBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                coStepBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void stepsBox_Leave(object sender, EventArgs e)
        {
            double val;
            // Bounds of 4.0 and 12.0 apply here. The (int) cast below truncates, so a returned 6.7
            // would be stored as 6 steps.
            Utils.StringToDouble(stepsLabel.Text, stepsBox.Text, 4.0, 12.0, tuner.StepsToDo, out val);
            tuner.StepsToDo = (int)val;
            stepsBox.Text = tuner.StepsToDo.ToString();
        }

        private void stepsBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                stepsBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void responseTimeBox_Leave(object sender, EventArgs e)
        {
            double val;
            // The response time is in minutes, as the unit label shows, with 0.1 as the first
            // bound.
            Utils.StringToDouble(responseTimeLabel.Text, responseTimeBox.Text, 0.1, Double.NaN, tuner.MaxResponseTime, out val);
            tuner.MaxResponseTime = val;
            responseTimeBox.Text = Utils.RoundToString(tuner.MaxResponseTime, ctl.SigDigits);
        }

        private void responseTimeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                responseTimeBox_Leave(sender, EventArgs.Empty);
                e.SuppressKeyPress = true;
            }
        }

        private void tuningParameter_TextChanged(object sender, EventArgs e)
        {
            // Activate is enabled only while all three New boxes give values of zero or more.
            // Clearing them in InitializeForm or Start fires this handler again.
            activateBtn.Enabled = Utils.StringToDoubleQ(pNew.Text) >= 0.0 &&
                      Utils.StringToDoubleQ(iNew.Text) >= 0.0 && Utils.StringToDoubleQ(dNew.Text) >= 0.0;
        }

        /// <summary>
        /// Shared by the liquid-level checkbox, the speed combo and the three mode radios, so any
        /// criteria change recomputes the suggestion.
        /// </summary>
        private void pidSetting_Changed(object sender, EventArgs e)
        {
            CalcTuningSettings();
        }

        private void CalcTuningSettings()
        {
            // Without both step-test results there is nothing to compute, and the New boxes keep
            // their contents.
            if (double.IsNaN(tuner.UltimateGain) || double.IsNaN(tuner.UltimatePeriod))
                return;

            // The order of the combo items must match the TuningObjective values, because the
            // index is cast directly.
            TuningObjective goal = (TuningObjective)speedCombo.SelectedIndex;
            ControlMode mode;
            // PI is the fallback when neither P nor PID is checked.
            if (pRadio.Checked)
                mode = ControlMode.P;
            else if (pidRadio.Checked)
                mode = ControlMode.PID;
            else
                mode = ControlMode.PI;

            double p, i, d;

            tuner.Tune(goal, levelCheckBox.Checked, mode, out p, out i, out d);

            // The meaning of the new fields follows the algorithm. Noninteractive uses controller gain and
            // integral and derivative times, the other algorithms use the three gains.
            if (ctl.Algorithm == Algorithm.Noninteractive)
            {
                pNew.Text = Utils.RoundToString(p, ctl.SigDigits);
                iNew.Text = Utils.RoundToString(i, ctl.SigDigits);
                dNew.Text = Utils.RoundToString(d, ctl.SigDigits);
            }
            else
            {
                pNew.Text = Utils.RoundToString(p, ctl.SigDigits);
                // Converts times into gains: Ki = p / i and Kd = p * d. Example: p=2, i=4 min,
                // d=0.5 min gives Ki 0.5 and Kd 1.0. An integral time of 0 shows "0" instead of
                // dividing by zero.
                iNew.Text = i == 0 ? "0" : Utils.RoundToString(p / i, ctl.SigDigits);
                dNew.Text = Utils.RoundToString(p * d, ctl.SigDigits);
            }
        }

        /// <summary>
        /// Opens the details window and clears old suggestions before starting. Progress then
        /// arrives through UpdateStatus.
        /// </summary>
        private void startBtn_Click(object sender, EventArgs e)
        {
            detailsBtn_Click(sender, e);

            pNew.Text = "";
            iNew.Text = "";
            dNew.Text = "";

            tuner.Start();
        }

        private void abortBtn_Click(object sender, EventArgs e)
        {
            // Uses the same abort call as the confirmed close in TuneForm_FormClosing.
            tuner.Abort("Aborted by user", "");
        }

        /// <summary>
        /// The single instance is reused, and its title is set each time it is shown.
        /// </summary>
        private void detailsBtn_Click(object sender, EventArgs e)
        {
            detailsForm.Show();
            detailsForm.BringToFront();
            detailsForm.Text = ctl.Name + " Auto-Tune Details";
        }

        private void activateBtn_Click(object sender, EventArgs e)
        {
            double p;
            double i;
            double d;

            // All three values are parsed before anything is written, so a failure in any field
            // leaves the controller unchanged.
            if (!Utils.StringToDouble(pLabel.Text, pNew.Text, 0.0, Double.NaN, Double.NaN, out p))
                return;
            if (!Utils.StringToDouble(iLabel.Text, iNew.Text, 0.0, Double.NaN, Double.NaN, out i))
                return;
            if (!Utils.StringToDouble(dLabel.Text, dNew.Text, 0.0, Double.NaN, Double.NaN, out d))
                return;

            // The meaning of the three fields follows the algorithm, as in CalcTuningSettings:
            // times for Noninteractive, gains otherwise.
            if (ctl.Algorithm == Algorithm.Noninteractive)
            {
                ctl.Kc = p;
                ctl.Ti = i;
                ctl.Td = d;
                pNew.Text = Utils.RoundToString(ctl.Kc, ctl.SigDigits);
                iNew.Text = Utils.RoundToString(ctl.Ti, ctl.SigDigits);
                dNew.Text = Utils.RoundToString(ctl.Td, ctl.SigDigits);
            }
            else
            {
                ctl.Kp = p;
                ctl.Ki = i;
                ctl.Kd = d;
                pNew.Text = Utils.RoundToString(ctl.Kp, ctl.SigDigits);
                iNew.Text = Utils.RoundToString(ctl.Ki, ctl.SigDigits);
                dNew.Text = Utils.RoundToString(ctl.Kd, ctl.SigDigits);
            }

            // Reloads the Current column from the controller and empties the New boxes. pidsetting
            // is set only after the new values are written.
            InitializeForm();
            ctl.pidsetting = true;
        }
    }
}
