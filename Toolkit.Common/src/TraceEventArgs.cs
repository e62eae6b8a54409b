namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Tracing event type.
    /// </summary>
    public class TraceEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the TraceEventArgs class.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="component">Component who generate the trace event.</param>
        /// <param name="message">Trace message.</param>
        public TraceEventArgs(TraceLevel traceLevel, string component, string message)
        {
            this.TraceLevel = traceLevel;
            this.Component = component;
            this.Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the TraceEventArgs class.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="component">Component who generate the trace event.</param>
        /// <param name="stringList">Trace message.</param>
        public TraceEventArgs(TraceLevel traceLevel, string component, params string[] stringList)
        {
            this.TraceLevel = traceLevel;
            this.Component = component;

            // A null array leaves Message null; string.Concat already treats null elements as
            // empty.
            if (stringList != null)
            {
                this.Message = string.Concat(stringList);
            }
        }

        /// <summary>
        /// Initializes a new instance of the TraceEventArgs class.
        /// </summary>
        /// <param name="traceLevel">Trace level.</param>
        /// <param name="component">Component who generate the trace event.</param>
        /// <param name="objectList">Trace message.</param>
        public TraceEventArgs(TraceLevel traceLevel, string component, params object[] objectList)
        {
            // Calls with params and non-string arguments resolve to this overload, so each object
            // is turned into text with ToString.
            this.TraceLevel = traceLevel;
            this.Component = component;

            if (objectList != null)
            {
                this.Message = string.Concat(objectList);
            }
        }

        /// <summary>
        /// Gets trace level.
        /// </summary>
        public TraceLevel TraceLevel { get; private set; }

        /// <summary>
        /// Gets the component who generates the trace event.
        /// </summary>
        public string Component { get; private set; }

        /// <summary>
        /// Gets trace message.
        /// </summary>
        public string Message { get; private set; }
    }
}
