using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Controller
{
    public class PID_Controller
    {
        #region Private member declarations.
        /// <summary>
        /// A new Guid is made for each instance in the constructor; the ID setter can replace it.
        /// </summary>
        private Guid id;
        /// <summary>
        /// Two faceplate types are kept in separate fields, and each gets its own refresh calls at
        /// the end of GetNextCO.
        /// </summary>
        private Faceplate faceplate;
        private PelvaLix.FacePlate facePlate;
        private PelvaLix.ControlLoop masterLoop;
        private Mode mode;
        /// <summary>
        /// Output held in percent of the CO range; CO, COin and GetNextCO scale it back to
        /// engineering units through ScaleCO.
        /// </summary>
        private double co;
        /// <summary>
        /// After GetNextCO this is the filtered measurement in engineering units, not the raw
        /// input.
        /// </summary>
        private double pv;
        private double sp = 50;
        private double pvMin;
        private double coMin;
        private string name = "PID-0000";
        private string description = "PID Controller";
        private string engUnit = "EU";
        private double pvMax = 100;
        private double coMax = 100;
        private CtlDir ctlDir;
        private double kc = 0.5;
        private double ti = 1;
        private double td;
        private double tscan = 1;
        private Algorithm algorithm;
        private double coHighClamp = 100;
        private double coLowClamp;
        /// <summary>
        /// With tf 0, as set in the constructor, both filters pass their input straight through
        /// until Tf or Tspf is raised.
        /// </summary>
        private Filter pvFilter;
        private Filter spFilter;
        private bool pvTracking;
        private SPAction spAction = SPAction.PI_D;
        /// <summary>
        /// Width in PV engineering units; 0 never matches, because the gap test uses a strict
        /// less-than.
        /// </summary>
        private double gapWidth;
        private double gapMultiplier = 0.5;
        private int sigDigits = 4;
        private double pv0, e0, pvf0, pvf1, ef0, ef1, I;
        /// <summary>
        /// The derivative filter time is this fraction of the effective Td; for example, Td 0.2 min
        /// gives tau 0.02 min.
        /// </summary>
        private double derivFilterRatio = 0.1;
        /// <summary>
        /// Set only by Initialize; until then GetNextCO initializes itself on its first call.
        /// </summary>
        private bool initialized;
		private bool pidSetting;
		private bool pidTuning;
        private Alarms alarms;
        #endregion

		
        /// <summary>
        /// The filters must exist before any Tscan, Tf or Tspf setter runs, because those setters
        /// write straight into them.
        /// </summary>
        public PID_Controller()
        {			
            pvFilter = new Filter(0, tscan);
            spFilter = new Filter(0, tscan);
            alarms = new Alarms(this);
            id = Guid.NewGuid();
        }
        /******************************************************/


        // Public properties
        [Browsable(false)]
        public Faceplate Faceplate
        {
            get { return faceplate; }
            set
            {
                // Assigning the same faceplate again, or one that already points here, skips these
                // calls.
                if ((faceplate != null) && (value != faceplate))
                    faceplate.SourceController = null;
                faceplate = value;
                if ((faceplate != null) && (faceplate.SourceController != this))
                    faceplate.SourceController = this;
            }
        }
        [Browsable(false)]
        public PelvaLix.FacePlate FacePlate
        {
            get { return facePlate; }
            set
            {
                // The field changes before the old faceplate is detached, so the old one's call
                // back here finds nothing left to detach.
                PelvaLix.FacePlate old = facePlate;
                facePlate = value;
                if ((old != null) && (value != old))
                    old.Controller = null;
                if ((facePlate != null) && (facePlate.Controller != this))
                    facePlate.Controller = this;
            }
        }
        [Browsable(false)]
        public bool IsInitializing { get { return !initialized; } }
        [Browsable(false)]
        public PelvaLix.ControlLoop MasterLoop
        {
            get { return masterLoop; }
            set
            {
                // The field is set first so UpdateAll sees the new master loop.
                masterLoop = value;
                // The faceplate offers Cascade only while a master loop is set.
                if (facePlate != null)
                    facePlate.UpdateAll();
            }
        }
        [Browsable(false)]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }
        [Browsable(false)]
        public Mode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        [Browsable(false)]
        public bool IsTracking
        {
            // Tracking needs both Manual mode and PV_Tracking; in any other mode the set point is
            // left alone.
            get { return ((mode == Mode.Manual) && (pvTracking)); }
        }
        [Browsable(false)]
        public double CO
        {
            get { return ScaleCO(co); }
            set
            {
                // Outside Manual the written value is dropped, because GetNextCO would overwrite
                // co on the next scan anyway.
                if (mode != Mode.Manual) return;
                if ((value <= coMax) && (value >= coMin))
                {
                    co = NormalizeCO(value);
                    I = GetBumplessI();
                }
            }
        }
        public double COin
        {
            get { return ScaleCO(co); }
            set
            {
                // Unlike CO this applies in any mode, but in a mode other than Manual the next
                // GetNextCO replaces co again.
                if ((value <= coMax) && (value >= coMin))
                {
                    co = NormalizeCO(value);
                    I = GetBumplessI();
                }
            }
        }
        [Browsable(false)]
        public double CO_Internal { get { return ScaleCO(co); } }
        [Browsable(false)]
        public double PV { get { return pv; } set { pv = value; } }
        [Browsable(false)]
        public double SP
        {
            get { return sp; }
            set
            {
                // Values outside PVmin..PVmax are dropped without notice, so the old set point
                // stays.
                if ((value >= pvMin) && (value <= pvMax))
                    sp = value;
            }
        }
        [Browsable(false)]
        public Alarm ActiveAlarm { get { return Alarm.NoAlarm; } }

        #region Basic settings
        [DefaultValue("PID-0000")]
        [Category("1. Basic Settings")]
        [Description("Name of the controller.")]
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                if (faceplate != null)
                    faceplate.Initialize();
            }
        }
        [DefaultValue("PID Controller")]
        [Category("1. Basic Settings")]
        [Description("Description of the controller.")]
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                if (faceplate != null)
                    faceplate.Initialize();
            }
        }
        [DefaultValue("EU")]
        [Category("1. Basic Settings")]
        [Description("Engineering unit of the measurement.")]
        public string EngUnit
        {
            get { return engUnit; }
            set
            {
                engUnit = value;
                if (faceplate != null)
                    faceplate.Initialize();
            }
        }
		public bool pidsetting
		{
			get {return pidSetting;}
			set {pidSetting = value;}
		}
		
		public bool pidtuning
		{
			get {return pidTuning;}
			set {pidTuning = value;}
		}
        [DefaultValue(100.0)]
        [Category("1. Basic Settings")]
        [Description("Highest value the measurement device is calibrated to measure.")]
        public double PVmax
        {
            get { return pvMax; }
            set
            {
                // A value equal to PVmin is dropped, which keeps PVspan from becoming zero in the
                // scaling divisions.
                if (value != pvMin)
                {
                    pvMax = value;
                    alarms.RangeChanged();
                    // The set point is moved inside the new range through the SP setter.
                    if (SP > pvMax)
                        SP = pvMax;
                    if (faceplate != null)
                        faceplate.Initialize();
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("1. Basic Settings")]
        [Description("Lowest value the measurement device is calibrated to measure.")]
        public double PVmin
        {
            get { return pvMin; }
            set
            {
                if (value != pvMax)
                {
                    pvMin = value;
                    alarms.RangeChanged();
                    if (SP < pvMin)
                        SP = pvMin;
                    if (faceplate != null)
                        faceplate.Initialize();
                }
            }
        }
        [Browsable(false)]
        public double COmax { get { return coMax; } }
        [Browsable(false)]
        public double COmin { get { return coMin; } }
        [DefaultValue(CtlDir.Reverse)]
        [Category("1. Basic Settings")]
        [Description("Direction of change in controller output relative to change in process variable.")]
        public CtlDir ControlDirection
        {
            get { return ctlDir; }
            set { ctlDir = value; }
        }
        [DefaultValue(0.5)]
        [Category("1. Basic Settings")]
        [Description("Controller gain.")]
        public double Kc
        {
            get { return kc; }
            set
            {
                if ((value >= 0) &&(value != kc))
                {
                    kc = value;
                    I = GetBumplessI();
                }
            }
        }
        [DefaultValue(1.0)]
        [Category("1. Basic Settings")]
        [Description("Integral time in minutes. Set to zero to turn off integral action.")]
        public double Ti
        {
            get { return ti; }
            set
            {
                if (value >= 0)
                {
                    ti = value;
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("1. Basic Settings")]
        [Description("Derivative time in minutes.")]
        public double Td
        {
            get { return td; }
            set
            {
                if (value >= 0)
                {
                    td = value;
                }
            }
        }

        [DefaultValue(0.5)]
        [Category("1. Basic Settings")]
        [Description("Proportional gain used for the parallel algorithm.")]
        public double Kp
        {
            get { return kc; }
            set
            {
                if (value >= 0)
                {
                    // Kp is the same field as Kc; unlike Kc, setting an equal value still
                    // recomputes I.
                    kc = value;
                    I = GetBumplessI();
                }
            }
        }
        [DefaultValue(1.0)]
        [Category("1. Basic Settings")]
        [Description("Integral gain in 1/minutes used for the parallel algorithm. Set to zero to turn off integral action.")]
        public double Ki
        {
            get { return kc / ti; }
            set
            {
                if (value >= 0)
                {
                    // Ki is stored as an integral time; with Kc 0.5 and Ki 0.25 per minute, Ti
                    // becomes 2 minutes.
                    ti = kc / value;
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("1. Basic Settings")]
        [Description("Derivative time in minutes used for the parallel algorithm.")]
        public double Kd
        {
            get { return kc * td; }
            set
            {
                if (value >= 0)
                {
                    // Kd is stored as a derivative time; with Kc 0.5 and Kd 0.1, Td becomes 0.2
                    // minutes.
                    td = value / kc;
                }
            }
        }
        [Category("1. Basic Settings")]
        [Description("Expand to see options.")]
        public Alarms Alarms { get { return alarms; } }
        #endregion
        #region Advanced settings
        [DefaultValue(Controller.Algorithm.Noninteractive)]
        [Category("2. Advanced Settings")]
        [Description("Control algorithm.")]
        public Algorithm Algorithm
        {
            get { return algorithm; }
            set { algorithm = value; }
        }
        [DefaultValue(1.0)]
        [Category("2. Advanced Settings")]
        [Description("Controller execution interval in seconds.")]
        public double Tscan
        {
            get { return tscan; }
            set
            {
                if (value > 0)
                {
                    tscan = value;
                    // Both filters must step over the same interval as the controller, since they
                    // convert tscan to minutes on their own.
                    pvFilter.Tscan = tscan;
                    spFilter.Tscan = tscan;
                }
            }
        }
        [DefaultValue(100.0)]
        [Category("2. Advanced Settings")]
        [Description("High limit at which to clamp the controller output.")]
        public double CO_HighClamp
        {
            get { return coHighClamp; }
            set
            {
                // The clamp is checked against coMax in engineering units but applied to co in
                // percent through NormalizeCO.
                if (value <= coMax)
                {
                    coHighClamp = value;
                    // An output above the new clamp is pulled down at once instead of waiting for
                    // the next scan.
                    if (co > NormalizeCO(coHighClamp))
                        co = NormalizeCO(coHighClamp);
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("2. Advanced Settings")]
        [Description("Low limit at which to clamp the controller output.")]
        public double CO_LowClamp
        {
            get { return coLowClamp; }
            set
            {
                if (value >= coMin)
                {
                    coLowClamp = value;
                    if (co < NormalizeCO(coLowClamp))
                        co = NormalizeCO(coLowClamp);
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("2. Advanced Settings")]
        [Description("Time constant of measurement filter (1st-order lag filter) in minutes.")]
        public double Tf
        {
            get { return pvFilter.Tf; }
            set
            {
                if (value >= 0)
                    pvFilter.Tf = value;
            }
        }
        [DefaultValue(0.0)]
        [Category("2. Advanced Settings")]
        [Description("Time constant of set point filter (1st-order lag filter) in minutes.")]
        public double Tspf
        {
            get { return spFilter.Tf; }
            set
            {
                if (value >= 0)
                    spFilter.Tf = value;
            }
        }
        [DefaultValue(false)]
        [Category("2. Advanced Settings")]
        [Description("Set to true if set point should track process variable when controller is in manual mode.")]
        public bool PV_Tracking
        {
            get { return pvTracking; }
            set { pvTracking = value; }
        }
        [DefaultValue(SPAction.PI_D)]
        [Category("2. Advanced Settings")]
        [Description("Sets which control modes will respond to set point changes.")]
        public SPAction SP_Action
        {
            get { return spAction; }
            set
            {
                if (spAction != value)
                {
                    spAction = value;
                    I = GetBumplessI();
                }
            }
        }
        [DefaultValue(0.0)]
        [Category("2. Advanced Settings")]
        [Description("If the measurement is within the specified value above or below set point, the controller gain is reduced. GapWidth is specified in same units of measure as the measurement signal.")]
        public double GapWidth
        {
            get { return gapWidth; }
            set
            {
                if (value >= 0)
                {
                    gapWidth = value;
                }
            }
        }
        [DefaultValue(1.0)]
        [Category("2. Advanced Settings")]
        [Description("Multiplier applied to controller gain if measurement is within GapWidth above or below set point.")]
        public double GapMultiplier
        {
            get { return gapMultiplier; }
            set
            {
                // Limited to 0..1, so the gap can only lower the gain, never raise it.
                if ((value >= 0) && (value <= 1.0))
                {
                    gapMultiplier = value;
                }
            }
        }
        [DefaultValue(4)]
        [Category("2. Advanced Settings")]
        [Description("Number of significant digits shown in numeric displays, i.e. 31.41 = 4 digits.")]
        public int SigDigits
        {
            get { return sigDigits; }
            set
            {
                if ((value >= 1) && (value <= 15))
                {
                    sigDigits = value;
                }
            }
        }
        #endregion
        // Private functions and properties
        // Also return normalized value between 0% - 100%
        #region PV_runtime()
        private double NormalizePV(double rawPV) { return (rawPV - pvMin) / PVspan * 100; }
        #endregion

        /// <summary>
        /// With a CO range of 0..100 this is the identity; with 4..20, a value of 12 gives 50%.
        /// </summary>
        private double NormalizeCO(double rawCO) { return (rawCO - coMin) / COspan * 100; }

        /// <summary>
        /// Inverse of NormalizeCO: 50% on a 4..20 range gives 12.
        /// </summary>
        private double ScaleCO(double normCO) { return normCO / 100 * COspan + coMin; }

        [Browsable(false)]
        public double PVspan { get { return pvMax - pvMin; } }

        [Browsable(false)]
        public double COspan { get { return coMax - coMin; } }

        // Interactive applies Kc, Ti and Td in series form, that is as the noninteractive
        // Kc·(Ti+Td)/Ti, Ti+Td and Ti·Td/(Ti+Td); the same values when Ti or Td is 0.
        private bool IsSeries { get { return (algorithm == Algorithm.Interactive) && (ti > 0) && (td > 0); } }
        /// <summary>
        /// With Interactive, Kc 0.5, Ti 1 and Td 0.25, KcN is 0.625, TiN is 1.25 and TdN is 0.2.
        /// </summary>
        private double KcN { get { return IsSeries ? kc * (ti + td) / ti : kc; } }
        private double TiN { get { return IsSeries ? ti + td : ti; } }
        private double TdN { get { return IsSeries ? ti * td / (ti + td) : td; } }
        //*****************************************************


        /// <summary>
        /// Initializes controller to user specified values. All controller parameters should be set
        /// before calling this method.
        /// </summary>
        /// <param name="initPV">Initial process variable.</param>
        /// <param name="initSP">Initial set point.</param>
        /// <param name="initCO">Initial controller output.</param>
        public void Initialize(double initPV, double initSP, double initCO)
        {
            pv = initPV;
            pvFilter.Initialize(initPV);
            sp = initSP;
            spFilter.Initialize(initSP);
            // initCO is taken in engineering units and stored in percent.
            co = NormalizeCO(initCO);
            I = 0;
            // The current error and both history slots start at the same value, so the integral
            // below is bumpless and the first scan's derivative term is zero.
            ef0 = ef1 = e0 = (ctlDir == CtlDir.Direct) ? (sp - pv) / PVspan * 100 : (pv - sp) / PVspan * 100;
            // Scaled PV divides by the span without subtracting PVmin, and Direct negates it so
            // that pTerm under I_PD has the same sign sense as the error.
            pvf0 = pvf1 = pv0 = (ctlDir == CtlDir.Direct) ? (-pv) / PVspan * 100 : (pv) / PVspan * 100;
            // Called after the history is set so that I = co - pTerm; the first automatic output
            // then equals initCO.
            I = GetBumplessI();
            initialized = true;
        }

        /// <summary>
        /// Gets the bumpless value of the integral term with respect to the current process
        /// variable, set point, and controller output.
        /// NOTE: Integral term is normalized to 0% - 100% to match PV and CO.
        /// </summary>
        /// <returns>The value of integral term I.</returns>
        private double GetBumplessI()
        {
            double gain = GetGapGain();
            double td = TdN;
            double mins = tscan / 60;
            double pTerm = (SP_Action == SPAction.I_PD) ? gain * pv0 : gain * e0;
            double dTerm = (spAction == SPAction.PID) ? gain * td / mins * (ef0 - ef1) : gain * td / mins * (pvf0 - pvf1);
            return co - (pTerm + dTerm);
        }

        /// <summary>
        /// Gets the effective controller gain. If the PV is within the specified gap width about
        /// the set point, the nominal gain multiplied by the gap multiplier is returned, otherwise
        /// the nominal gain is returned.
        /// </summary>
        /// <returns>The effective controller gain.</returns>
        private double GetGapGain()
        {
            if (Math.Abs(sp - pv) < gapWidth)
            {
                return KcN * gapMultiplier;
            }
            return KcN;
        }

        /// <summary>
        /// Get the next controller output based on the new process variable.
        /// </summary>
        /// <param name="newPV">Most recent process variable value.</param>
        /// <returns>Next controller output.</returns>
        public double GetNextCO(double newPV)
        {
            // The algorithm's effective times; they stand for the fields in the rest of this method.
            double ti = TiN, td = TdN;

            // Check if controller has been initialized. If not, initialize it.
            if (!initialized) Initialize(newPV, newPV, CO);

            // Apply filter to new PV and store as current PV.
            pv = pvFilter.GetNextOutput(newPV);
            // Alarms are fed the filtered PV, so Tf also delays alarm checks.
            alarms.Input = pv;

            // Update set point if PV tracking is turned on.
            if (IsTracking) sp = pv;

            // In Cascade the set point follows the master loop's CO, mapped from its CO range onto
            // this PV range. Without a master loop Cascade runs as Automatic.
            if ((mode == Mode.Cascade) && (masterLoop != null))
                sp = pvMin + (masterLoop.CO - masterLoop.Controller.COmin) / masterLoop.Controller.COspan * PVspan;

            // The error works on the set point passed through its filter.
            double spf = spFilter.GetNextOutput(sp);

            // Update current error and scaled PV.
            e0 = (ctlDir == CtlDir.Direct) ? (spf - pv) / PVspan * 100 : (pv - spf) / PVspan * 100;
            // Reverse with PV 60, SP 50 and span 100 gives e0 = 10 and pv0 = 60; Direct gives -10
            // and -60.
            pv0 = (ctlDir == CtlDir.Direct) ? (-pv) / PVspan * 100 : (pv) / PVspan * 100;

            // Calculate the rate filter for the derivative term.

            double mins = tscan / 60;
            // ti and td here are the effective values from TiN and TdN, not the fields.
            double tau = derivFilterRatio * td;

            // The history slides before the new filtered values are written, so ef1 and pvf1 hold
            // the previous scan's values.
            ef1 = ef0;
            pvf1 = pvf0;
            // With td 0 the filter is skipped and dTerm is 0 anyway. With td 0.2 min and a 1 s
            // scan, the factor is 1 - exp(-0.833), about 0.57.
            ef0 = (td == 0) ? e0 : (ef1 + (e0 - ef1) * (1 - Math.Exp(-mins / tau)));
            pvf0 = (td == 0) ? pv0 : (pvf1 + (pv0 - pvf1) * (1 - Math.Exp(-mins / tau)));

            // Calculate the effective gain multiplier if PV is within the gap width about set point.
            double gain = GetGapGain();

            // Determine the proportional term based on the desired contoller action.

            double pTerm = (SP_Action == SPAction.I_PD) ? gain * pv0 : gain * e0;

            // Determine the derivative term based on the desired mode.

            double dTerm = (spAction == SPAction.PID) ? gain * td / mins * (ef0 - ef1) : gain * td / mins * (pvf0 - pvf1);

            // Calculate the value of the integral term to produce no disruption when switching
            // from manual to auto modes.
            if (mode == Mode.Manual)
            {
                // In Manual the integral follows the operator's output every scan, so switching to
                // automatic does not bump.
                I = GetBumplessI();
            }
            else if (ti > 0)  // Turn off integral action if ti is zero.
            {
                I += (gain * e0) * mins / ti;

                // Anti-reset windup. Stop integral from increasing further if the sum of the PID
                // terms would exceed the output limits.
                double predictedCO = pTerm + I + dTerm;
                // The step is undone only when the error would push further past a clamp; an error
                // that drives back toward range still integrates.
                if ((predictedCO > NormalizeCO(coHighClamp)) && (e0 > 0) ||
                    (predictedCO < NormalizeCO(coLowClamp)) && (e0 < 0))
                {
                    I -= (gain * e0) * mins / ti;
                }
            }

            // In Manual, co keeps whatever CO or COin last set.
            if (mode != Mode.Manual)
            {
                // The sum is in percent and is clamped against the clamps converted to percent.
                co = pTerm + I + dTerm;

                // CO high limit
                if (co > NormalizeCO(coHighClamp)) co = NormalizeCO(coHighClamp);

                // CO low limit
                if (co < NormalizeCO(coLowClamp)) co = NormalizeCO(coLowClamp);
            }

            // Refresh the faceplate if one is attached.
            if (faceplate!=null) faceplate.RefreshFaceplate();
            // The set point sent here is the unfiltered sp, which may have just been replaced by
            // tracking or cascade.
            if (facePlate != null)
            {
                facePlate.UpdatePV(pv);
                facePlate.UpdateSP(sp);
                facePlate.UpdateCO(CO);
                facePlate.UpdateMode(mode);
            }
            // Returned in CO engineering units, scaled back from the percent held in co.
            return CO;
        }
    }
    #region LoopData class.
    /// <summary>
    /// Keeps PV, CO, SP and error series that share one timestamp for each sample.
    /// </summary>
    internal class LoopData
    {
        public TimeSeries PvSeries, CoSeries, SpSeries, ErrSeries;

        public LoopData()
        {
            PvSeries = new TimeSeries();
            CoSeries = new TimeSeries();
            SpSeries = new TimeSeries();
            ErrSeries = new TimeSeries();
        }

        public void Add(DateTime dt, double pv, double co, double sp)
        {
            lock(this)
            {
                PvSeries.Add(dt, pv);
                CoSeries.Add(dt, co);
                SpSeries.Add(dt, sp);
                // The error is stored as SP minus PV in engineering units, whatever the control
                // direction.
                ErrSeries.Add(dt, sp - pv);
            }
        }

        /// <summary>
        /// Count, SamplingInterval and TimeSpanned read only the PV series, which relies on all
        /// four having the same length.
        /// </summary>
        public int Count { get { return PvSeries.Count; } }

        public TimeSpan SamplingInterval { get { return PvSeries.SamplingInterval; } }

        public TimeSpan TimeSpanned { get { return PvSeries.TimeSpanned; } }

        public double[] GetPvData()
        {
            // A series can be null after Clone copies a null one; the getter then returns null
            // instead of an array.
            if (PvSeries!=null)
                return PvSeries.GetValuesArray();
            return null;
        }

        public double[] GetPvData(DateTime startTime, DateTime endTime)
        {
            if (PvSeries!=null)
                return PvSeries.GetValuesArray(startTime,endTime);
            return null;
        }

        public double[] GetCoData()
        {
            if (CoSeries!=null)
                return CoSeries.GetValuesArray();
            return null;
        }

        public double[] GetCoData(DateTime startTime, DateTime endTime)
        {
            if (CoSeries!=null)
                return CoSeries.GetValuesArray(startTime,endTime);
            return null;
        }

        public double[] GetSpData()
        {
            if (SpSeries!=null)
                return SpSeries.GetValuesArray();
            return null;
        }

        public double[] GetSpData(DateTime startTime, DateTime endTime)
        {
            if (SpSeries!=null)
                return SpSeries.GetValuesArray(startTime,endTime);
            return null;
        }

        public double[] GetErrData()
        {
            if (ErrSeries!=null)
                return ErrSeries.GetValuesArray();
            return null;
        }

        public double[] GetErrData(DateTime startTime, DateTime endTime)
        {
            if (ErrSeries!=null)
                return ErrSeries.GetValuesArray(startTime,endTime);
            return null;
        }

        public LoopData Clone()
        {
            lock(this)
            {
                LoopData temp = new LoopData();
                // Each series is copied through its own Clone, and a null series stays null in the
                // copy.
                if (PvSeries!=null) temp.PvSeries = PvSeries.Clone();
                else temp.PvSeries = null;
                if (CoSeries!=null) temp.CoSeries = CoSeries.Clone();
                else temp.CoSeries = null;
                if (SpSeries!=null) temp.SpSeries = SpSeries.Clone();
                else temp.SpSeries = null;
                if (ErrSeries!=null) temp.ErrSeries = ErrSeries.Clone();
                else temp.ErrSeries = null;
                return temp;
            }
        }

        public void TrimData(int startIndex, int length)
        {
            lock(this)
            {
                // Each series is replaced by the result of its own Trim, using the same start
                // index and length for all four so they stay aligned.
                if (PvSeries!=null) PvSeries = PvSeries.Trim(startIndex,length);
                if (CoSeries!=null) CoSeries = CoSeries.Trim(startIndex,length);
                if (SpSeries!=null) SpSeries = SpSeries.Trim(startIndex,length);
                if (ErrSeries!=null) ErrSeries = ErrSeries.Trim(startIndex,length);
            }
        }
    }
    #endregion
}
