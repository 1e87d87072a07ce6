using System;
using System.Collections;
using ZedGraph;

namespace Controller
{
    /// <summary>
    /// A value type, so copying a Sample copies its timestamp and value.
    /// </summary>
    public struct Sample
    {
        public DateTime Timestamp;
        public double Value;

        public Sample(DateTime timestamp, double value)
        {
            Timestamp = timestamp;
            Value = value;
        }
    }

    /// <summary>
    /// A series of double values, each with the DateTime at 
    /// which it was obtained.  
    /// </summary>
    public class TimeSeries
    {
        // The samples..
        private ArrayList list;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public TimeSeries()
        {
            list = new ArrayList();
        }

        public TimeSeries(ArrayList newList)
        {
            // The given list is used as is, not copied, so later changes to it show in this
            // series.
            list = newList;
        }

        /// <summary>
        /// Constructs new array based on the specificed array
        /// of Samples.
        /// </summary>
        /// <param name="samples"></param>
        public TimeSeries(Sample[] samples) : this()
        {
            // Stores copies of each Sample in a new list.
            lock (this)
            {
                foreach (Sample sample in samples)
                {
                    Add(sample);
                }
            }
        }

        /// <summary>
        /// Add another value to the time series
        /// </summary>
        /// <param name="timestamp">Timestamp for the value</param>
        /// <param name="value">Double value to add</param>
        public void Add(DateTime timestamp, double value)
        {
            Sample sample = new Sample(timestamp, value);
            lock (this)
            {
                list.Add(sample);
            }
        }

        /// <summary>
        /// Overloaded add method to add an entire Sample
        /// </summary>
        /// <param name="sample"></param>
        public void Add(Sample sample)
        {
            lock (this)
            {
                list.Add(sample);
            }
        }

        /// <summary>
        /// Returns the sample at an index.  
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Sample this[int index]
        {
            get
            {
                return (Sample)list[index];
            }
        }

        /// <summary>
        /// How many items in the collection?
        /// </summary>
        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        /// <summary>
        /// Return timestamps as a C# DateTime array
        /// </summary>
        public DateTime[] GetTimestampsArray()
        {
            lock (this)
            {
                DateTime[] timestamps = new DateTime[Count];
                for (int i = 0; i < Count; ++i)
                {
                    timestamps[i] = this[i].Timestamp;
                }
                return timestamps;
            }
        }

        /// <summary>
        /// Return timestamps as a C# OADate double array
        /// </summary>
        public double[] GetOADatesArray()
        {
            lock (this)
            {
                double[] timestamps = new double[Count];
                for (int i = 0; i < Count; ++i)
                {
                    timestamps[i] = this[i].Timestamp.ToOADate();
                }
                return timestamps;
            }
        }

        /// <summary>
        /// Return values as a C# double array
        /// </summary>
        public double[] GetValuesArray()
        {
            lock (this)
            {
                double[] values = new double[Count];
                for (int i = 0; i < Count; ++i)
                {
                    values[i] = this[i].Value;
                }
                return values;
            }
        }

        /// <summary>
        /// Return values from a given starting time until a given end time as
        /// an array of doubles
        /// </summary>
        public double[] GetValuesArray(DateTime startTime, DateTime endTime)
        {
            lock (this)
            {
                // Get the indexes corresponding to both times
                int start = GetIndexOf(startTime);
                int end = GetIndexOf(endTime);

                // Put the required values in an array
                ArrayList value = new ArrayList();

                // Both ends are inclusive, using the nearest indexes. Example: 11 samples at 0 to
                // 10 s with a range of 2.4 to 5.6 s return indexes 2 to 6.
                for (int i = start; i <= end; i++)
                {
                    value.Add(this[i].Value);
                }
                return (double[]) value.ToArray(typeof(double));
            }
        }

