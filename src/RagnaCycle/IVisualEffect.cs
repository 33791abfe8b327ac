using System;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// A visual effect that plays on its own, at a place, or on an owner, and tells when it stops.
	/// </summary>
	public interface IVisualEffect
	{
		event EventHandler OnStop;

		int Id { get; set; }

		GameObject Go { get; set; }

		IVisualEffect Play();

		IVisualEffect Play(Vector3 position, float scale);

		IVisualEffect Play(Transform owner, bool doKeepParent, float scale);

		void Stop();

		void Stop(float timer);
	}
}
