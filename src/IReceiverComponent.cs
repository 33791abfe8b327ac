using System;
using System.Collections.Generic;
using Zendenor;

/// <summary>
/// Receiver component interface. A receiver component receives emissions from emitter components.
/// </summary>
public interface IReceiverComponent : IItemComponent, ITagComponent
{
   /// <summary>
   /// Occurs when on received.
   /// </summary>
   event EventHandler<ReceiverComponentEventArgs> OnReceived;

    /// <summary>
    /// Occurs when on limit reached.
    /// </summary>
    event EventHandler OnLimitReached;

	/// <summary>
	/// Occurs when on targeted status changed.
	/// </summary>
    event EventHandler OnTargetedStatusChanged;

    /// <summary>
    /// Gets or sets the channel.
    /// </summary>
    /// <value>The channel.</value>
    int Channel { get; set; }

    /// <summary>
    /// Gets or sets the amount.
    /// </summary>
    /// <value>The amount.</value>
    float Amount { get; set; }

    /// <summary>
    /// Gets or sets the minimum amount.
    /// </summary>
    /// <value>The minimum amount.</value>
    float MinimumAmount { get; set; }

    /// <summary>
    /// Gets or sets the maximum amount.
    /// </summary>
    /// <value>The maximum amount.</value>
    float MaximumAmount { get; set; }

    /// <summary>
    /// Gets a value indicating whether this <see cref="IReceiverComponent"/> is targeted by an emitter component.
    /// </summary>
    /// <value><c>true</c> if targeted; otherwise, <c>false</c>.</value>
    bool IsTargeted { get; }

	/// <summary>
	/// Gets a value indicating whether this instance is limit reached.
	/// </summary>
	/// <value><c>true</c> if this instance is limit reached; otherwise, <c>false</c>.</value>
    bool IsLimitReached { get; }

	/// <summary>
	/// Gets a value indicating whether this instance is minimum limit reached.
	/// </summary>
	/// <value><c>true</c> if this instance is minimum limit reached; otherwise, <c>false</c>.</value>
    bool IsMinimumLimitReached { get; }

	/// <summary>
	/// Gets a value indicating whether this instance is maximum limit reached.
	/// </summary>
	/// <value><c>true</c> if this instance is maximum limit reached; otherwise, <c>false</c>.</value>
    bool IsMaximumLimitReached { get; }

	/// <summary>
	/// Gets the emitters.
	/// </summary>
	/// <value>The emitters.</value>
    IList<IEmitterComponent> Emitters { get; }

	/// <summary>
	/// Updates the targeting state.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="targeted">If set to <c>true</c> targeted.</param>
    void UpdateTargetingState(IEmitterComponent source, bool targeted);

	/// <summary>
	/// Receive en emission from a given emitter.
	/// </summary>
	/// <param name="source">Source.</param>
	void Receive(IEmitterComponent source);

	/// <summary>
	/// Receive an emission from a given emitter with a given multiplier.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="multiplier">Multiplier.</param>
	void Receive(IEmitterComponent source, float multiplier);
}
