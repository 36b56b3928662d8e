/*
 * Checks the slide show through the Run helper of LandingTests: the first card's picture, name,
 * speech and sound, wrap-around from the first card to the last with ActionPrevious, replaying the
 * sound, speaking the name on a tap of the picture, and stopping sound and speech on back. The
 * last test pages through the store and requires that each animal's drawable and raw sound are
 * found.
 */
using System.Linq;
using AnimalSounds.Droid.Helpers;
using Xunit;
using static AnimalSounds.Tests.LandingTests;

namespace AnimalSounds.Tests
{
    public class SlideShowTests
    {
        [Fact]
        public void OpensOnTheFirstCard()
        {
            var lines = Run("tap imgEnter");
            // lines[6..] skips the two launch lines and the four lines of leaving the landing
            // screen.
            Assert.Equal(new[] { "picture drawable/tiger", "text TIGER", "analytics Update Animal Card animal=tiger", "analytics Speak Animal Name animal=tiger", "spoken \"tiger\" at rate 0.8", "analytics Play Animal Sound animal=tiger", "sound raw/tiger started" }, lines[6..]);
        }

        [Fact]
        public void NextAndPreviousWrapAround()
        {
            var texts = Run("tap imgEnter", "tap ActionPrevious", "tap ActionNext", "tap ActionNext").Where(l => l.StartsWith("text "));
            Assert.Equal(new[] { "text TIGER", "text PIG", "text TIGER", "text ALLIGATOR" }, texts);
        }

        [Fact]
        public void SoundButtonPlaysTheSoundAgain()
        {
            var lines = Run("tap imgEnter", "tap ActionPlaySound");
            Assert.Equal(new[] { "sound raw/tiger started", "sound raw/tiger stopped", "analytics Play Animal Sound animal=tiger", "sound raw/tiger started" }, lines[^4..]);
        }

        [Fact]
        public void TapOnThePictureSpeaksTheName()
        {
            var lines = Run("tap imgEnter", "tap ImgAnimal");
            Assert.Equal(new[] { "sound raw/tiger started", "analytics Speak Animal Name animal=tiger", "spoken \"tiger\" at rate 0.8" }, lines[^3..]);
        }

        [Fact]
        public void LeavingStopsTheSound()
        {
            var lines = Run("tap imgEnter", "back");
            // Back resumes the landing screen before the slide show is destroyed, so its speech
            // and player shut down only after the jungle sound starts again.
            Assert.Equal(new[] { "sound raw/tiger stopped", "screen SlideShowActivity paused", "sound raw/jungle started, looping", "screen LandingActivity shown", "speech shut down", "player released" }, lines[^6..]);
        }

        [Fact]
        public void EveryAnimalsPictureAndSoundResolve()
        {
            // Thirty Next taps after entering show thirty-one cards in all, enough to reach every
            // animal while the store holds no more than that; the loop then looks for each one's
            // picture and sound lines.
            var lines = Run(Enumerable.Repeat("tap ActionNext", 30).Prepend("tap imgEnter").ToArray());
            Assert.DoesNotContain(lines, l => l.StartsWith("error"));
            foreach (var animal in AnimalStore.Instance.Animals)
            {
                Assert.Contains("picture drawable/" + animal.ImagePath, lines);
                Assert.Contains("sound raw/" + animal.SoundPath + " started", lines);
            }
        }
    }
}
