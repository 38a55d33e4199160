/*
 * Wraps the XACT audio engine, with separate wave and sound banks for effects and for music.
 * LoadContent must run before Update or any play call, because those use the engine and banks that
 * it creates. Effect cues are remembered by name so IsPlaying and Stop can find them later, while
 * musicCue holds one music cue at a time.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace Core
{
    public class AudioManager
    {
        private AudioEngine audioEngine;
        private WaveBank waveBankSFX;
        private WaveBank waveBankMusic;
        private SoundBank soundBankSFX;
        private SoundBank soundBankMusic;
        private Cue musicCue = null;
        /// <summary>
        /// Holds only the latest cue for each name. Playing the same name again replaces the entry,
        /// so IsPlaying and Stop see only that newest instance.
        /// </summary>
        private Dictionary<string, Cue> cuesPlayed = new Dictionary<string, Cue>();

        public static Cue cueEmpty = null;

        public bool canPlaySFX = true;
        public bool canPlayMusic = true;

        public AudioManager(bool _canPlaySFX, bool _canPlayMusic)
        {
            canPlaySFX = _canPlaySFX;
            canPlayMusic = _canPlayMusic;
        }

        public void LoadContent(ContentManager content)
        {
            audioEngine = new AudioEngine("Content\\MyGameAudio.xgs");
            waveBankSFX = new WaveBank(audioEngine, "Content\\Wave Bank.xwb");
            waveBankMusic = new WaveBank(audioEngine, "Content\\Music.xwb");
            soundBankSFX = new SoundBank(audioEngine, "Content\\Sound Bank.xsb");
            soundBankMusic = new SoundBank(audioEngine, "Content\\Music.xsb");
        }

        public void UnloadContent()
        {

        }

        public void Update()
        {
            // The XACT engine needs this call every frame to keep its cues advancing.
            audioEngine.Update();
        }
        /// <summary>
        /// Returns cueEmpty, which is null, when effects are turned off, so callers must allow for
        /// a null result.
        /// </summary>
        public Cue PlayCue(string cue_name)
        {
            if (canPlaySFX)
            {
                Cue cue = soundBankSFX.GetCue(cue_name);
                cue.Play();
                cuesPlayed[cue_name] = cue;
                return cue;
            }
            else
                return cueEmpty;
        }

        public void PlayMusic(string str)
        {
            // A new track is not started while one is still playing, so call StopMusic first to
            // switch tracks.
            if (canPlayMusic && !MusicIsPlaying())
            {
                musicCue = soundBankMusic.GetCue(str);
                musicCue.Play();
            }
        }

        public void StopMusic()
        {
            if (null != musicCue)
            {
                musicCue.Stop(AudioStopOptions.AsAuthored);
                musicCue = null;
            }
        }

        public bool MusicIsPlaying()
        {
            return null != musicCue ? (!musicCue.IsStopped) : false;
        }

        public bool IsPlaying(string cue_name)
        {
            Cue cue;
            cuesPlayed.TryGetValue(cue_name, out cue);
            return null != cue ? (cue.IsPlaying) : false;
        }

        public void Stop(string cue_name)
        {
            Cue cue;
            cuesPlayed.TryGetValue(cue_name, out cue);
            if (cue != null)
            {
                cue.Stop(AudioStopOptions.AsAuthored);
            }
        }
    }
}
