/*
 * Holds global sound and music flags that isSoundOn and isMusicOn return. setMusic and setSound
 * only store "music" and "sound" in PlayerPrefs and leave the flags unchanged.
 */
using UnityEngine;

public static class Constants
{
			public static bool SoundsOn = true;
		public static bool MusicOn = true;

		public static bool isSoundOn ()
		{
				return SoundsOn;
		}

		public static bool isMusicOn ()
		{
				return MusicOn;
		}
		public static void setMusic (int val)
		{
            PlayerPrefs.SetInt("music", val);
        }

		public static void setSound (int val)
		{
            PlayerPrefs.SetInt("sound", val);
        }

}
