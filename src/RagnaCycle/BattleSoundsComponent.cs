/*
 * Plays a sound effect and a voice-over clip when battle components on the same object raise
 * events for attacking, taking damage, dying, activating a skill or, for projectiles, reaching a
 * target. Start subscribes to whichever of those components are present, and OnDestroy removes
 * handlers again. Every handler follows one pattern: a non-empty sound name is played scaled by
 * depth distance to the battle camera, or played plainly when no camera is available, and then the
 * voice-over parameters are played whether or not a sound ran. The audio manager arrives through
 * Zenject injection, while the camera controller is looked up lazily and cached.
 */
using UnityEngine;
using System;
using Zendenor;
using Zenject;

namespace RagnaCycle
{
	public class BattleSoundsComponent : MonoBehaviour
	{
        /// <summary>
        /// Supplied by Zenject injection; every handler calls it without a null check.
        /// </summary>
        [Inject] AudioManager audioManager;

		CameraController cameraController;

		/// <summary>
		/// Caches the battle's camera controller once it is found; while BattleMediator.Instance is
		/// null it returns null and retries on the next access, so handlers fall back to playback
		/// without distance.
		/// </summary>
		private CameraController CameraController
		{
			get
			{
				if (cameraController == null && BattleMediator.Instance != null)
				{
					cameraController = BattleMediator.Instance.CameraController;
				}

				return cameraController;
			}
		}

        /// <summary>
        /// Each event has a pair: a sound name, where an empty string skips the sound, and
        /// voice-over parameters passed to PlayVO on every firing.
        /// </summary>
        public string attackSFX;
        [SerializeField] AudioManager.VoiceOverParameters attackVO;

        public string damageSFX;
        [SerializeField] AudioManager.VoiceOverParameters damageVO;

        public string targetReachedSFX;
        [SerializeField] AudioManager.VoiceOverParameters targetReachVO;

        public string deathSFX;
        [SerializeField] AudioManager.VoiceOverParameters deathVO;

        public string skillActivatedSFX;
        [SerializeField] AudioManager.VoiceOverParameters skillActivatedVO;

        /// <summary>
        /// GetComponent searches only this GameObject, so each subscription depends on the matching
        /// component being attached when Start runs.
        /// </summary>
        private void Start ()
		{
			IDefensiveComponent defensiveComponent = GetComponent<IDefensiveComponent>();

			if (defensiveComponent != null)
			{
				defensiveComponent.OnReceived += PlayDamaged;
				defensiveComponent.OnDestroyed += PlayDeath;
			}

			IOffensiveComponent offensiveComponent = GetComponent<IOffensiveComponent>();

			if (offensiveComponent != null)
			{
				offensiveComponent.OnEmission += PlayAttack;
			}

			ISkillComponent skillComponent = GetComponent<ISkillComponent>();

            if (skillComponent != null)
            {
                skillComponent.OnSkillActivated += PlaySkill;
            }
                
			// The hit sound is hooked to the offensive component's OnEmissionReceived event, so it
			// is wired only when an offensive component is on the same object.
			IProjectileComponent projectileComponent = GetComponent<IProjectileComponent>();

			if (projectileComponent != null && offensiveComponent != null)
			{
                offensiveComponent.OnEmissionReceived += PlayTargetReached;
			}
		}

		/// <summary>
		/// Looks the components up again and removes the handlers so the sibling events stop
		/// referencing this component once it is destroyed.
		/// </summary>
		private void OnDestroy()
		{
			IDefensiveComponent defensiveComponent = GetComponent<IDefensiveComponent>();

			if (defensiveComponent != null)
			{
				defensiveComponent.OnReceived -= PlayDamaged;
				defensiveComponent.OnDestroyed -= PlayDeath;
			}

			IOffensiveComponent offensiveComponent = GetComponent<IOffensiveComponent>();

			if (offensiveComponent != null)
			{
				offensiveComponent.OnEmission -= PlayAttack;
			}
			
			ISkillComponent skillComponent = GetComponent<ISkillComponent>();

			if (skillComponent != null)
			{
				skillComponent.OnSkillActivated -= PlaySkill;
			}
		}

		public void PlayAttack(object sender, EventArgs e)
		{
            if (attackSFX != string.Empty)
            {
                if (CameraController != null)
                {
                    // Only depth counts: with this object at z 10 and the camera at z -5 the
                    // distance is 15, and x and y are ignored. The field read here is already
                    // filled, because the property check just above cached it.
                    float distance = Mathf.Abs(transform.position.z - cameraController.transform.position.z);
                    audioManager.PlaySoundAtDistance(attackSFX, distance);
                }
                else
                {
                    audioManager.PlaySound(attackSFX);
                }
            }

            audioManager.PlayVO(attackVO);
		}

		public void PlayDamaged(object sender, EventArgs e)
		{
			// Only ReceiverComponentEventArgs with a negative IssuedAmount trigger feedback; an
			// amount of -20 plays sound and voice-over, while 0, a positive amount or another args
			// type plays nothing at all.
			ReceiverComponentEventArgs receiverComponentEventArgs = e as ReceiverComponentEventArgs;

			if (receiverComponentEventArgs != null && receiverComponentEventArgs.IssuedAmount < 0)
			{
                if (damageSFX != string.Empty)
                {
                    if (CameraController != null)
                    {
                        float distance = Mathf.Abs(transform.position.z - cameraController.transform.position.z);
                        audioManager.PlaySoundAtDistance(damageSFX, distance);
                    }
                    else
                    {
                        audioManager.PlaySound(damageSFX);
                    }
                }

                audioManager.PlayVO(damageVO);
            }
		}

		/// <summary>
		/// Reached only through OnEmissionReceived, which Start wires just when both a projectile
		/// and an offensive component exist.
		/// </summary>
		void PlayTargetReached(object sender, EventArgs e)
		{
            if (targetReachedSFX != string.Empty)
            {
                if (CameraController != null)
                {
                    float distance = Mathf.Abs(transform.position.z - cameraController.transform.position.z);
                    audioManager.PlaySoundAtDistance(targetReachedSFX, distance);
                }
                else
                {
                    audioManager.PlaySound(targetReachedSFX);
                }
            }

            audioManager.PlayVO(targetReachVO);
        }

		/// <summary>
		/// Hooked to the defensive component's OnDestroyed event; uses the same depth-distance rule
		/// as the other handlers.
		/// </summary>
		public void PlayDeath(object sender, EventArgs e)
		{
            if (deathSFX != string.Empty)
            {
                if (CameraController != null)
                {
                    float distance = Mathf.Abs(transform.position.z - cameraController.transform.position.z);
                    audioManager.PlaySoundAtDistance(deathSFX, distance);
                }
                else
                {
                    audioManager.PlaySound(deathSFX);
                }
            }

            audioManager.PlayVO(deathVO);
        }

        /// <summary>
        /// Hooked to OnSkillActivated; voice-over still plays when skillActivatedSFX is empty.
        /// </summary>
        public void PlaySkill(object sender, EventArgs e)
        {
            if (skillActivatedSFX != string.Empty)
            {
                if (CameraController != null)
                {
                    float distance = Mathf.Abs(transform.position.z - cameraController.transform.position.z);
                    audioManager.PlaySoundAtDistance(skillActivatedSFX, distance);
                }
                else
                {
                    audioManager.PlaySound(skillActivatedSFX);
                }
            }

            audioManager.PlayVO(skillActivatedVO);
        }
	}
}
