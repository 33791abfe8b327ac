using System;

/// <summary>
/// An emission received by a receiver component: by how much it changed the receiver's amount (negative for
/// damage).
/// </summary>
public class ReceiverComponentEventArgs : EventArgs
{
	public ReceiverComponentEventArgs(float issuedAmount)
	{
		IssuedAmount = issuedAmount;
	}

	public float IssuedAmount { get; private set; }
}
