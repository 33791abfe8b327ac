/*
 * Two components for particle effects. ParticleScaler resizes every child particle system relative
 * to the size it last applied. ParticleVisualEffect places, plays, detaches and stops a particle
 * object, and calls the scaler when it is given a nonzero scale. Each Play raises OnStop after
 * OnStopEventDelay seconds, and Stop raises it again before deactivating the object.
 */
using UnityEngine;

namespace RagnaCycle
{
	public class ParticleScaler : MonoBehaviour
	{
		[SerializeField, Tooltip("Size or range for which the prefab has been designed.")]
		private float prefabSize;
		[SerializeField]
		private bool scaleRootGameObject;
        

		private ParticleSystem[] particleSystems;
		private float currentSize;


		/// <summary>
		/// Sizes are relative. With prefabSize 2, Scale(4) multiplies start size and shape radius
		/// by 2; a later Scale(1) multiplies them by 0.25, which leaves them at half the designed
		/// values.
		/// </summary>
		public void Scale(float newSize)
		{
			if (this.particleSystems == null)
			{
				// Children, inactive ones included, are collected once on the first call.
				this.particleSystems = this.GetComponentsInChildren<ParticleSystem>(true);
				this.currentSize = prefabSize;
			}
			float ratio = newSize / this.currentSize;

            if (this.scaleRootGameObject)
            {
                var scale = base.transform.localScale;
                base.transform.localScale = new Vector3(scale.x * ratio, scale.y * ratio, scale.z * ratio);
            }

			foreach (ParticleSystem particleSystem in this.particleSystems)
			{
				var main = particleSystem.main;
				main.startSizeMultiplier *= ratio;

				var shape = particleSystem.shape;
				shape.radius *= ratio;
			}
			this.currentSize = newSize;
		}
	}

	public class ParticleVisualEffect : MonoBehaviour,
	IVisualEffect
	{
		[SerializeField]
		private float OnStopEventDelay = 0.1f;
		
		public event System.EventHandler OnStop;
		private ParticleSystem localParticleSystem;
		public int Id {get; set;}
		public GameObject Go { get; set; }
		
		private void Awake()
		{
			this.localParticleSystem = this.GetComponent<ParticleSystem>();
			// The object starts hidden, and a Play call activates it.
			this.gameObject.SetActive(false);
		}

		public IVisualEffect Play()
		{
            // With worldPositionStays set to false, the former local position becomes the world
            // position.
            this.gameObject.transform.SetParent(null, false);
			this.gameObject.SetActive(true);
			this.localParticleSystem.Play();
            this.Invoke("RaiseOnStopEvent", this.OnStopEventDelay);
            return this;
		}

		public IVisualEffect Play(Vector3 position, float scale)
		{
            this.gameObject.transform.SetParent(null, false);
            this.transform.position = position;

            // A scale of 0 keeps the current size.
            if (scale != 0f)
            {
                ParticleScaler particleScaler = this.gameObject.GetComponent<ParticleScaler>();

                if (particleScaler != null)
                {
                    particleScaler.Scale(scale);
                }
            }

			this.gameObject.SetActive(true);
            this.localParticleSystem.Play();
            this.Invoke("RaiseOnStopEvent", this.OnStopEventDelay);
			return this;
		}

		public IVisualEffect Play(Transform owner, bool doKeepParent, float scale)
		{
            // Without doKeepParent, the effect resets its rotation, snaps to the owner's origin,
            // plays, and is then unparented keeping its world pose, so it stays where the owner
            // was instead of following it. With doKeepParent it remains a child of owner and keeps
            // its local rotation.
            if(!doKeepParent)
            {
                this.gameObject.transform.localRotation = Quaternion.identity;
            }
            this.gameObject.transform.SetParent(owner, false);
            this.gameObject.transform.localPosition = Vector3.zero;
            
            if (scale != 0f)
            {
                ParticleScaler particleScaler = this.gameObject.GetComponent<ParticleScaler>();

                if (particleScaler != null)
                {
                    particleScaler.Scale(scale);
                }
            }

			this.gameObject.SetActive(true);
			this.localParticleSystem.Play();
            this.Invoke("RaiseOnStopEvent", this.OnStopEventDelay);
            if (!doKeepParent)
            {
                this.gameObject.transform.SetParent(null, true);
            }
            return this;
		}

		private void StopAfterDelay(float delay)
		{
			this.Invoke("Stop", delay);
		}

		public void Stop()
		{
			// Cancelling the pending Stop lets a direct call take over from an earlier
			// Stop(float).
			this.CancelInvoke("Stop");
            this.RaiseOnStopEvent();
            if (this.localParticleSystem != null)
			{
				this.localParticleSystem.Stop();
			}
            this.gameObject.SetActive(false);
		}

        protected void RaiseOnStopEvent()
        {
            this.OnStop?.Invoke(this, System.EventArgs.Empty);
        }

		public void Stop(float timer)
		{
            this.gameObject.transform.SetParent(null, true);
			this.StopAfterDelay(timer);
		}

		public void OnDisable()
		{
			// Handles the component being disabled while its own object is still flagged active,
			// for example when a parent is deactivated, so the effect is stopped and hidden the
			// same way.
			if(this.gameObject.activeSelf)
			{
				this.Stop();
			}
		}
	}
}
