// Stand-in of the MasterAudio plug-in (DarkTonic.MasterAudio), written from the game's calls. There
// is no sound device: it keeps what is playing, at what volume and pitch, and what is muted.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		private static readonly List<SoundGroupVariation> playing = new List<SoundGroupVariation>();
		public static readonly HashSet<string> mutedBuses = new HashSet<string>();
		public static bool playlistMuted;

		/// <summary>
		/// The variations playing in this scene, oldest first.
		/// </summary>
		public static List<SoundGroupVariation> Playing
		{
			get
			{
				playing.RemoveAll(pVariation => pVariation.VarAudio == null);
				return playing;
			}
		}

		/// <summary>
		/// Plays the named sound on an AudioSource of its own; a null pitch leaves it at 1.
		/// </summary>
		public static PlaySoundResult PlaySound(string pSoundGroupName, float pVolume, float? pPitch, float pDelaySoundTime, string pVariationName, bool pIsChaining, bool pIsSingleSubscribedPlay)
		{
			SoundGroupVariation variation = new SoundGroupVariation();
			variation.VarAudio = new GameObject(pSoundGroupName).AddComponent<AudioSource>();
			variation.VarAudio.volume = pVolume;
			variation.VarAudio.pitch = pPitch ?? 1f;
			playing.Add(variation);
			return new PlaySoundResult { ActingVariation = variation };
		}

		public static void MuteBus(string pBusName)
		{
			mutedBuses.Add(pBusName);
		}

		public static void UnmuteBus(string pBusName)
		{
			mutedBuses.Remove(pBusName);
		}

		public static void MutePlaylist()
		{
			playlistMuted = true;
		}

		public static void UnmutePlaylist()
		{
			playlistMuted = false;
		}
	}

	public class PlaySoundResult
	{
		public SoundGroupVariation ActingVariation;
	}

	public class SoundGroupVariation
	{
		public AudioSource VarAudio;

		public void Stop(bool pStopEndDetection)
		{
			MasterAudio.Playing.Remove(this);
		}
	}
}
