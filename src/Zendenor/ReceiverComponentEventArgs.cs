using System;

/// <summary>
/// An emission received by a receiver component.
/// </summary>
public class ReceiverComponentEventArgs : EventArgs { }
