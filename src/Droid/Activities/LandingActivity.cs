/*
 * Shows the portrait launcher screen and loops a raw audio clip while the screen is in the
 * foreground. Tapping either the enter image or the background image opens the slide show. The
 * player is created in OnCreate, started on every resume, paused on every pause and released on
 * destroy, so those lifecycle methods depend on OnCreate having run first.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Widget;
using Microsoft.AppCenter.Analytics;

namespace AnimalSounds.Droid.Activities
{
    [Activity(Label = "LandingActivity", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LandingActivity : BaseActivity
    {
        ImageView imgEnter;
        MediaPlayer pl;
        ImageView imgBackground;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            imgEnter = FindViewById<ImageView>(Resource.Id.imgEnter);
            imgEnter.Click += Img_Click;

            imgBackground = FindViewById<ImageView>(Resource.Id.imgBackground);
            imgBackground.Click += Img_Click;

            // Looping makes the clip restart by itself, so it plays until OnPause pauses it.
            pl = MediaPlayer.Create(this, Resource.Raw.jungle);
            pl.Looping = true;
        }

        protected override void OnResume()
        {
            pl.Start();
            base.OnResume();
        }

        protected override void OnPause()
        {
            pl.Pause();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            pl.Release();
            base.OnDestroy();
        }

        protected override int LayoutResource => Resource.Layout.activity_landing;

        /// <summary>
        /// Both images share this handler.
        /// </summary>
        private void Img_Click(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Start Clicked");
            StartActivity(typeof(SlideShowActivity));
        }
    }
}
