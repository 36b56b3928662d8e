/*
 * Runs the app on the scripted Device and checks the printed lines of the landing screen: the
 * looping jungle sound on launch, pause and resume, entering the slide show by tapping either
 * view, and which raw-resource addresses a MediaPlayer accepts. Run swaps Console.Out for a buffer
 * while the device runs, so tests in this assembly must not run in parallel, which the assembly
 * attribute turns off.
 */
using System;
using System.IO;
using Android.App;
using Android.Media;
using AnimalSounds.Droid.Activities;
using AnimalSounds.Droid.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnimalSounds.Tests
{
    public class LandingTests
    {
        /// <summary>
        /// Runs the app on the stand-in device with these commands and returns what it printed.
        /// </summary>
        internal static string[] Run(params string[] commands)
        {
            // Console.Out is shared by the whole process; it is restored in finally so that a
            // failing run does not leave later tests writing into this buffer.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Device.Run(typeof(LandingActivity).Assembly, new StringReader(string.Join("\n", commands)));
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void LaunchLoopsTheJungle()
        {
            Assert.Equal(new[] { "sound raw/jungle started, looping", "screen LandingActivity shown" }, Run());
        }

        [Fact]
        public void PauseAndResumeTheJungle()
        {
            var lines = Run("pause", "resume");
            // lines[2..] skips the two launch lines, the jungle sound starting and the landing
            // screen shown.
            Assert.Equal(new[] { "sound raw/jungle paused", "screen LandingActivity paused", "sound raw/jungle started, looping", "screen LandingActivity shown" }, lines[2..]);
        }

        [Theory]
        [InlineData("imgEnter")]
        [InlineData("imgBackground")]
        public void TapEntersTheSlideShow(string view)
        {
            var lines = Run("tap " + view);
            // lines[2..6] takes the four lines after launch and stops before the slide show's own
            // output.
            Assert.Equal(new[] { "analytics Start Clicked", "sound raw/jungle paused", "screen LandingActivity paused", "screen SlideShowActivity shown" }, lines[2..6]);
        }

        [Fact]
        public void RawPathOpensOnlyForTheAppsPackageAndAKnownName()
        {
            var context = new LandingActivity();
            new MediaPlayer().SetDataSource(context, Android.Net.Uri.Parse("tiger".ToAndroidRawPath()));
            Assert.Throws<IOException>(() => new MediaPlayer().SetDataSource(context, Android.Net.Uri.Parse("nosuch".ToAndroidRawPath())));
            Assert.Throws<IOException>(() => new MediaPlayer().SetDataSource(context, Android.Net.Uri.Parse("android.resource://com.other/raw/tiger")));
        }
    }
}
