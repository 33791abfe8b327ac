using System;
using System.Collections.Generic;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// Plays the game's clips by name: sounds on the sound source, fainter with the distance, voice lines on
	/// the voice source, the music track on the music source.
	/// </summary>
	public class AudioManager : MonoBehaviour
	{
		/// <summary>
		/// A voice line: its clip (none when empty) and its volume.
		/// </summary>
		[Serializable]
		public class VoiceOverParameters
		{
			public string clipName;
			public float volume = 1;
		}

		[SerializeField] private AudioSource musicSource;
		[SerializeField] private AudioSource soundSource;
		[SerializeField] private AudioSource voiceSource;
		/// <summary>The distance at which a sound fades out; the volume falls evenly to it.</summary>
		[SerializeField] private float maxSoundDistance = 40;
		[SerializeField] private List<AudioClip> clips = new List<AudioClip>();

		private AudioClip GetClip(string clipName)
		{
			var clip = clips.Find(c => c.name == clipName);
			if (clip == null)
			{
				Debug.LogWarning("No sound clip " + clipName);
			}
			return clip;
		}

		public void PlaySound(string clipName)
		{
			var clip = GetClip(clipName);
			if (clip != null)
			{
				soundSource.PlayOneShot(clip);
			}
		}

		public void PlaySoundAtDistance(string clipName, float distance)
		{
			var clip = GetClip(clipName);
			if (clip != null)
			{
				soundSource.PlayOneShot(clip, Mathf.Clamp01(1 - distance / maxSoundDistance));
			}
		}

		public void PlayVO(VoiceOverParameters voiceOver)
		{
			var clip = voiceOver == null || string.IsNullOrEmpty(voiceOver.clipName) ? null : GetClip(voiceOver.clipName);
			if (clip != null)
			{
				voiceSource.PlayOneShot(clip, voiceOver.volume);
			}
		}

		/// <summary>Loops the track on the music source, in place of the one playing.</summary>
		public void PlayTrack(string clipName)
		{
			var clip = GetClip(clipName);
			if (clip != null && (musicSource.clip != clip || !musicSource.isPlaying))
			{
				musicSource.clip = clip;
				musicSource.loop = true;
				musicSource.Play();
			}
		}

		public void PauseMusic()
		{
			musicSource.Pause();
		}

		public void UnpauseMusic()
		{
			musicSource.UnPause();
		}

		/// <summary>Stops the clip wherever it plays.</summary>
		public void StopSound(string clipName)
		{
			foreach (var source in GetComponentsInChildren<AudioSource>())
			{
				if (source.clip != null && source.clip.name == clipName)
				{
					source.Stop();
				}
			}
		}
	}
}
