/*
 * Checks the loop simulation scan by scan: ControlLoop.Execute, the Process model, ControlValve,
 * Feedforward, the rule-based Tuner.Tune and cascade. Process tests build the model directly with
 * Plain or TuningProcess and feed GetNextPV a step from CO 50 to 60, so the PV trace exposes gain,
 * dead time, lags, lead-lag or integration in turn. Valve and feedforward tests do the same with
 * positions and inputs. The tuning tests compare Kc, Ti and Td with hand-worked values for a
 * process of gain 2, dead time 1 min and lag 2 min.
 */
using System;
using System.Linq;
using Controller;
using PelvaLix;
using VelvoniaUtilities;
using Xunit;

// The PelvaLix part's simulation: the loop, the process, the valve, feedforward, rule-based
// tuning and cascade.
public class PelvaLixTests
{
    /// <summary>
    /// A loop whose controller has run its first scan at CO 50, Direct acting as the process needs.
    /// </summary>
    static ControlLoop StartedLoop()
    {
        // One Execute in the starting Manual mode gives the controller its first scan at CO 50
        // before the tests change mode or SP.
        var loop = new ControlLoop();
        loop.Controller.ControlDirection = CtlDir.Direct;
        loop.CO = 50;
        loop.Execute();
        return loop;
    }

    [Fact]
    public void InAutomaticTheLoopSettlesOnTheSetPoint()
    {
        var loop = StartedLoop();
        loop.Controller.Mode = Mode.Automatic;
        loop.SP = 60;
        for (int i = 0; i < 900; i++)
            loop.Execute();
        // 900 scans let both PV and the measured flow settle within 0.05 of the new SP.
        Assert.Equal(60, loop.PV, 1);
        Assert.Equal(60, loop.FlowRate, 1);
    }

    [Fact]
    public void TheLoopClampsPVToItsMarginBeyondTheRange()
    {
        var loop = StartedLoop();
        loop.Process.Gain = 3;
        loop.CO = 100;   // PV would reach 50 + 3 * 50
        loop.Execute();
        loop.Execute();
        // 105 is the range top of 100 plus a margin of 5; unclamped, PV would head for 200.
        Assert.Equal(105, loop.PV, 6);
    }

    [Fact]
    public void TheDisturbanceMovesTheFlowWithinHalfItsSize()
    {
        var loop = StartedLoop();
        loop.CO = 50;
        loop.Disturbance.Magnitude = 10;
        // The first two scans are skipped; the rest must stay within 5 of 50 yet vary by more than
        // 1.
        var pvs = Enumerable.Range(0, 200).Select(i => { loop.Execute(); return loop.Process.PV; }).Skip(2).ToList();
        Assert.All(pvs, pv => Assert.InRange(pv, 45, 55));
        Assert.True(pvs.Max() - pvs.Min() > 1);
    }

    static Process Plain(double gain = 1, double deadTimeSeconds = 0, double lagSeconds = 0, LeadLagR leadLag = null)
    {
        // With these arguments PV starts at 50 and moves by gain times the change in CO, so CO 60
        // with gain 2 settles at 70.
        return new Process(gain, TimeSpan.Zero, TimeSpan.FromSeconds(deadTimeSeconds),
            new[] { TimeSpan.FromSeconds(lagSeconds) }, 0, false, leadLag ?? new LeadLagR(),
            TimeSpan.FromSeconds(1), 50, 50);
    }

    [Theory]
    [InlineData(3.0, new double[] { 50, 50, 50, 70, 70 })]   // whole scans
    [InlineData(1.5, new double[] { 50, 60, 70, 70, 70 })]   // half a scan blends two samples
    public void ProcessDelaysAndAmplifiesAStep(double deadTimeSeconds, double[] expected)
    {
        // A 3 s dead time holds the old 50 for three 1 s scans; at 1.5 s the second scan reads 60,
        // halfway between old and new.
        var p = Plain(gain: 2, deadTimeSeconds: deadTimeSeconds);
        var pvs = expected.Select(e => p.GetNextPV(60)).ToArray();
        Assert.Equal(expected, pvs);
    }

    [Fact]
    public void ProcessLagsApproachTheNewValue()
    {
        var p = Plain(lagSeconds: 10);
        double pv = 0;
        for (int i = 0; i < 10; i++)
            pv = p.GetNextPV(60);
        // Ten scans each close 1 - exp(-1/10) of what remains, leaving exp(-1) of the 10 step, so
        // PV reaches about 56.32.
        Assert.Equal(50 + 10 * (1 - Math.Exp(-1)), pv, 6);
    }

