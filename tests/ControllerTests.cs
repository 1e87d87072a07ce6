/*
 * Checks PID_Controller by driving GetNextCO scan by scan and comparing the returned output, the
 * PV or the alarm state with values worked out by hand. Most tests start from Steady, switch to
 * Automatic, step SP from 50 to 60 and read the next output, so that one step response shows which
 * terms act and with what gain. Other tests cover the conversions between gain forms, the output
 * clamp, bumpless transfer, the PV alarm triggers and the locking of TimeSeries.
 */
using System;
using System.Threading.Tasks;
using Controller;
using Xunit;

// The PID controller and its PV alarms (Controller).
public class ControllerTests
{
    /// <summary>A Direct-acting controller held steady at PV = SP = CO = 50 after one manual scan.</summary>
    static PID_Controller Steady(double kc = 0.5, double ti = 1, double td = 0)
    {
        // No Mode is set, so this scan runs in the controller's starting mode, which the
        // manual-hold test below shows to be Manual; callers switch to Automatic only after their
        // other settings.
        var c = new PID_Controller { ControlDirection = CtlDir.Direct, Kc = kc, Ti = ti, Td = td };
        c.Initialize(50, 50, 50);
        c.GetNextCO(50);
        return c;
    }

    [Fact]
    public void AutomaticMovesOutputToCloseTheError()
    {
        var c = Steady();
        c.Mode = Mode.Automatic;
        c.SP = 60;
        double first = c.GetNextCO(50);
        double second = c.GetNextCO(50);
        Assert.True(first > 50);
        Assert.True(second > first);   // the integral keeps pushing while the error stays
    }

    [Theory]
    [InlineData(CtlDir.Direct, 1)]
    [InlineData(CtlDir.Reverse, -1)]
    public void ControlDirectionSetsWhichWayOutputMoves(CtlDir direction, int sign)
    {
        var c = Steady();
        c.ControlDirection = direction;
        // Initialize runs again after the direction changes so the steady start and the next scan
        // both use the new direction; with SP above PV, Direct raises CO and Reverse lowers it.
        c.Initialize(50, 50, 50);
        c.GetNextCO(50);
        c.Mode = Mode.Automatic;
        c.SP = 60;
        Assert.Equal(sign, Math.Sign(c.GetNextCO(50) - 50));
    }

    [Theory]
    [InlineData(SPAction.PID, true, true)]     // proportional and derivative on error
    [InlineData(SPAction.PI_D, true, false)]   // proportional on error, derivative on PV
    [InlineData(SPAction.I_PD, false, false)]  // proportional and derivative on PV
    public void SetPointActionChoosesWhichTermsKickOnASetPointStep(SPAction action, bool proportionalKick, bool derivativeKick)
    {
        // The expected outputs carry no integral term with Ti 0, so the first automatic scan is 50
        // plus a kick of Kc × 10 = 10 when P acts on error, and more than 1 higher again when
        // derivative also acts on the SP step.
        var c = Steady(kc: 1, ti: 0, td: 1);
        c.SP_Action = action;
        // This extra manual scan lets the controller settle under the chosen action before the
        // step.
        c.GetNextCO(50);
        c.Mode = Mode.Automatic;
        c.SP = 60;
        double co = c.GetNextCO(50);
        double expected = 50 + (proportionalKick ? 10 : 0);
        if (derivativeKick)
            Assert.True(co > expected + 1);
        else
            Assert.Equal(expected, co, 6);
    }

    [Theory]
    [InlineData(52, 51)]   // within the gap: half the gain
    [InlineData(60, 60)]   // outside it: the full gain
    public void GapWidthReducesTheGainNearSetPoint(double sp, double expectedCO)
    {
        // Error 2 lies inside the gap of 5, giving 50 + 0.5 × 2 = 51; error 10 lies outside and
        // takes the full gain on the whole error, 50 + 10 = 60.
        var c = Steady(kc: 1, ti: 0);
        c.GapWidth = 5;
        c.GapMultiplier = 0.5;
        c.GetNextCO(50);
        c.Mode = Mode.Automatic;
        c.SP = sp;
        Assert.Equal(expectedCO, c.GetNextCO(50), 6);
    }

