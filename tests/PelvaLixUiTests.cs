/*
 * Tests drive the PelvaLix faceplate and the simulator's main window through the reflection
 * helpers in TestSupport. They set private controls, raise key and click events, and then check
 * the controller they are bound to. The constructor builds a fresh loop, faceplate and host form
 * for each test, binds the faceplate to the loop's controller, shows the host and runs the loop
 * once. Dispose closes the host. The main-window test calls the timer handler directly, so each
 * call stands for one scan and nothing waits on real time.
 */
using System;
using System.Windows.Forms;
using Controller;
using PelvaLix;
using Xunit;
using static TestSupport;

// The PelvaLix faceplate and the simulator's main window.
public class PelvaLixUiTests : IDisposable
{
    readonly ControlLoop loop = new ControlLoop();
    readonly FacePlate facePlate = new FacePlate();
    readonly Form host = new Form();

    public PelvaLixUiTests()
    {
        // Direct action is set before the faceplate gets the controller, so the faceplate is bound
        // to an already configured controller.
        loop.Controller.ControlDirection = CtlDir.Direct;
        facePlate.Controller = loop.Controller;
        host.Controls.Add(facePlate);
        host.Show();
        loop.Execute();
    }

    public void Dispose()
    {
        host.Dispose();
    }

    /// <summary>
    /// Types into the named text box and then sends Return, because the tests expect an entry to
    /// reach the controller on that key.
    /// </summary>
    void Enter(string box, string text)
    {
        var textBox = Field<TextBox>(facePlate, box);
        textBox.Text = text;
        Key(textBox, Keys.Return);
    }

    [Fact]
    public void ModeRadiosSetTheModeAndCascadeIsOfferedOnlyWithAMasterLoop()
    {
        var cascadeRadio = Field<RadioButton>(facePlate, "cascadeRadio");
        Field<RadioButton>(facePlate, "autoRadio").Checked = true;
        Assert.Equal(Mode.Automatic, loop.Controller.Mode);
        Assert.False(cascadeRadio.Visible);

        // Only assigning a master loop, with no call to the faceplate, has to make the cascade
        // choice appear.
        loop.Controller.MasterLoop = new ControlLoop();
        Assert.True(cascadeRadio.Visible);
        cascadeRadio.Checked = true;
        Assert.Equal(Mode.Cascade, loop.Controller.Mode);
        Assert.False(Field<TrackBar>(facePlate, "spTrackBar").Enabled);

        Field<RadioButton>(facePlate, "manualRadio").Checked = true;
        Assert.Equal(Mode.Manual, loop.Controller.Mode);
    }

    [Fact]
    public void SetPointAndOutputAreEnteredByTextAndTrackBar()
    {
        Enter("spText", "70");
        Assert.Equal(70, loop.SP, 2);
        // The track bar spans 0 to 32768 over a 0 to 100 range: 8192 / 32768 × 100 = 25.
        Field<TrackBar>(facePlate, "spTrackBar").Value = 8192;   // a quarter of 32768
        Assert.Equal(25, loop.SP, 6);

        Enter("coText", "30");
        Assert.Equal(30, loop.CO, 2);
        Field<TrackBar>(facePlate, "coTrackBar").Value = 8192;
        Assert.Equal(25, loop.CO, 6);
    }

    [Fact]
    public void OutputEntryIsRefusedOutsideManual()
    {
        // Once in Automatic, the output box is read-only and a Return entry of 80 must leave CO as
        // it was.
        Field<RadioButton>(facePlate, "autoRadio").Checked = true;
        double co = loop.CO;
        Enter("coText", "80");
        Assert.Equal(co, loop.CO);
        Assert.True(Field<TextBox>(facePlate, "coText").ReadOnly);
    }