    [Fact]
    public void NegativeLeadLagRatioGivesAnInverseResponse()
    {
        // With ratio -4 and a 5 s lag, the first scan drops below 50, and after 100 scans PV
        // settles on 60 within 0.0005.
        var p = Plain(leadLag: new LeadLagR(-4, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(1)));
        Assert.True(p.GetNextPV(60) < 50);
        double pv = 0;
        for (int i = 0; i < 100; i++)
            pv = p.GetNextPV(60);
        Assert.Equal(60, pv, 3);
    }

    [Fact]
    public void AnIntegratingProcessRampsAndResetRestartsIt()
    {
        var p = Plain(gain: 2);
        p.Integrator = true;
        p.IntegTime = TimeSpan.FromSeconds(100);
        double pv = 0;
        for (int i = 0; i < 10; i++)
            pv = p.GetNextPV(60);
        // Each 1 s scan adds 2 × 10 / 100 = 0.2, so ten scans add 2.
        Assert.Equal(52, pv, 6);   // gain 2 times 10 % CO over 100 s, for 10 s

        p.Reset(30, 40);
        // Reset(30, 40) followed by CO 40 yields exactly 30, so the reset clears the accumulated
        // ramp.
        Assert.Equal(30, p.GetNextPV(40), 6);
    }

    [Fact]
    public void ProcessNoiseStaysWithinHalfItsSize()
    {
        // The Flow preset adds measurement noise: 300 scans at CO 50 stay within 0.25 of 50 and
        // take more than 100 distinct values.
        var p = new Process(ProcessType.Flow);
        var pvs = Enumerable.Range(0, 300).Select(i => p.GetNextPV(50)).ToList();
        Assert.All(pvs, pv => Assert.InRange(pv, 49.75, 50.25));
        Assert.True(pvs.Distinct().Count() > 100);
    }

    [Theory]
    [InlineData(FlowCharacteristic.Linear, 25, 25)]
    [InlineData(FlowCharacteristic.QuickOpening, 25, 50)]
    [InlineData(FlowCharacteristic.EqualPercentage, 50, 18.2426)]
    public void ValveFlowFollowsItsCharacteristicAndPositionForFlowRateInvertsIt(FlowCharacteristic characteristic, double position, double flow)
    {
        // With a range of 100, flow equals percent of full flow; GetPositionForFlowRate must map
        // each resulting FlowRate back to the position that produced it.
        var valve = new ControlValve(100) { FlowCharacteristic = characteristic };
        Assert.Equal(flow, valve.GetNextFlowRate(position), 4);
        Assert.Equal(position, valve.GetPositionForFlowRate(valve.FlowRate), 6);
    }

    [Fact]
    public void ValveCharacterizerReshapesThePosition()
    {
        var valve = new ControlValve(200) { UseCharacterizer = true };
        valve.Interpolator.AddValues(50, 80);
        // The results fit straight lines through (0,0), (50,80) and (100,100), so the
        // characterizer already holds the two end points: 25 % gives 40 % open, which is 80 of
        // 200.
        Assert.Equal(80, valve.GetNextFlowRate(25), 6);    // 40 % open
        Assert.Equal(180, valve.GetNextFlowRate(75), 6);   // 90 % open
    }

    [Theory]
    [InlineData(5, 0, new double[] { 50, 53, 56 }, new double[] { 50, 50, 56 })]   // stiction holds until the move exceeds it
    [InlineData(0, 4, new double[] { 50, 49, 45 }, new double[] { 48, 48, 47 })]   // dead band lags half the backlash behind
    public void ValveStictionAndDeadBandHoldThePosition(double stiction, double deadBand, double[] positions, double[] flows)
    {
        var valve = new ControlValve { Stiction = stiction, DeadBand = deadBand };
        // Rounding to 9 places drops floating-point noise. Stiction 5 holds a move of 3 and passes
        // a move of 6 at once; with dead band 4, rising to 50 gives 48, falling to 49 stays at 48,
        // and falling to 45 gives 47.
        Assert.Equal(flows, positions.Select(p => Math.Round(valve.GetNextFlowRate(p), 9)).ToArray());
    }

