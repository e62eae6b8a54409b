/*
 * Detects a side-to-side shake from accelerometer readings and raises a static event when one is
 * found. Initialize creates the single instance, which starts the sensor and handles its readings.
 * Each reading's X component, if stronger than the threshold, is recorded by its direction only,
 * in a short history of alternating directions with timestamps. When the history holds four
 * alternating swings, each within half a second of the one before it, the history is cleared and
 * the subscribed handler is called. Initialize must run before anyone subscribes, because the
 * event accessors go through the instance.
 */
using System.Diagnostics.CodeAnalysis;
using System;

namespace GamesHub.ViewModel
{
    using Windows.ApplicationModel.Background;
    using Windows.Foundation;

    using GamesHub.Utility.Services;

    using Microsoft.Devices.Sensors;

    public class AccelerometerManager : IDisposable
    {
        #region Private Fields

        private const string ComponentName = "AccelerometerManager";
        /// <summary>
        /// Compared against the absolute X acceleration, so a swing either way counts.
        /// </summary>
        private const float AccelerometerGThreshold = 1.3f;
        private const int ShakeHistoryLength = 4;

        private static AccelerometerManager instance;

        private Accelerometer accelerometerSensor;
        private EventHandler shakeDetectedEventHandler;        
        /// <summary>
        /// Oldest entry at index 0, newest at the end; a Sign of 0 marks an unfilled slot.
        /// </summary>
        private ShakeHistoryItem[] shakeHistory = new ShakeHistoryItem[ShakeHistoryLength];

        #endregion

        #region Ctors

        protected AccelerometerManager()
        {
            for (int i = 0; i < ShakeHistoryLength; i++)
            {
                // Every slot is filled here, so the shifting and checking code never meets a null
                // entry.
                this.shakeHistory[i] = new ShakeHistoryItem(0);
            }

            // If the sensor fails here, the reading handler may never be attached, and then no
            // shake event fires.
            try
            {
                this.accelerometerSensor = new Accelerometer();
                this.accelerometerSensor.Start();
                this.accelerometerSensor.CurrentValueChanged += this.CurrentAccelerometerValueChanged;
            }
            catch (AccelerometerFailedException)
            {
                // Just assume everything works. 
            }
        }

        #endregion

        #region Public Properties

        public static event EventHandler ShakeDetectedEvent
        {
            add
            {
                // Removing before adding means a handler subscribed twice is still called only
                // once per shake.
                instance.shakeDetectedEventHandler -= value;
                instance.shakeDetectedEventHandler += value;
            }
            remove
            {
                instance.shakeDetectedEventHandler -= value;
            }
        }

        #endregion

        #region Public Methods

        public static void Initialize()
        {
            if (instance == null)
            {
                instance = new AccelerometerManager();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Methods

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.accelerometerSensor != null)
                {
                    // The handler is detached before the sensor is disposed, and the field is set
                    // to null so a second Dispose does nothing.
                    this.accelerometerSensor.CurrentValueChanged -= this.CurrentAccelerometerValueChanged;
                    this.accelerometerSensor.Dispose();
                    this.accelerometerSensor = null;
                }
            }
        }

        #endregion

        #region Private Methods

        private void CurrentAccelerometerValueChanged(object sender, SensorReadingEventArgs<AccelerometerReading> e)
        {
            CheckXAxisAcceleration(e.SensorReading.Acceleration.X);
        }

        private void CheckXAxisAcceleration(float accelerationX)
        {
            if (Math.Abs(accelerationX) > AccelerometerGThreshold)
            {
                this.AddShakeHistoryEntry(Math.Sign(accelerationX));
            }

            if (this.ShakeDetected())
            {
                if (this.shakeDetectedEventHandler != null)
                {
                    this.shakeDetectedEventHandler(null,null);
                }
            }
        }

        private void AddShakeHistoryEntry(int sign)
        {
            // Only a change of direction is recorded, so repeated readings of one swing count
            // once. Entries shift toward index 0, and Copy keeps each entry's original timestamp.
            if (sign != 0 && sign != this.shakeHistory[this.shakeHistory.Length - 1].Sign)
            {
                for (int i = 0; i < ShakeHistoryLength - 1; i++)
                {
                    this.shakeHistory[i].Copy(this.shakeHistory[i + 1]);
                }
                this.shakeHistory[this.shakeHistory.Length - 1].Set(sign);
            }
        }

        private void ResetShakeHistory()
        {
            foreach (var item in this.shakeHistory)
            {
                item.Set(0);
            }
        }

        private bool ShakeDetected()
        {
            // Index 0 is still 0 until four direction changes have been recorded since the last
            // reset.
            if (this.shakeHistory[0].Sign == 0)
            {
                return false;
            }

            for (int i = 1; i < ShakeHistoryLength; i++)
            {
                if (this.shakeHistory[i].Sign == this.shakeHistory[i - 1].Sign)
                {
                    return false;
                }

                // Stopwatch.Frequency is ticks per second, so this is half a second in timestamp
                // ticks.
                long halfSecondTicks = System.Diagnostics.Stopwatch.Frequency / 2;
                if (this.shakeHistory[i].Ticks - this.shakeHistory[i - 1].Ticks > halfSecondTicks)
                {
                    return false;
                }
            }

            // Clearing makes the next shake need four fresh swings. For example, X readings of
            // +1.5, -1.4, +1.6 and -1.35 within half a second of each other give signs [+1, -1,
            // +1, -1], which fires the event once and resets.
            this.ResetShakeHistory();
            return true;
        }

        #endregion

        /// <summary>
        /// A class, so the array's entries are updated in place through Copy and Set rather than
        /// replaced.
        /// </summary>
        private class ShakeHistoryItem
        {
            #region Construction

            public ShakeHistoryItem(int sign)
            {
                this.Set(sign);
            }

            #endregion

            #region Public Properties

            public int Sign { get; private set; }
            public long Ticks { get; private set; }

            #endregion

            #region Public Methods

            public void Copy(ShakeHistoryItem source)
            {
                this.Sign = source.Sign;
                this.Ticks = source.Ticks;
            }

            public void Set(int sign)
            {
                this.Sign = sign;
                // Set always takes a new timestamp, including when ResetShakeHistory clears a slot
                // to 0.
                this.Ticks = System.Diagnostics.Stopwatch.GetTimestamp();
            }

            #endregion
        }

    }
}
