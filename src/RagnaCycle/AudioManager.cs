using System.Collections.Generic;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// Plays the game's clips by name: sounds on the sound source, the music track on the music source.
	/// </summary>
	public class AudioManager : MonoBehaviour
	{
		[SerializeField] private AudioSource musicSource;
		[SerializeField] private AudioSource soundSource;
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
