namespace DarkTonic.MasterAudio {
    /// <summary>
    /// This interface is used to strongly type as well as define shared behavior
    /// for classes that can receive custom events, i.e. ListenTo_Custom** script
    /// and CustomEventCategory scriptable object.
    /// </summary>
    public interface ICustomEventReceiver {
        void CheckForIllegalCustomEvents();
        /// <summary>
        /// Events are identified by a name string, and ReceiveEvent also passes a Vector3 origin
        /// point for each raised event.
        /// </summary>
        void ReceiveEvent(string customEventName, UnityEngine.Vector3 originPoint);
        bool SubscribesToEvent(string customEventName);
        void RegisterReceiver();
        void UnregisterReceiver();
        System.Collections.Generic.IList<AudioEventGroup> GetAllEvents();
    }
}
