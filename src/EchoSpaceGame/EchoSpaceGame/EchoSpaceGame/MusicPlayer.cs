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
            Thread thread = new Thread(
                new ThreadStart(PlayTrack));
            thread.Start();
        }

        public void Stop()
        {
            Thread thread = new Thread(
                new ThreadStart(StopTrack));
            thread.Start();
        }

        private void PlayTrack()
        {
            FadeOut();
            try
            {
                MediaPlayer.Play(content.Load<Song>(@"music\" + FileName));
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