    [Fact]
    public void PvFilterLagsTheMeasurement()
    {
        var c = Steady();
        c.Tf = 1;   // minutes, with a 1 s scan
        // One scan moves the filtered PV by 1 - exp(-1/60) of the step from 50 to 60, about 0.165,
        // and c.PV reports that filtered value.
        c.GetNextCO(60);
        Assert.Equal(50 + 10 * (1 - Math.Exp(-1.0 / 60)), c.PV, 6);
    }

    [Fact]
    public void SetPointFilterLagsTheSetPointThatTheErrorSees()
    {
        var c = Steady(kc: 1, ti: 0);
        c.Tspf = 1;
        c.Mode = Mode.Automatic;
        c.SP = 60;
        // With Kc 1 and no integral, CO equals 50 plus the error, so the output exposes the
        // filtered SP: the same one-scan fraction of the 10 step.
        Assert.Equal(50 + 10 * (1 - Math.Exp(-1.0 / 60)), c.GetNextCO(50), 6);
    }

    [Fact]
    public void OutputStopsAtItsClampAndDoesNotWindUp()
    {
        var c = Steady(kc: 1, ti: 1);
        c.CO_HighClamp = 80;
        c.Mode = Mode.Automatic;
        c.SP = 100;
        // PV 0 against SP 100 holds an error of 100 for 300 scans, long enough to drive an
        // unchecked integral far past the clamp.
        for (int i = 0; i < 300; i++)
            Assert.True(c.GetNextCO(0) <= 80);
        Assert.Equal(80, c.CO, 6);
        // Without anti-windup the integral would hold CO at the clamp long after the error is gone.
        Assert.True(c.GetNextCO(100) < 80);
    }

    [Fact]
    public void ManualHoldsTheOperatorOutputAndAutomaticStartsWithoutABump()
    {
        var c = Steady();
        c.CO = 30;
        for (int i = 0; i < 10; i++)
            Assert.Equal(30, c.GetNextCO(70), 6);
        c.Mode = Mode.Automatic;
        c.CO = 90;   // ignored outside Manual
        // Precision 0 allows half a unit, so the first automatic scan may move CO slightly but
        // must not jump.
        Assert.Equal(30, c.GetNextCO(70), 0);

        c.Initialize(40, 50, 30);   // in Automatic, away from the set point
        // Initialize takes PV, SP and CO; although the error is 10, the next scan keeps CO near
        // 30, so Initialize restarts the controller without a kick.
        Assert.Equal(30, c.GetNextCO(40), 0);
    }

    [Fact]
    public void TimeSeriesWritersWaitForAReaderHoldingTheSeries()
    {
        var series = new TimeSeries();
        // Each writer runs in turn while the test holds the series' own lock: it must not finish
        // within 200 ms, and must finish within 5 s once the lock is released.
        foreach (Action write in new Action[] { () => series.Add(DateTime.Now, 1), series.Clear })
        {
            Task task;
            lock (series)
            {
                task = Task.Run(write);
                Assert.False(task.Wait(200));
            }
            Assert.True(task.Wait(5000));
        }
        // Clear runs after Add, so the series ends empty.
        Assert.Equal(0, series.Count);
    }

    [Fact]
    public void ParallelGainsSetTheSameController()
    {
        var c = new PID_Controller { Kp = 2, Ki = 0.5, Kd = 1 };
        Assert.Equal(2, c.Kc);
        Assert.Equal(4, c.Ti);      // Ti = Kp / Ki
        Assert.Equal(0.5, c.Td);    // Td = Kd / Kp
    }

