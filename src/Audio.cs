/*
 * Plays one of the song fields, looping, when a caller sets PlayTime to a track number and then
 * calls Music. Music consumes the request by parking PlayTime at 9, so repeated calls, such as
 * once per frame, don't restart the track.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace PesterOuya
{
    class Audio
    {
        public Song Drifted;
        public Song HardNoise;
        public Song MadMen;
        public Song Strangled;
        public Song Wicked;
        public Song ambiance;
        public Song Bonus1;
        public Song Bonus2;

        /// <summary>
        /// Zero at start, so Music plays nothing until a track number is set.
        /// </summary>
        public int PlayTime = 0;

        public void Music()
        {
            // PlayTime picks the track: 1 Drifted, 2 MadMen, 3 Wicked, 4 Strangled, 5 HardNoise,
            // 6 ambiance, 7 Bonus1, 8 Bonus2; any other value plays nothing.
            if (PlayTime == 1)
            {
                MediaPlayer.Play(Drifted);
                // 9 matches no branch, so the later checks here and any later call skip playback
                // until PlayTime is set again.
                PlayTime = 9;
            }
            if (PlayTime == 2)
            {
                MediaPlayer.Play(MadMen);
                PlayTime = 9;
            }
            if (PlayTime == 3)
            {
                MediaPlayer.Play(Wicked);
                PlayTime = 9;
            }
            if (PlayTime == 4)
            {
                MediaPlayer.Play(Strangled);
                PlayTime = 9;
            }
            if (PlayTime == 5)
            {
                MediaPlayer.Play(HardNoise);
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
