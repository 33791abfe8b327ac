using Zendenor;
using System;
using System.Collections.Generic;

/// <summary>
/// Generic Emitter component.
/// </summary>
public interface IEmitterComponent : IItemComponent, IAlterableComponent, ITagFilterComponent
{
	/// <summary>
	/// Occurs when on emitter started.
	/// </summary>
	event EventHandler OnEmitterStarted;

    /// <summary>
    /// Occurs when on emission started.
    /// </summary>
    event EventHandler OnEmissionStarted;
    
    /// <summary>
    /// Occurs when on emission.
    /// </summary>
    event EventHandler OnEmission;

	/// <summary>
	/// Occurs when on emission received.
	/// </summary>
    event EventHandler<OnEmissionReceivedEventArgs> OnEmissionReceived;

    /// <summary>
    /// Occurs when on emission ended.
    /// </summary>
    event EventHandler OnEmissionEnded;

    /// <summary>
    /// Occurs when on emission cancelled.
    /// </summary>
    event EventHandler OnEmissionCancelled;

    /// <summary>
    /// Occurs when on emitter stopped.
    /// </summary>
    event EventHandler OnEmitterStopped;

    /// <summary>
    /// Occurs when on emission rate changed.
    /// </summary>
    event EventHandler OnEmissionRateChanged;

	/// <summary>
	/// Gets the Channels.
	/// </summary>
	/// <value>The Channels.</value>
    IList<int> Channels { get; }

    /// <summary>
    /// Gets or sets the target component.
    /// </summary>
    /// <value>The target.</value>
    IReceiverComponent Target { get; set; }

    /// <summary>
    /// If at <c>true</c>, this emitter emanate a emission automatically.
    /// </summary>
    bool Auto { get; set; }

    /// <summary>
    /// The rate in second of emission.
    /// </summary>
    float Rate { get; set; }

    /// <summary>
    /// The delay in second before starting emission.
    /// </summary>
    float Delay { get; set; }

	/// <summary>
	/// If at <c>true</c> this means that the emitter currently emanating an emission.
	/// </summary>
    bool IsPlaying { get; }
		    
	/// <summary>
	/// Gets the amount of a given Channel.
	/// </summary>
	/// <returns>The current amount.</returns>
	/// <param name="channel">Channel index.</param>
	float GetAmount(int channel);

	/// <summary>
	/// Sets the amount for a given Channel.
	/// </summary>
	/// <param name="channel">Channel index.</param>
	/// <param name="amount">Amount.</param>
	void SetAmount(int channel, float amount);

    /// <summary>
    /// Start emanating an emission, according to the <c>Rate</c> and <c>Delay</c> properties.
    /// </summary>
    void Emit();

    /// <summary>
    /// Stop emanating the emission.
    /// </summary>
    void Stop();

}
