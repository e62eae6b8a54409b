namespace Toolkit.Common
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Trace service.
    /// </summary>
    public static class TraceService
    {
        /// <summary>
        /// Name of the file to write logs to.
        /// </summary>
        private const string LogFileName = "XboxLiveApp.log";

        /// <summary>
        /// Limit of messages output in one batch when buffering to a file.
        /// </summary>
        private const int TraceBufferSize = 5120;

        /// <summary>
        /// Current trace level.
        /// </summary>
        private static TraceLevel currentTraceLevel = TraceLevel.Error;

        /// <summary>
        /// Buffer for logged trace messages. Good for about 50 perf log 
        /// statements (an extra 20 for other messages)
        /// </summary>
        private static StringBuilder traceBuffer = new StringBuilder(TraceBufferSize + 200);

        /// <summary>
        /// Object to lock around accesses to the debug log.
        /// </summary>
        private static object debugLock = new object();

        /// <summary>
        /// Performance
        /// </summary>
        private static Performance perf = new Performance();

        /// <summary>
        /// Event raised when a trace event is generated
        /// </summary>
        public static event EventHandler<TraceEventArgs> Trace;

        /// <summary>
        /// Gets trace performance.
        /// </summary>
        public static Performance Perf
        {
            get
            {
                return perf;
            }
        }

        /// <summary>
        /// Gets or sets the trace level to output.
        /// </summary>
        public static TraceLevel CurrentTraceLevel
        {
            get
            {
                return currentTraceLevel;
            }

            set
            {
                currentTraceLevel = value;
            }
        }

        /// <summary>
        /// Logs an unhandled application exceptions.
        /// </summary>
        /// <param name="componentName">Component where error occurred.</param>
        /// <param name="ex">Exception</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Toolkit.Common.IDebugTraceProvider.WriteUnhandledExceptionTrace(System.String)", Justification = "These are debug strings.")]
        public static void LogUnhandledException(string componentName, Exception ex)
        {
            if (ex != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(componentName + " /////////////////////////////   EXCEPTION! //////////////////// ");
                stringBuilder.AppendLine(componentName + " Message: " + ex.ToString());
                stringBuilder.AppendLine(componentName + " StackTrace: " + ex.StackTrace);
                stringBuilder.AppendLine(componentName + " Type: " + ex.GetType().ToString());
                stringBuilder.AppendLine(componentName + " Details: \r\n" + ex.Message);
                stringBuilder.AppendLine(componentName + " /////////////////////////////   EXCEPTION! //////////////////// ");

                string error = stringBuilder.ToString();

                // The debug provider is optional, but the trace event below is raised in every
                // case.
                if (Container.Instance.CanResolve<IDebugTraceProvider>())
                {
                    Container.Instance.Resolve<IDebugTraceProvider>().WriteError(error);
                }

                // so we can output it to a file if necessary
                RaiseTraceEvent(new TraceEventArgs(TraceLevel.Error, componentName, error));
            }
        }

        /// <summary>
        /// Writes a message to the current trace log and outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="traceMessage">Message to write to trace log.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, string traceMessage)
        {
            WriteLine(traceLevel, componentName, traceMessage, true);
        }

        /// <summary>
        /// Writes a message to the current trace log and optionally outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="traceMessage">Message to write to trace log.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, string traceMessage, bool outputToFile)
        {
            // Subscribers get every message, whatever its level; the level check applies only to
            // file output.
            RaiseTraceEvent(new TraceEventArgs(traceLevel, componentName, traceMessage));

            if (ShouldWriteTrace(traceLevel))
            {
                OutputMessage(componentName, traceMessage, false, outputToFile);
            }
        }

        /// <summary>
        /// Writes a string formatted message to the current trace log and outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="valueList">Strings that are concatenated together to write to trace log.</param>
        [System.Diagnostics.Conditional("AUTOMATION")]
        [System.Diagnostics.Conditional("DEBUG")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, params string[] valueList)
        {
            WriteLine(traceLevel, componentName, true, valueList);
        }

        /// <summary>
        /// Writes a string formatted message to the current trace log and optionally outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        /// <param name="valueList">Strings that are concatenated together to write to trace log.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, bool outputToFile, params string[] valueList)
        {
            RaiseTraceEvent(new TraceEventArgs(traceLevel, componentName, valueList));

            if (ShouldWriteTrace(traceLevel))
            {
                WriteLineHelper(componentName, outputToFile, valueList);
            }
        }

        /// <summary>
        /// Writes a string formatted message to the current trace log and outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="valueList">Strings that are concatenated together to write to trace log.</param>
        [System.Diagnostics.Conditional("AUTOMATION")]
        [System.Diagnostics.Conditional("DEBUG")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, params object[] valueList)
        {
            WriteLine(traceLevel, componentName, true, valueList);
        }

        /// <summary>
        /// Writes a string formatted message to the current trace log and optionally outputs to file.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        /// <param name="valueList">Strings that are concatenated together to write to trace log.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void WriteLine(TraceLevel traceLevel, string componentName, bool outputToFile, params object[] valueList)
        {
            RaiseTraceEvent(new TraceEventArgs(traceLevel, componentName, valueList));

            if (ShouldWriteTrace(traceLevel))
            {
                WriteLineHelper(componentName, outputToFile, valueList);
            }
        }

        /// <summary>
        /// Logs an unhandled application exceptions.
        /// </summary>
        /// <param name="componentName">Component where error occurred.</param>
        /// <param name="ex">Exception</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void LogException(string componentName, Exception ex)
        {
        }

        /// <summary>
        /// Logs an exceptions.
        /// </summary>
        /// <param name="componentName">Component where error occurred.</param>
        /// <param name="ex">Exception</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.Conditional("AUTOMATION")]
        public static void LogException(string componentName, Exception ex, bool outputToFile)
        {
        }

        /// <summary>
        /// Flushes the trace buffer to file.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Toolkit.Common.TraceService.OutputMessage(System.String,System.String,System.Boolean,System.Boolean)", Justification = "Debug strings")]
        public static void FlushBuffer()
        {
            // We need to flush the pending output to file (if any).
            // We call OutputMessage with 'true' to force the flush.
            OutputMessage(
                "TraceService", "Forcing trace buffer to commit.", true, true);
        }

        /// <summary>
        /// Helper method to process the message that needs to be traced.
        /// </summary>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        /// <param name="stringList">Strings that are concatenated together to write to trace log.</param>
        private static void WriteLineHelper(string componentName, bool outputToFile, params string[] stringList)
        {
            string message = null;

            if (stringList != null)
            {
                message = string.Concat(stringList);
            }

            OutputMessage(componentName, message, false, outputToFile);
        }

        /// <summary>
        /// Helper method to process the message that needs to be traced.
        /// </summary>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        /// <param name="objectList">Strings that are concatenated together to write to trace log.</param>
        private static void WriteLineHelper(string componentName, bool outputToFile, params object[] objectList)
        {
            string message = null;

            if (objectList != null)
            {
                message = string.Concat(objectList);
            }

            OutputMessage(componentName, message, false, outputToFile);
        }
        

        /// <summary>
        /// Outputs a message to file if requested (writes to buffer or to disk 
        /// depending on configuration).
        /// </summary>
        /// <param name="componentName">Component creating the message.</param>
        /// <param name="message">Message to write out.</param>
        /// <param name="forceFlush">True to force a write to disk to commit any existing buffer.</param>
        /// <param name="outputToFile">True to output the message to the log file.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "debug only")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "forceFlush", Justification = "debug only")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Toolkit.Common.TraceMessageEventArgs.#ctor(System.String)", Justification = "Debug strings")]
        private static void OutputMessage(string componentName, string message, bool forceFlush, bool outputToFile)
        {
            // The invariant "G" format keeps timestamps in the log file the same whatever the
            // device culture.
            string fullMessage = DateTime.Now.ToString("G", CultureInfo.InvariantCulture)
                + " " + componentName + "> " + message;

            if (outputToFile)
            {
                try
                {
                    // We often call the debug output before testing for a bad state.
                    // If the data isn't ready, hold onto the data until the 
                    // next call with a good state.
                    bool isContainerReady = Container.Instance != null && Container.Instance.CanResolve<ICacheManager>();

                    lock (debugLock)
                    {
                        // Each line is appended before the size check, so one flush can write more
                        // than 5120 characters.
                        traceBuffer.AppendFormat(CultureInfo.InvariantCulture, "{0}\r\n", fullMessage);

                        if (isContainerReady)
                        {
                            // Writes are batched: the file is touched only on a forced flush or
                            // once the buffer reaches 5120 characters.
                            if (forceFlush || traceBuffer.Length >= TraceBufferSize)
                            {
                                string value = traceBuffer.ToString();
                                // The buffer is cleared before AppendText, so if the write throws,
                                // those lines are lost rather than retried.
                                traceBuffer.Length = 0;

                                Container.Instance.CacheManager().AppendText(LogFileName, value);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Swallow exceptions because we can't disable tracing in a service, 
                    // and exceptions from the cache manager when contention is high 
                    // shouldn't cause issues.
                }
            }
        }

        /// <summary>
        /// Determines whether trace should be written at the specified level.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <returns>True if trace should be written.</returns>
        private static bool ShouldWriteTrace(TraceLevel traceLevel)
        {
            // Lower levels are more severe. The default is Error, so only messages at Error or
            // lower pass.
            return traceLevel <= currentTraceLevel;
        }

        /// <summary>
        /// Raises the TraceEvent as well as outputting to the console.
        /// </summary>
        /// <param name="eventArgs">Event args with message.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Toolkit.Common.IDebugTraceSender.SendMessage(System.String)", Justification = "Debug only")]
        private static void RaiseTraceEvent(TraceEventArgs eventArgs)
        {
            if (Container.Instance.CanResolve<IDebugTraceSender>())
            {
                Container.Instance.Resolve<IDebugTraceSender>().SendMessage(eventArgs.Component + "> " + eventArgs.Message);
            }

            // Copying the delegate avoids a null call if the last subscriber detaches between the
            // check and the call.
            EventHandler<TraceEventArgs> localEvent = Trace;
            if (localEvent != null)
            {
                // Handlers get a null sender because the service is static.
                localEvent(null, eventArgs);
            }
        }
    }
}