        /// <summary>
        /// Given a DateTime value, return an integer that is:
        ///   - 0 if the specified time is <= the earliest point in the series.
        ///   - Count-1 if the specified time is >= the latest point in the series.
        ///   - Otherwise, the index of the element of the series which is closest (in
        ///     the oa-date sense) to the specified time.
        /// This implicitly assumes the DateTimes are evenly-spaced.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public int GetIndexOf(DateTime dateTime)
        {
            lock (this)
            {
                if (Count == 0)
                {
                    throw new InvalidOperationException(
                        "Cannot get the index of an element in a zero-length TimeSeries");
                }

                double startTimeOa = StartTime.ToOADate();
                double endTimeOa = EndTime.ToOADate();
                double timeOa = dateTime.ToOADate();
                // This linear interpolation is right only for evenly spaced samples. Example: 11
                // samples over 0 to 10 s and a time of 4.4 s give 4.4, which rounds to index 4.
                double fractionalIndex = (timeOa - startTimeOa) / (endTimeOa - startTimeOa) * (Count - 1);
                int index = (int)Math.Round(fractionalIndex);
                if (index < 0)
                {
                    index = 0;
                }
                if (index > Count - 1)
                {
                    index = Count - 1;
                }
                return index;
            }
        }

        /// <summary>
        /// Get rid of the time series.
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                list.Clear();
            }
        }

        /// <summary>
        /// Get the sampling interval of the time series, i.e., the time between
        /// successive values.  We assume the timestamps are evenly-spaced.  To avoid
        /// problems in which the first sample near midnight, we compute this
        /// as TimeSpan / (Count-1).  An exception is thrown if Count < 2.
        /// </summary>
        public TimeSpan SamplingInterval
        {
            get
            {
                lock (this)
                {
                    if (Count < 2)
                    {
                        throw new Exception("Cannot determine the sampling interval of a zero-length time series");
                    }
                    // Example: 10 s spanned by 11 samples gives 1 s.
                    return new TimeSpan(TimeSpanned.Ticks / (Count - 1));
                }
            }
        }

        /// <summary>
        /// Get the total amount of time for which this series has data, i.e., the
        /// difference between the last time and the first time.  Last - first.
        /// Returns TimeSpan.Zero if Count is <= 1.
        /// </summary>
        public TimeSpan TimeSpanned
        {
            get
            {
                lock (this)
                {
                    if (Count < 2)
                    {
                        return TimeSpan.Zero;
                    }
                    return this[Count - 1].Timestamp - this[0].Timestamp;
                }
            }
        }

        /// <summary>
        /// This is the time of the EARLIEST sample in the series
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                lock (this)
                {
                    if (Count == 0)
                    {
                        throw new Exception("Cannot determine the start time of a zero-length time series");
                    }
                    return this[0].Timestamp;
                }
            }
        }

        /// <summary>
        /// This is the time of the LATEST sample in the series.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                lock (this)
                {
                    if (Count == 0)
                    {
                        throw new Exception("Cannot determine the end time of a zero-length time series");
                    }
                    return this[Count - 1].Timestamp;
                }
            }
        }

        /// <summary>
        /// Return a PointPairList for this series.  Valuable when we want to graph the series.
        /// Better than using the version of GetValuesArray that takes no arguments because this
        /// version takes the DateTimes into account.
        /// </summary>
        public PointPairList GetPointPairList()
        {
            lock (this)
            {
                PointPairList pl = new PointPairList();
                // The list is copied to an array first, so the loop works on a snapshot.
                foreach (Sample sample in list.ToArray(typeof(Sample)))
                {
                    pl.Add(sample.Timestamp.ToOADate(), sample.Value);
                }
                return pl;
            }
        }

        /// <summary>
        /// Trim this TimeSeries down to the region given by startIndex and length.
        /// Returns a new TimeSeries holding the samples of that region.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public TimeSeries Trim(int startIndex, int length)
        {
            lock (this)
            {
                // Throws unless startIndex and startIndex + length lie within the series.
                if (startIndex < 0 || startIndex + length > Count)
                {
                    throw new ArgumentOutOfRangeException("Start index and/or length out of range.");
                }

                ArrayList al = new ArrayList();
                for (int i = 0; i < length; ++i)
                {
                    al.Add(list[startIndex + i]);
                }

                // The new list holds the same Sample values, so it is independent of this series.
                return new TimeSeries(al);
            }
        }

        /// <summary>
        /// Creates a new TimeSeries whose samples are identical to this one,
        /// but which is independent of this one.
        /// </summary>
        /// <returns></returns>
        public TimeSeries Clone()
        {
            lock (this)
            {
                // ToArray unboxes each Sample into the array, so the clone shares no list with
                // this series.
                Sample[] samples = (Sample[])list.ToArray(typeof(Sample));
                return new TimeSeries(samples);
            }
        }
    }
}
