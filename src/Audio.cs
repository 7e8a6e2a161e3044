using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace PesterOuya
{
    class Audio
    {
        public Song Driven;
        public Song Tunneled;
        public Song Trial;
        public Song Emergence;
        public Song BringEmOut;
        public Song ambiance;
        public Song Bonus1;
        public Song Bonus2;

        public int PlayTime = 0;

        public void Music()
        {
            // PlayTime picks the track: 1 Driven, 2 Trial, 3 BringEmOut, 4 Emergence, 5 Tunneled,
            // 6 ambiance, 7 Bonus1, 8 Bonus2; any other value plays nothing.
            if (PlayTime == 1)
            {
                MediaPlayer.Play(Driven);
                // Setting 9 marks the request handled, so calling Music every frame does not
                // restart the song.
                PlayTime = 9;
            }
            if (PlayTime == 2)
            {
                MediaPlayer.Play(Trial);
                PlayTime = 9;
            }
            if (PlayTime == 3)
            {
                MediaPlayer.Play(BringEmOut);
                PlayTime = 9;
            }
            if (PlayTime == 4)
            {
                MediaPlayer.Play(Emergence);
                PlayTime = 9;
            }
            if (PlayTime == 5)
            {
                MediaPlayer.Play(Tunneled);
                PlayTime = 9;
            }
            if (PlayTime == 6)
            {
                MediaPlayer.Play(ambiance);
                PlayTime = 9;
            }
            if (PlayTime == 7)
            {
                MediaPlayer.Play(Bonus1);
                PlayTime = 9;
            }
            if (PlayTime == 8)
            {
                MediaPlayer.Play(Bonus2);
                PlayTime = 9;
            }
            // Set on every call, so whichever song is playing loops.
            MediaPlayer.IsRepeating = true;
        }
    }
}