    [Fact]
    public void SettingsTabWritesTheController()
    {
        PID_Controller c = loop.Controller;
        Enter("pText", "2");
        Enter("iText", "3");
        Enter("dText", "0.5");
        Enter("spFilterText", "0.2");
        Enter("pvFilterText", "0.1");
        // The selected indices rely on the combos' item order: 2 gives I_PD here and 1 gives
        // Interactive.
        Field<ComboBox>(facePlate, "spActionCombo").SelectedIndex = 2;
        Field<ComboBox>(facePlate, "ctlAlgCombo").SelectedIndex = 1;
        Field<CheckBox>(facePlate, "spTrackBox").Checked = true;
        Assert.Equal(new double[] { 2, 3, 0.5, 0.2, 0.1 }, new[] { c.Kc, c.Ti, c.Td, c.Tspf, c.Tf });
        Assert.Equal(SPAction.I_PD, c.SP_Action);
        Assert.Equal(Algorithm.Interactive, c.Algorithm);
        Assert.True(c.PV_Tracking);
    }

    [Fact]
    public void MainWindowRunsTheLoopWithBothFaceplates()
    {
        using (var main = new MainForm())
        {
            main.Show();
            var mainLoop = Field<ControlLoop>(main, "loop");
            var pelvaLixFace = Field<FacePlate>(main, "facePlate");
            var controllerFace = Field<Faceplate>(main, "faceplate");
            var timer = Field<System.Windows.Forms.Timer>(main, "timer");
            Assert.True(timer.Enabled);
            Assert.Equal(1000, timer.Interval);   // one controller scan

            // One scan runs before the mode button is clicked; the check further down expects that
            // click to leave the loop in Automatic.
            Call(main, "timer_Tick", null, EventArgs.Empty);
            Click(Field<PseudoButton>(controllerFace, "modeBtn"));
            var spText = Field<TextBox>(pelvaLixFace, "spText");
            spText.Text = "60";
            Key(spText, Keys.Return);
            // 1800 scans must let PV settle within one decimal place of the new setpoint of 60.
            for (int i = 0; i < 1800; i++)
                Call(main, "timer_Tick", null, EventArgs.Empty);

            PID_Controller c = mainLoop.Controller;
            Assert.Equal(60, c.PV, 1);
            // The PelvaLix faceplate shows three digits, while the other faceplate uses the
            // controller's SigDigits.
            Assert.Equal(Utils.RoundToString(c.PV, 3), Field<TextBox>(pelvaLixFace, "pvText").Text);
            Assert.Equal(Utils.RoundToString(c.PV, c.SigDigits), Field<PseudoButton>(controllerFace, "pvBtn").Text);
            Assert.Equal(Utils.RoundToString(c.CO, c.SigDigits), Field<PseudoButton>(controllerFace, "coBtn").Text);
            Assert.True(Field<RadioButton>(pelvaLixFace, "autoRadio").Checked);

            // Changes made in the Controller part's settings dialog reach the PelvaLix faceplate.
            Click(Field<Button>(controllerFace, "configBtn"));
            var settings = Field<ConfigForm>(controllerFace, "cForm");
            Field<TextBox>(settings, "nameBox").Text = "TIC-101";
            Field<TextBox>(settings, "kcBox").Text = "0.8";
            Call(settings, "applyBtn_Click", null, EventArgs.Empty);
            // The PelvaLix faceplate only shows the applied name and gain after the next scan.
            Call(main, "timer_Tick", null, EventArgs.Empty);
            Assert.Equal("0.8", Field<TextBox>(pelvaLixFace, "pText").Text);
            Assert.Equal("TIC-101", Field<Label>(pelvaLixFace, "nameLabel").Text);
            settings.Dispose();

            // While the auto-tuner is in charge the PelvaLix faceplate takes no entry.
            c.pidtuning = true;
            // The faceplate's Enabled state follows pidtuning on the next scan in both directions.
            Call(main, "timer_Tick", null, EventArgs.Empty);
            Assert.False(pelvaLixFace.Enabled);
            c.pidtuning = false;
            Call(main, "timer_Tick", null, EventArgs.Empty);
            Assert.True(pelvaLixFace.Enabled);
        }
    }
}
