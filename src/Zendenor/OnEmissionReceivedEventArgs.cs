using System;

/// <summary>
/// An emission that reached its receiver.
/// </summary>
public class OnEmissionReceivedEventArgs : EventArgs { }
