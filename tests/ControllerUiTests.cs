/*
 * Drives the controller's Windows Forms screens as an operator would, reaching private controls
 * and handlers through the TestSupport helpers and asserting what the controller then holds. Each
 * test builds a ControlLoop and shows a Faceplate bound to that loop's own Controller in a visible
 * host form. Dispose tears down the host and any TuneForm, which is a separate top-level form. The
 * tuner tests run the loop in wall-clock time while pumping messages, so the tuner's timed stages
 * and message boxes run as in the program.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Controller;
using Xunit;
using static TestSupport;

// The Controller part's screens: the faceplate, the settings dialog and the auto-tuner.
public class ControllerUiTests : IDisposable
{
    readonly PelvaLix.ControlLoop loop = new PelvaLix.ControlLoop();
    readonly PID_Controller c;
    readonly Faceplate faceplate = new Faceplate();
    readonly Form host = new Form();

    public ControllerUiTests()
    {
        // The faceplate, dialogs and tuner all act on this controller, the same one loop.Execute
        // runs, so whatever they write reaches the simulated loop.
        c = loop.Controller;
        c.ControlDirection = CtlDir.Direct;
        faceplate.SourceController = c;
        host.Controls.Add(faceplate);
        // A WinForms control reports Visible as true only when its form is shown, so the
        // visibility asserts depend on this.
        host.Show();
    }

    public void Dispose()
    {
        // OpenForms is copied first because disposing a form removes it from that collection while
        // it is being enumerated.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            if (f is TuneForm)
                f.Dispose();
        host.Dispose();
    }

    ConfigForm OpenSettings()
    {
        Click(Field<Button>(faceplate, "configBtn"));
        // The dialog is read from the faceplate's field, so each call finds the same instance,
        // which OK only hides.
        var form = Field<ConfigForm>(faceplate, "cForm");
        Assert.True(form.Visible);
        return form;
    }

    [Fact]
    public void FaceplateShowsTheControllerAndEditsSetPointAndOutput()
    {
        c.Initialize(40, 50, 30);
        c.GetNextCO(40);
        // Initialize takes PV, SP and CO in that order, as the three indicators show; the scan
        // runs in Manual, so CO stays at 30.
        Assert.Equal("40", Field<PseudoButton>(faceplate, "pvBtn").Text);
        Assert.Equal(40, Field<Indicator>(faceplate, "pvBar").Value);
        Assert.Equal(50, Field<Indicator>(faceplate, "spPtr").Value);
        Assert.Equal(30, Field<Indicator>(faceplate, "coBar").Value);

        var upDown = Field<NumericUpDown>(faceplate, "upDown");
        Click(Field<PseudoButton>(faceplate, "spBtn"));
        Assert.True(upDown.Visible);
        upDown.Value = 65;
        // Return writes the editor's value to the quantity whose button was pressed and hides the
        // editor.
        Key(upDown, Keys.Return);
        Assert.Equal(65, c.SP);
        Assert.False(upDown.Visible);

        Click(Field<PseudoButton>(faceplate, "coBtn"));
        upDown.Value = 25;
        Key(upDown, Keys.Return);
        // Writing CO takes effect because the controller is still in Manual.
        Assert.Equal(25, c.CO);
    }

    [Fact]
    public void EscapeClosesTheEditorWithoutWriting()
    {
        var upDown = Field<NumericUpDown>(faceplate, "upDown");
        var spBtn = Field<PseudoButton>(faceplate, "spBtn");
        Click(spBtn);
        Key(upDown, Keys.Escape);
        // SP keeps its starting value of 50, and the button is released as well as the editor
        // hidden.
        Assert.Equal(50, c.SP);
        Assert.False(upDown.Visible);
        Assert.False(spBtn.Pressed);
    }

    [Fact]
    public void ModeButtonTogglesModeAndOutputIsEditableOnlyInManual()
    {
        var modeBtn = Field<PseudoButton>(faceplate, "modeBtn");
        var coBtn = Field<PseudoButton>(faceplate, "coBtn");
        Click(modeBtn);
        Assert.Equal(Mode.Automatic, c.Mode);
        Assert.Equal("AUTO", modeBtn.Text);
        Click(coBtn);
        // In Automatic the output button does not stay pressed, so no editor opens for CO.
        Assert.False(coBtn.Pressed);
        Click(modeBtn);
        Assert.Equal(Mode.Manual, c.Mode);
        Click(coBtn);
        Assert.True(coBtn.Pressed);
    }

    [Fact]
    public void SettingsDialogLoadsAndAppliesTheControllerSettings()
    {
        c.Name = "FIC-101";
        c.Kc = 2;
        var form = OpenSettings();
        Assert.Equal("FIC-101", Field<TextBox>(form, "nameBox").Text);
        Assert.Equal("2", Field<TextBox>(form, "kcBox").Text);

        Field<TextBox>(form, "kcBox").Text = "3";
        Field<TextBox>(form, "tiBox").Text = "2.5";
        Field<TextBox>(form, "uclBox").Text = "200";
        // A Hi trigger of 150 lies outside the starting 0 to 100 range and would be refused on its
        // own, so the apply must write the new PVmax of 200 before the alarm triggers.
        Field<TextBox>(form, "hBox").Text = "150";
        Call(form, "applyBtn_Click", null, EventArgs.Empty);
        Assert.Equal(3, c.Kc);
        Assert.Equal(2.5, c.Ti);
        Assert.Equal(200, c.PVmax);
        Assert.Equal(150, c.Alarms.HiTrigger);
        // Applying also refreshes the faceplate's range label.
        Assert.Equal("200", Field<Label>(faceplate, "pvMaxLabel").Text);

        Call(form, "okBtn_Click", null, EventArgs.Empty);
        Assert.False(form.Visible);
        Assert.False(form.IsDisposed);

        // Hidden for reuse, the dialog still lets the application exit.
        var exit = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
        Call(form, "ConfigForm_FormClosing", form, exit);
        Assert.False(exit.Cancel);
    }

    [Fact]
    public void SettingsDialogKeepsAnInteractiveController()
    {
        c.Algorithm = Algorithm.Interactive;
        var form = OpenSettings();
        Call(form, "okBtn_Click", null, EventArgs.Empty);
        // Loading the dialog and pressing OK must write back the algorithm it found rather than
        // replace it.
        Assert.Equal(Algorithm.Interactive, c.Algorithm);
    }

    [Theory]
    [InlineData("nameBox", " ")]
    [InlineData("uclBox", "0")]   // not above the lower limit
    public void SettingsDialogRefusesABlankNameOrAnUpperLimitNotAboveTheLower(string box, string text)
    {
        var form = OpenSettings();
        Field<TextBox>(form, box).Text = text;
        Field<TextBox>(form, "kcBox").Text = "3";
        var messages = DismissingMessages(() => Call(form, "okBtn_Click", null, EventArgs.Empty));
        // One bad field refuses the whole entry: the valid Kc of 3 is not written either, and the
        // dialog stays open for correction.
        Assert.Equal(new[] { "Incorrect data entry" }, messages);
        Assert.Equal("PID-0000", c.Name);
        Assert.Equal(100, c.PVmax);
        Assert.Equal(0.5, c.Kc);
        Assert.True(form.Visible);
    }

    /// <summary>Opens the tuner from the settings dialog, as the operator does.</summary>
    TuneForm OpenTuner()
    {
        var form = OpenSettings();
        Call(form, "autoTuneBtn_Click", null, EventArgs.Empty);
        // The settings dialog hides itself, and exactly one TuneForm opens.
        Assert.False(form.Visible);
        var tuneForm = Application.OpenForms.OfType<TuneForm>().Single();
        // A short response time keeps the averaging stages short.
        Field<TextBox>(tuneForm, "responseTimeBox").Text = "0.2";
        // The Leave handler is called directly so the typed value is taken in as if focus had left
        // the box.
        Call(tuneForm, "responseTimeBox_Leave", null, EventArgs.Empty);
        return tuneForm;
    }

    /// <summary>A loop held steady in Automatic at 50 and scanned every 0.1 s.</summary>
    void SteadyFastLoop()
    {
        c.Tscan = 0.1;
        c.Initialize(50, 50, 50);
        c.Mode = Mode.Automatic;
        // InitCO starts the process at the controller's output of 50, so the loop begins without a
        // step.
        loop.Process.InitCO = 50;
    }

    void RunLoopUntil(Func<bool> condition, double seconds)
    {
        // Execute is called once per Tscan of wall time rather than back to back, so the loop
        // advances at the controller's scan rate while messages are pumped; the assert fails if
        // the condition is not met within the given seconds.
        DateTime next = DateTime.Now;
        Assert.True(PumpUntil(condition, seconds, () =>
        {
            if (DateTime.Now < next) return;
            loop.Execute();
            next = DateTime.Now.AddSeconds(c.Tscan);
        }));
    }

    [Fact]
    public void AutoTunerRunsTheStepTestAndActivatesItsProposal()
    {
        SteadyFastLoop();
        var tuneForm = OpenTuner();
        var tuner = Field<Tuner>(tuneForm, "tuner");

        var messages = DismissingMessages(() =>
        {
            Click(Field<Button>(tuneForm, "startBtn"));
            RunLoopUntil(() => tuner.Status == TunerStatus.Completed, 30);
            // The proposal is written just before the completion message is shown.
            Assert.True(PumpUntil(() => Field<TextBox>(tuneForm, "pNew").Text != "", 10));
        });

        // Only the completion message appears, the controller ends back in Automatic, and a finite
        // ultimate gain is recorded in the details.
        Assert.Equal(new[] { "Auto-Tune Sequence Ended" }, messages);
        Assert.Equal(Mode.Automatic, c.Mode);
        Assert.False(double.IsNaN(tuner.UltimateGain));
        Assert.Contains(Field<DetailsForm>(tuneForm, "detailsForm").Lines, l => l.StartsWith("Ku = "));
        Assert.True(tuneForm.Controls.Find("trendChart", true).Length == 1);

        double proposedKc = double.Parse(Field<TextBox>(tuneForm, "pNew").Text);
        double proposedTi = double.Parse(Field<TextBox>(tuneForm, "iNew").Text);
        Assert.True(proposedKc > 0 && proposedTi > 0);
        // Activate copies the proposed Kc and Ti shown in the text boxes into the controller.
        Click(Field<Button>(tuneForm, "activateBtn"));
        Assert.Equal(proposedKc, c.Kc);
        Assert.Equal(proposedTi, c.Ti);
    }

    [Fact]
    public void ASecondTunerForTheSameControllerClosesAndShowsTheFirst()
    {
        var first = OpenTuner();
        Exception thrown = null;
        // Any exception raised on the UI thread while the second tuner is requested is captured
        // here and must stay null.
        ThreadExceptionEventHandler onException = (s, e) => thrown = e.Exception;
        Application.ThreadException += onException;
        try { Call(OpenSettings(), "autoTuneBtn_Click", null, EventArgs.Empty); }
        finally { Application.ThreadException -= onException; }
        Assert.Null(thrown);
        Assert.True(first.Visible);
        // Of the tuner forms still open, only the first remains undisposed, so the second was
        // closed in its favour.
        Assert.Equal(new[] { first }, Application.OpenForms.OfType<TuneForm>().Where(f => !f.IsDisposed));
    }

    [Fact]
    public void TheTunerAbortsWhenPVStopsShortOfItsAverageAfterAStep()
    {
        SteadyFastLoop();
        var tuneForm = OpenTuner();
        var tuner = Field<Tuner>(tuneForm, "tuner");
        // A response time of 0.1 leaves PV no time to reach its average after the step.
        tuner.MaxResponseTime = 0.1;
        Click(Field<Button>(tuneForm, "startBtn"));
        RunLoopUntil(() => tuner.StatusMessage == "Step-testing to determine process characteristics.", 20);
        // The loop is no longer run, so PV stays where the first step of stage 5 found it.
        Assert.True(PumpUntil(() => tuner.Status == TunerStatus.Failed, 30));
        Assert.Equal("Aborted - PV did not cross its average within the PV response time.", tuner.StatusMessage);
        // Even when the test fails, the controller is returned to Automatic.
        Assert.Equal(Mode.Automatic, c.Mode);
    }

    [Fact]
    public void AbortStopsTheTestAndRestoresOutputAndMode()
    {
        SteadyFastLoop();
        var tuneForm = OpenTuner();
        var tuner = Field<Tuner>(tuneForm, "tuner");
        Click(Field<Button>(tuneForm, "startBtn"));
        // Stage 3 holds the loop in Manual and only waits, so the abort does not race a status write.
        RunLoopUntil(() => tuner.StatusMessage == "Collecting data for PV noise analysis.", 10);
        // The tuner holds the loop in Manual while it collects noise data.
        Assert.Equal(Mode.Manual, c.Mode);

        Click(Field<Button>(tuneForm, "abortBtn"));
        Assert.Equal(TunerStatus.Failed, tuner.Status);
        Assert.Equal("Aborted by user", tuner.StatusMessage);
        Assert.Equal(Mode.Automatic, c.Mode);
        // Precision 1 requires CO to be back within 0.05 of the 50 it held before the test.
        Assert.Equal(50, c.CO, 1);
    }
}
