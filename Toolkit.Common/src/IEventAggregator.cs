namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Sports a publish and subscribe event.
    /// </summary>
    public interface IEventAggregator 
    {
        /// <summary>
        /// Subscribe the current application to events.
        /// </summary>
        /// <typeparam name="TMessage">Class to receive events for.</typeparam>
        /// <param name="messageHandler">Delegate to handle the message.</param>
        /// <param name="threadAffinity">Thread on which the caller should be executed.</param>
        /// <param name="useWeakReference">Indicates if a weak reference should be used to create a delegate.</param>
        void Subscribe<TMessage>(Action<TMessage> messageHandler, ThreadAffinity threadAffinity, bool useWeakReference);

        /// <summary>
        ///  Subscribe the current application to events.
        /// </summary>
        /// <typeparam name="TMessage">Class to receive event for.</typeparam>
        /// <param name="messageHandler">Delegate to handle the message.</param>
        /// <param name="threadAffinity">Thread on which </param>
        void Subscribe<TMessage>(Action<TMessage> messageHandler, ThreadAffinity threadAffinity);

        /// <summary>
        /// Unsubscribe the current application from the event.
        /// </summary>
        /// <typeparam name="TMessage">Class related to the event that the current application is unsubscribing from.</typeparam>
        /// <param name="messageHandler">Delegate that was used to handle the message.</param>
        void Unsubscribe<TMessage>(Action<TMessage> messageHandler);

        /// <summary>
        /// Publish the message to the event aggregator that event has occured.
        /// </summary>
        /// <typeparam name="TMessage">Class related to the event that the published is sending.</typeparam>
        /// <param name="message">Message related to the event.</param>
        void Publish<TMessage>(TMessage message);
    }
}