    [Fact]
    public void ValveOvershootPassesTheNewPositionThenSettles()
    {
        var valve = new ControlValve { Overshoot = 20 };
        for (int i = 0; i < 50; i++)
            valve.GetNextFlowRate(50);
        // An overshoot of 20 carries the first scan after the step past 60.5 before the valve
        // settles.
        Assert.True(valve.GetNextFlowRate(60) > 60.5);
        for (int i = 0; i < 50; i++)
            valve.GetNextFlowRate(60);
        Assert.Equal(60, valve.FlowRate, 3);
    }

    [Fact]
    public void FeedforwardAmplifiesAndDelaysByWholeScans()
    {
        // Feedforward(10) starts as if input 10 had been held, so the output is 2 × 10 = 20 from
        // the first call; the 2.5 s delay shows as two whole scans of old output.
        var ff = new Feedforward(10) { K = 2, Tdelay = TimeSpan.FromSeconds(2.5) };
        for (int i = 0; i < 5; i++)
            Assert.Equal(20, ff.GetOutput(10), 6);
        Assert.Equal(new double[] { 20, 20, 40, 40 }, Enumerable.Range(0, 4).Select(i => ff.GetOutput(20)).ToArray());
    }

    [Theory]
    [InlineData(0, 10, 0.951626)]    // a lag alone
    [InlineData(10, 10, 10)]         // equal lead and lag cancel
    [InlineData(20, 10, 19.048374)]  // more lead than lag overshoots
    [InlineData(10, 0, 110)]         // a lead alone adds the rate of change
    public void FeedforwardLeadLagShapesAStep(double leadSeconds, double lagSeconds, double firstOutput)
    {
        var ff = new Feedforward(0) { Tlead = TimeSpan.FromSeconds(leadSeconds), Tlag = TimeSpan.FromSeconds(lagSeconds) };
        // Traced with a 1 s scan from 0 and a step to 10: the lag alone gives 10(1 - exp(-0.1)) ≈
        // 0.951626; lead 20 over lag 10 is a ratio of 2, so 2 × 10 - 0.951626 = 19.048374; the
        // lead alone adds 10 s × 10 per s for 110.
        Assert.Equal(firstOutput, ff.GetOutput(10), 5);
    }

