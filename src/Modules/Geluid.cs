/*
 * Wraps a SoundEffect so Play can be called every frame; it only plays when more than Cooldown
 * milliseconds (1000 by default) have passed since the last playback.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace WindowsGame2
{
    class Geluid
    {

        private SoundEffect _sound;
        public int Cooldown{ get; set; }
        private int _start = 0;

        public Geluid(SoundEffect effect)
        {
            _sound = effect;
            Cooldown = 1000;
        }
 
        public bool Play(GameTime gt)
        {
            // Since _start begins at 0, nothing plays in the first 1000 ms of game time.
            if (gt.TotalGameTime.TotalMilliseconds - _start > Cooldown )
            {
                _sound.Play();
                _start = (int)gt.TotalGameTime.TotalMilliseconds;
            }
            return true;
        }
    }
}
