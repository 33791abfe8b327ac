using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>Provides access to Event Milestones data.</summary>
    public interface IEventsClient
    {
        /// <summary>Fetch all event data</summary>
        /// <param name="source">
        /// The source from where data may be loaded.
        /// </param>
        /// <param name="callback">
        /// A user define callback function that will
        /// be called once the event data has been
        /// retrieved from the source.
        /// </param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetch the event with the given id.
        /// </summary>
        /// <param name="source">
        /// The source from where data may be loaded.
        /// </param>
        /// <param name="eventId">
        /// The unique id of the event.
        /// </param>
        /// <param name="callback">
        /// A user define callback function that will
        /// be called once the event data has been
        /// retrieved from the source.
        /// </param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>Increment a specified event.</summary>
        /// <param name="eventId">The unique id of the event.</param>
        /// <param name="stepsToIncrement">The amount of steps to increment an event with</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