    [Theory]
    [InlineData(1, 1, 1, 2, 2, 0.5)]     // series form: Kc(Ti+Td)/Ti, Ti+Td, TiTd/(Ti+Td)
    [InlineData(1, 1, 0, 1, 1, 0)]       // without derivative both forms are the same
    public void InteractiveRunsAsItsNoninteractiveEquivalent(double kc, double ti, double td, double kcN, double tiN, double tdN)
    {
        // First row traced: Kc 1 × (1 + 1) / 1 = 2, Ti 1 + 1 = 2, Td 1 × 1 / 2 = 0.5; the
        // noninteractive controller is given those values directly.
        var interactive = Steady(kc, ti, td);
        interactive.Algorithm = Algorithm.Interactive;
        var noninteractive = Steady(kcN, tiN, tdN);
        foreach (var c in new[] { interactive, noninteractive })
        {
            c.Mode = Mode.Automatic;
            c.SP = 60;
        }
        foreach (double pv in new[] { 50, 52, 55, 57 })
            Assert.Equal(noninteractive.GetNextCO(pv), interactive.GetNextCO(pv), 9);
    }

    static PID_Controller WithAlarms()
    {
        var c = new PID_Controller();
        // The refusal test below shows each trigger must keep HiHi above Hi above Lo above LoLo
        // and lie within the PV range; these four do.
        c.Alarms.HiHiTrigger = 90;
        c.Alarms.HiTrigger = 80;
        c.Alarms.LoTrigger = 20;
        c.Alarms.LoLoTrigger = 10;
        return c;
    }

    [Theory]
    [InlineData(95, Alarm.HiHi)]
    [InlineData(85, Alarm.Hi)]
    [InlineData(50, Alarm.NoAlarm)]
    [InlineData(15, Alarm.Lo)]
    [InlineData(5, Alarm.LoLo)]
    public void AlarmsFollowTheMeasuredPV(double pv, Alarm expected)
    {
        var c = WithAlarms();
        // One scan from a fresh controller is enough for the alarm to follow the measured PV.
        c.GetNextCO(pv);
        Assert.Equal(expected, c.Alarms.ActiveAlarm);
    }

    [Fact]
    public void AnAlarmHoldsUntilPVLeavesItsDeadBand()
    {
        var c = WithAlarms();
        c.GetNextCO(80);
        Assert.Equal(Alarm.Hi, c.Alarms.ActiveAlarm);
        c.GetNextCO(79.7);   // within the 0.5 dead band
        Assert.Equal(Alarm.Hi, c.Alarms.ActiveAlarm);
        // 79.4 is below 80 - 0.5, so the Hi alarm clears.
        c.GetNextCO(79.4);
        Assert.Equal(Alarm.NoAlarm, c.Alarms.ActiveAlarm);
    }

    [Fact]
    public void MisorderedOrOutOfRangeTriggersAreRefused()
    {
        var c = new PID_Controller();
        c.Alarms.HiTrigger = 80;
        c.Alarms.HiHiTrigger = 70;   // not above Hi
        c.Alarms.LoTrigger = 85;     // not below Hi
        c.Alarms.LoLoTrigger = 150;  // outside the PV range
        // A refused trigger is left as NaN, and the earlier valid Hi trigger is untouched.
        Assert.True(double.IsNaN(c.Alarms.HiHiTrigger));
        Assert.True(double.IsNaN(c.Alarms.LoTrigger));
        Assert.True(double.IsNaN(c.Alarms.LoLoTrigger));
        Assert.Equal(80, c.Alarms.HiTrigger);
    }

    [Fact]
    public void ANewPVRangeClearsTriggersOutsideIt()
    {
        var c = WithAlarms();
        c.PVmax = 85;
        // GetTriggerValues lists LoLo, Lo, Hi, HiHi; only HiHi at 90 lies above the new maximum of
        // 85, so only it becomes NaN.
        Assert.Equal(new[] { 10, 20, 80, double.NaN }, c.Alarms.GetTriggerValues());
    }
}
