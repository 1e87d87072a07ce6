/*
 * Classifies one process value against four optional alarm levels, from low-low to high-high, and
 * applies a dead band so that an active alarm does not flicker. The Input setter stores each new
 * value and recomputes the active alarm at once. The trigger setters disable any level at or
 * beyond the controller's PV limits and ignore values that would break the order lolo < lo < hi <
 * hihi. RangeChanged applies the same limit rule after the PV range changes. A NaN trigger means
 * that level is disabled, because every comparison with NaN is false.
 */
using System.Timers;
using ZedGraph;
using System.ComponentModel;

namespace Controller
{
    public enum Alarm { LoLo, Lo, NoAlarm, Hi, HiHi };

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Alarms
    {
        /// <summary>
        /// NaN means disabled. A disabled level can never match in CalcAlarm and never blocks
        /// another setter's ordering check.
        /// </summary>
        private double hihiTrigger = double.NaN;
        private double hiTrigger = double.NaN;
        private double loTrigger = double.NaN;
        private double loloTrigger = double.NaN;
        private double currentValue, deadBand;
        private Alarm activeAlarm = Alarm.NoAlarm;
        PID_Controller controller;

        public Alarms(PID_Controller controller)
        {
            this.controller = controller;
            // The dead band starts at 0.5% of the PV span, so a span of 200 gives 1.0.
            deadBand = .005 * controller.PVspan;
        }

        [Browsable(false)]
        public Alarm ActiveAlarm
        {
            get
            {
                return activeAlarm;
            }
        }

        [Browsable(false)]
        public bool HasAlarms
        {
            get
            {
                // This is true once at least one level holds a real number.
                return (! double.IsNaN(hihiTrigger) ||
                        ! double.IsNaN(hiTrigger) ||
                        ! double.IsNaN(loTrigger) ||
                        ! double.IsNaN(loloTrigger));
            }
        }

        /// <summary>
        /// The checks run in priority order LoLo, Lo, HiHi, Hi, and the first match wins. An active
        /// level stays on until the value clears its trigger by more than the dead band. For
        /// example, with lo=20, a dead band of 1 and Lo active, a value of 20.5 gives 19.5 &lt; 20,
        /// so Lo holds. A value of 21.2 gives 20.2, so the state falls through to NoAlarm.
        /// </summary>
        private void CalcAlarm()
        {
            // First, turn on alarms
            if (currentValue <= loloTrigger ||
               (activeAlarm == Alarm.LoLo && (currentValue - deadBand) < loloTrigger))
            {
                activeAlarm = Alarm.LoLo;
            }
            else if (currentValue <= loTrigger ||
                    (activeAlarm == Alarm.Lo && (currentValue - deadBand) < loTrigger))
            {
                activeAlarm = Alarm.Lo;
            }
            else if (currentValue >= hihiTrigger ||
                    (activeAlarm == Alarm.HiHi && (currentValue + deadBand) > hihiTrigger))
            {
                activeAlarm = Alarm.HiHi;
            }
            else if (currentValue >= hiTrigger ||
                    (activeAlarm == Alarm.Hi && (currentValue + deadBand) > hiTrigger))
            {
                activeAlarm = Alarm.Hi;
            }
            else
            {
                activeAlarm = Alarm.NoAlarm;
            }
        }

        // If the user changes the PV span, some of our alarms might now be outside the new
        // span.  Therefore, set those triggers to NaN and return true.
        public bool RangeChanged()
        {
            // The test uses >= and <=, so a trigger sitting exactly on PVmin or PVmax is cleared,
            // the same as in the setters.
            bool isRangeChanged = false;
            double[] triggerValues = GetTriggerValues();

            for (int i = 0; i < triggerValues.Length; i++)
            {
                double val = triggerValues[i];
                if (val >= controller.PVmax || val <= controller.PVmin)
                {
                    triggerValues[i] = double.NaN;
                    isRangeChanged = true;
                }
            }
            if (isRangeChanged)
                SetTriggerValues(triggerValues);
            return isRangeChanged;
        }

        public double[] GetTriggerValues()
        {
            // The array order is lolo, lo, hi, hihi, which is the order SetTriggerValues reads. A
            // new array is built on each call, so callers may change it freely.
            double[] triggerValues = { loloTrigger, loTrigger, hiTrigger, hihiTrigger };
            return triggerValues;
        }

        public void SetTriggerValues(double[] triggerValues)
        {
            // This does no range or ordering check. The array needs at least four elements.
            loloTrigger = triggerValues[0];
            loTrigger = triggerValues[1];
            hiTrigger = triggerValues[2];
            hihiTrigger = triggerValues[3];
        }

        [Browsable(false)]
        public double Input
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                // The alarm state changes only here. Changing a trigger or the dead band takes
                // effect at the next input.
                CalcAlarm();
            }
        }

        [DefaultValue(.5), Description("Alarm dead band in engineering units.")]
        public double DeadBand
        {
            get
            {
                return deadBand;
            }
            set
            {
                deadBand = value;
                if (controller.Faceplate != null)
                    controller.Faceplate.RefreshFaceplate();
            }
        }

        [Description("High High Trigger Value."), DefaultValue(double.NaN)]
        public double HiHiTrigger
        {
            get
            {
                return hihiTrigger;
            }
            set
            {
                // Outside range
                if (value <= controller.PVmin || value >= controller.PVmax)
                {
                    // A value at or beyond the PV limits disables the level instead of being
                    // rejected. Assigning NaN also ends up here, because NaN fails every test in
                    // this setter.
                    hihiTrigger = double.NaN;
                }

                // Inside range but not higher than other triggers
                else if (value <= loloTrigger || value <= loTrigger || value <= hiTrigger)
                {
                    // A rejected value leaves the trigger unchanged and skips faceplate
                    // initialization. With lo=20 and hi=80, setting 70 is ignored.
                    return;
                }
                else
                    hihiTrigger = value;

                if (controller.Faceplate != null)
                    controller.Faceplate.Initialize();
            }
        }

        [Description("High Trigger Value."), DefaultValue(double.NaN)]
        public double HiTrigger
        {
            get
            {
                return hiTrigger;
            }
            set
            {
                // Outside range
                if (value <= controller.PVmin || value >= controller.PVmax)
                {
                    // A value at or beyond the limits, or NaN, disables the high level.
                    hiTrigger = double.NaN;
                }

                // Inside range but not between the low triggers and the high high trigger
                else if (value <= loloTrigger || value <= loTrigger || value >= hihiTrigger)
                {
                    // The value must lie above both low levels and below high-high. Disabled
                    // levels impose no bound.
                    return;
                }
                else
                    hiTrigger = value;

                if (controller.Faceplate != null)
                    controller.Faceplate.Initialize();
            }
        }

        [Description("Low Trigger Value."), DefaultValue(double.NaN)]
        public double LoTrigger
        {
            get
            {
                return loTrigger;
            }
            set
            {
                // Outside range
                if (value <= controller.PVmin || value >= controller.PVmax)
                {
                    // A value at or beyond the limits, or NaN, disables the low level.
                    loTrigger = double.NaN;
                }

                // Inside range but not between the low low trigger and the high triggers
                else if (value <= loloTrigger || value >= hiTrigger || value >= hihiTrigger)
                {
                    // With lolo=10 and hi=80, a value of 5 is ignored and so is 85.
                    return;
                }
                else
                    loTrigger = value;

                if (controller.Faceplate != null)
                    controller.Faceplate.Initialize();
            }
        }

        [Description("Low Low Trigger Value."), DefaultValue(double.NaN)]
        public double LoLoTrigger
        {
            get
            {
                return loloTrigger;
            }
            set
            {
                // Outside range
                if (value <= controller.PVmin || value >= controller.PVmax)
                {
                    // A value at or beyond the limits, or NaN, disables the low-low level.
                    loloTrigger = double.NaN;
                }

                // Inside range but not lower than other triggers
                else if (value >= loTrigger || value >= hiTrigger || value >= hihiTrigger)
                {
                    // The value must lie below every enabled higher level, otherwise it is
                    // ignored.
                    return;
                }
                else
                    loloTrigger = value;

                if (controller.Faceplate != null)
                    controller.Faceplate.Initialize();
            }
        }
    }
}
