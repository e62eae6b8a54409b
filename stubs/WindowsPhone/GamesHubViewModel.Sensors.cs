// Stands in for the Windows Phone platform's Microsoft.Devices.Sensors accelerometer (used by
// GamesHub.ViewModel's AccelerometerManager for shake detection). There is no sensor here: a
// reading arrives only when the host moves the phone (Move); a disposed accelerometer refuses to
// start.
namespace Microsoft.Devices.Sensors
{
    using System;
    using System.Collections.Generic;
    using System.Numerics;

    /// <summary>
    /// Thrown when the accelerometer cannot be started.
    /// </summary>
    public class AccelerometerFailedException : Exception
    {
        public AccelerometerFailedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// One accelerometer reading, in g.
    /// </summary>
    public struct AccelerometerReading
    {
        public AccelerometerReading(Vector3 acceleration)
        {
            this.Acceleration = acceleration;
        }

        public Vector3 Acceleration { get; private set; }
    }

    /// <summary>
    /// Carries a sensor reading.
    /// </summary>
    public class SensorReadingEventArgs<T> : EventArgs
    {
        public SensorReadingEventArgs(T sensorReading)
        {
            this.SensorReading = sensorReading;
        }

        public T SensorReading { get; private set; }
    }

    /// <summary>
    /// The accelerometer; CurrentValueChanged would carry each reading while it is started.
    /// </summary>
    public sealed class Accelerometer : IDisposable
    {
        private static readonly List<Accelerometer> Started = new List<Accelerometer>();

        private bool disposed;

        public event EventHandler<SensorReadingEventArgs<AccelerometerReading>> CurrentValueChanged;

        public void Start()
        {
            if (this.disposed)
            {
                throw new AccelerometerFailedException("The accelerometer has been disposed.");
            }

            lock (Started)
            {
                Started.Add(this);
            }
        }

        public void Dispose()
        {
            this.disposed = true;
            lock (Started)
            {
                Started.Remove(this);
            }
        }

        /// <summary>Host side: the phone is moved; each started accelerometer reports the reading.</summary>
        public static void Move(Vector3 acceleration)
        {
            Accelerometer[] started;
            lock (Started)
            {
                started = Started.ToArray();
            }

            foreach (Accelerometer accelerometer in started)
            {
                EventHandler<SensorReadingEventArgs<AccelerometerReading>> handler = accelerometer.CurrentValueChanged;
                if (handler != null)
                {
                    handler(accelerometer, new SensorReadingEventArgs<AccelerometerReading>(new AccelerometerReading(acceleration)));
                }
            }
        }
    }
}