    /// <summary>Gain 2, dead time 1 min, lag 2 min (integrating: integral time 1 min).</summary>
    static Process TuningProcess(bool integrator)
    {
        return new Process(2, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1), new[] { TimeSpan.FromMinutes(2) },
            0, integrator, new LeadLagR(), TimeSpan.FromSeconds(1), 50, 50);
    }

    [Theory]
    [InlineData(TuningRule.Ziegler, ControlMode.P, false, 1, 0, 0)]
    [InlineData(TuningRule.Ziegler, ControlMode.PI, false, 0.9, 3.33, 0)]
    [InlineData(TuningRule.Ziegler, ControlMode.PID, false, 1.5, 2.5, 0.4)]
    [InlineData(TuningRule.Ziegler, ControlMode.PI, true, 0.45, 3.33, 0)]
    [InlineData(TuningRule.CohenCoon, ControlMode.P, false, 1.2051, 0, 0)]
    [InlineData(TuningRule.CohenCoon, ControlMode.PI, false, 0.9414, 1.650796, 0)]
    [InlineData(TuningRule.CohenCoon, ControlMode.PID, false, 1.474875, 2.092110, 0.338673)]
    [InlineData(TuningRule.Lambda, ControlMode.PI, false, 0.333333, 2, 0)]
    [InlineData(TuningRule.Lambda, ControlMode.PI, true, 0.375, 3, 0)]
    [InlineData(TuningRule.DeadTime, ControlMode.P, false, 0.25, 0, 0)]
    [InlineData(TuningRule.DeadTime, ControlMode.PI, false, 0.18, 0.333333, 0)]
    public void TuningRulesSetTheController(TuningRule rule, ControlMode mode, bool integrator, double kc, double ti, double td)
    {
        var ctl = new PID_Controller();
        // Ziegler rows traced in minutes: P gives lag over gain times dead time, 2 / (2 × 1) = 1;
        // PI takes 0.9 of that with Ti of 3.33 dead times; integrating PI gives 0.9 × 1 min / (2 ×
        // 1 min) = 0.45.
        PelvaLix.Tuner.Tune(TuningProcess(integrator), ctl, rule, mode, 1);
        Assert.Equal(kc, ctl.Kc, 5);
        Assert.Equal(ti, ctl.Ti, 5);
        Assert.Equal(td, ctl.Td, 5);
    }

    [Fact]
    public void ZieglerTakesAtLeastOneSecondOfDeadTimeForAnIntegratingProcess()
    {
        var ctl = new PID_Controller();
        var process = new Process(1, TimeSpan.FromMinutes(1), TimeSpan.Zero, new[] { TimeSpan.Zero },
            0, true, new LeadLagR(), TimeSpan.FromSeconds(1), 50, 50);
        PelvaLix.Tuner.Tune(process, ctl, TuningRule.Ziegler, ControlMode.PI, 1);
        Assert.Equal(54, ctl.Kc, 6);   // 0.9 * 1 min / 1 s
        // Ti is 3.33 dead times of 1 s, expressed in minutes.
        Assert.Equal(3.33 / 60, ctl.Ti, 6);
    }

    [Theory]
    [InlineData(TuningRule.Lambda, Algorithm.Interactive, 0.333333, 2, 0.5)]
    [InlineData(TuningRule.Lambda, Algorithm.Noninteractive, 0.416667, 2.5, 0.4)]
    [InlineData(TuningRule.CohenCoon, Algorithm.Interactive, 1.175252, 1.667095, 0.425015)]
    public void TuningIsConvertedForTheControllerAlgorithm(TuningRule rule, Algorithm algorithm, double kc, double ti, double td)
    {
        var ctl = new PID_Controller { Algorithm = algorithm };
        // The Lambda interactive row is what the rule yields; the noninteractive row is its
        // conversion: 0.333333 × 2.5 / 2 = 0.416667, Ti 2 + 0.5 = 2.5, Td 2 × 0.5 / 2.5 = 0.4.
        // CohenCoon converts the other way, from the noninteractive PID values above.
        PelvaLix.Tuner.Tune(TuningProcess(false), ctl, rule, ControlMode.PID, 1);
        Assert.Equal(kc, ctl.Kc, 5);
        Assert.Equal(ti, ctl.Ti, 5);
        Assert.Equal(td, ctl.Td, 5);
    }

    [Theory]
    [InlineData(TuningRule.Lambda)]      // an interactive-form rule
    [InlineData(TuningRule.CohenCoon)]   // a noninteractive-form rule
    public void AParallelControllerGetsTheNoninteractiveGains(TuningRule rule)
    {
        var parallel = new PID_Controller { Algorithm = Algorithm.Parallel };
        var noninteractive = new PID_Controller { Algorithm = Algorithm.Noninteractive };
        PelvaLix.Tuner.Tune(TuningProcess(false), parallel, rule, ControlMode.PID, 1);
        PelvaLix.Tuner.Tune(TuningProcess(false), noninteractive, rule, ControlMode.PID, 1);
        // The parallel gains must equal those of the noninteractive result, whichever form the
        // rule itself produces.
        Assert.Equal(noninteractive.Kp, parallel.Kp, 9);
        Assert.Equal(noninteractive.Ki, parallel.Ki, 9);
        Assert.Equal(noninteractive.Kd, parallel.Kd, 9);
    }

    [Theory]
    [InlineData(100, 30)]
    [InlineData(200, 60)]   // the master's CO range is mapped onto the slave's PV range
    public void InCascadeTheSlaveTakesItsSetPointFromTheMasterOutput(double slavePVmax, double expectedSP)
    {
        var master = StartedLoop();
        master.CO = 30;
        var slave = new ControlLoop();
        slave.Controller.ControlDirection = CtlDir.Direct;
        slave.Controller.PVmax = slavePVmax;
        slave.Controller.MasterLoop = master;
        // The slave scans once in Manual before Cascade is set; in Cascade the master's CO of 30 %
        // maps onto the slave's 0 to PVmax, giving 30 or 60.
        slave.Execute();
        slave.Controller.Mode = Mode.Cascade;
        slave.Execute();
        Assert.Equal(expectedSP, slave.SP, 6);
    }

    [Fact]
    public void CascadeWithoutAMasterLoopRunsAsAutomatic()
    {
        var cascade = StartedLoop();
        var automatic = StartedLoop();
        cascade.Controller.Mode = Mode.Cascade;
        automatic.Controller.Mode = Mode.Automatic;
        cascade.SP = automatic.SP = 60;
        for (int i = 0; i < 20; i++)
        {
            cascade.Execute();
            automatic.Execute();
        }
        // With no master, SP keeps the operator's 60, and the output matches a plain automatic
        // loop to 9 places.
        Assert.Equal(60, cascade.SP);
        Assert.Equal(automatic.CO, cascade.CO, 9);
    }
}
