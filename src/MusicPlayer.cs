/*
 * Fades music in and out on background threads. Play and Stop each start a job whose thread first
 * joins the thread of the job started before it, across all instances, so jobs run one after
 * another in call order. A play job fades out, starts the named song and fades back in to
 * MaxVolume; a stop job fades out and stops. Errors from the media player are ignored.
 */
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace EchoSpace
{
    class MusicPlayer
    {
        ContentManager content;
        bool IsPlaying;
        float MaxVolume;
        string FileName;
        //the last fade started by any player: each one waits for it, so fades run one at a time, in order
        static Thread last_thread;

        public MusicPlayer(ContentManager content)
        {
            this.content = content;
            try
            {
                IsPlaying = (MediaPlayer.State == MediaState.Playing);
            }
            catch { }
            MaxVolume = 1.0f;
        }

        public void Play(string fileName)
        {
            FileName = fileName;
            StartAfterLast(() => PlayTrack(fileName));
        }

        public void Stop()
        {
            StartAfterLast(StopTrack);
        }

        //starts the fade on a thread of its own once the one started before it is done
        private static void StartAfterLast(ThreadStart fade)
        {
            // previous is captured before last_thread is replaced, so calling Play then Stop makes
            // the stop wait for the whole play fade.
            Thread previous = last_thread;
            Thread thread = new Thread(
                () => { if (previous != null) previous.Join(); fade(); });
            last_thread = thread;
            thread.Start();
        }

        private void PlayTrack(string fileName)
        {
            FadeOut();
            try
            {
                MediaPlayer.Play(content.Load<Song>(@"music\" + fileName));
            }
            catch { }
            FadeIn();
        }

        private void StopTrack()
        {
            FadeOut();
            try
            {
                MediaPlayer.Stop();
            }
            catch { }
        }

        private void FadeOut()
        {
            try
            {
                // Steps down 0.01 with a 6 ms sleep each time, so at least about 600 ms from full
                // volume; if playback has stopped, the volume drops to 0 at once.
                while (MediaPlayer.Volume > 0f)
                {
                    if (MediaPlayer.State == MediaState.Stopped)
                    {
                        MediaPlayer.Volume = 0f;
                        return;
                    }

                    MediaPlayer.Volume = MathHelper.Clamp(
                        MediaPlayer.Volume - 0.01f, 0f, MaxVolume);

                    Thread.Sleep(6);
                }
            }
            catch { }
        }

        private void FadeIn()
        {
            try
            {
                // Steps up 0.01 with an 8 ms sleep each time, so at least about 800 ms to go from
                // 0 to 1.
                while (MediaPlayer.Volume < MaxVolume)
                {
                    MediaPlayer.Volume = MathHelper.Clamp(
                        MediaPlayer.Volume + 0.01f, 0f, MaxVolume);

                    Thread.Sleep(8);
                }
            }
            catch { }
        }
    }
}
