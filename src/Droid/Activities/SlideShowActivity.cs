/*
 * Runs a portrait slide show over the shared animal list. Each card shows the animal's image and
 * its name in upper case, speaks the name when text-to-speech is available, and plays the animal's
 * raw sound. The first card appears only once the speech engine calls OnInit. Next and Previous
 * move a wrapping index, flip the image out, swap the card in the animation's end handler and flip
 * it back in. A single MediaPlayer is reset by Clear before each new source and released together
 * with the speech engine on destroy.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AnimalSounds.Droid.Activities;
using AnimalSounds.Droid.Helpers;
using AnimalSounds.Models;
using FFImageLoading;
using Microsoft.AppCenter.Analytics;
using Android.Speech.Tts;
using Android.Content;
using Android.Media;
using Android.Views.Animations;
using Android.Animation;
using FFImageLoading.Views;
using System.Collections.Generic;

namespace AnimalSounds.Droid.Activities
{
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SlideShowActivity : BaseActivity, TextToSpeech.IOnInitListener
    {
        TextToSpeech tts;
        MediaPlayer pl;
        LinearLayout btnSound, btnNext, btnPrevious;
        ImageViewAsync imgAnimal;
        TextView txtName;
        bool isTtsSupported;
        /// <summary>
        /// Index into animals. It starts at 0, so the list's first entry is shown first, and the
        /// wrap logic keeps it between 0 and Count - 1.
        /// </summary>
        int currentAnimalNum;
        List<Animal> animals;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            animals = AnimalStore.Instance.Animals;

            // Speech is only available after OnInit reports success; OnInit also plays the first
            // card, with or without speech.
            tts = new TextToSpeech(this, this);
            pl = new MediaPlayer();

            btnSound = FindViewById<LinearLayout>(Resource.Id.ActionPlaySound);
            btnSound.Click += BtnSound_Click;

            imgAnimal = FindViewById<ImageViewAsync>(Resource.Id.ImgAnimal);
            imgAnimal.Click += ImgAnimal_Click;

            btnNext = FindViewById<LinearLayout>(Resource.Id.ActionNext);
            btnNext.Click += BtnNext_Click;

            btnPrevious = FindViewById<LinearLayout>(Resource.Id.ActionPrevious);
            btnPrevious.Click += BtnPrevious_Click;

            txtName = FindViewById<TextView>(Resource.Id.txtAnimalName);
        }

        protected override void OnPause()
        {
            Clear();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            tts.Shutdown();
            pl.Release();
            base.OnDestroy();
        }

        /// <summary>
        /// Clears any sound, loads the image by compiled resource name and sets the name text. It
        /// then speaks with Flush and plays the sound, so the speech and the sound start together.
        /// </summary>
        private void UpdateAnimalCard() 
        {
            Clear();
            var animal = animals[currentAnimalNum];
            FFImageLoading.ImageService.Instance.LoadCompiledResource(animal.ImagePath).Into(imgAnimal);
            txtName.Text = animal.Name.ToUpper();

            Analytics.TrackEvent("Update Animal Card", CreateParams());

            Speak();
            PlaySound();
        }

        /// <summary>
        /// Builds a new dictionary for each event, whose single "animal" key holds the name as
        /// stored, not upper-cased.
        /// </summary>
        private Dictionary<string,string> CreateParams() 
        {
            var parameters = new Dictionary<string, string>();
            var animal = animals[currentAnimalNum];
            parameters.Add("animal", animal.Name);
            return parameters;
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // With the 30 stored animals, index 29 wraps to 0 and any other index moves up by one.
            currentAnimalNum = currentAnimalNum == animals.Count - 1 ? 0 : currentAnimalNum + 1;

            // With reverse true, progress runs from 1 to 0, so the angle goes from 0 to -90 and
            // the card turns edge-on before it is swapped.
            Flip3dAnimation anim = new Flip3dAnimation(imgAnimal, -90, 0, true);
            anim.ApplyPropertiesInRotation();
            anim.AnimationEnd += NextFlip_AnimationEnd;
            imgAnimal.StartAnimation(anim);
        }

        private void NextFlip_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            // Swapping here, while the image is edge-on, hides the change of picture. The second
            // flip runs from -90 back to 0.
            UpdateAnimalCard();

            Flip3dAnimation anim = new Flip3dAnimation(imgAnimal, -90, 0, false);
            anim.ApplyPropertiesInRotation();
            imgAnimal.StartAnimation(anim);
        }

        private Android.Net.Uri GetAudioUri(string fileName) 
        {
            return Android.Net.Uri.Parse(String.Format("android.resource://{0}/raw/{1}", PackageName, fileName));
        }

        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            // Index 0 wraps to 29 with 30 animals; any other index moves down by one.
            currentAnimalNum = currentAnimalNum == 0 ? animals.Count - 1 : currentAnimalNum - 1;

            // This flip rotates from 0 to 90, the opposite way to Next. Its end handler turns from
            // 90 back to 0.
            Flip3dAnimation anim = new Flip3dAnimation(imgAnimal, 0, 90, false);
            anim.ApplyPropertiesInRotation();
            anim.AnimationEnd += PreviousFlip_AnimationEnd;
            imgAnimal.StartAnimation(anim);
        }

        private void PreviousFlip_AnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            UpdateAnimalCard();

            Flip3dAnimation anim = new Flip3dAnimation(imgAnimal, 0, 90, true);
            anim.ApplyPropertiesInRotation();
            imgAnimal.StartAnimation(anim);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Stops the player if it is playing, and resets it in both branches. Reset returns it to
        /// the idle state, which SetDataSource requires before it takes a new source.
        /// </summary>
        private void Clear() 
        {
            if (pl != null && pl.IsPlaying)
            {
                pl.Stop();
                pl.Reset();

            }
            else
            {
                pl.Reset();
            }
        }

        /// <summary>
        /// The analytics event is logged even when speech is unavailable, so it counts requests,
        /// not actual speech.
        /// </summary>
        private void Speak() 
        {
            var animal = animals[currentAnimalNum];

            Analytics.TrackEvent("Speak Animal Name", CreateParams());

            if (isTtsSupported)
            {
                tts.Speak(animal.Name, QueueMode.Flush, null);
            }
        }

        private void ImgAnimal_Click(object sender, EventArgs e)
        {
            Speak();
        }

        /// <summary>
        /// GetIdentifier returns 0 when no resource of that name and type exists in the package.
        /// </summary>
        private int GetResourceId(string name, string type) 
        {
            return Resources.GetIdentifier(name, type, PackageName);
        }

        protected override int LayoutResource => Resource.Layout.activity_slideShow;

        /// <summary>
        /// Clearing first lets the player accept a new source even while a sound is still playing.
        /// Prepare is synchronous, and each tap of the sound button restarts the clip from its
        /// beginning.
        /// </summary>
        private void PlaySound() 
        {
            var animal = animals[currentAnimalNum];
            Clear();

            Analytics.TrackEvent("Play Animal Sound", CreateParams());

            pl.SetDataSource(this, GetAudioUri(animal.SoundPath));
            pl.Prepare();

            pl.Start();
        }

        private void BtnSound_Click(object sender, EventArgs e)
        {
            PlaySound();
        }

        /// <summary>
        /// The rate 0.8 is slower than the normal 1.0. The first card is shown whatever the status,
        /// so the slide show still works without speech.
        /// </summary>
        public void OnInit(OperationResult status)
        {
            if(status == OperationResult.Success)
            {
                tts.SetSpeechRate(0.8f);
                isTtsSupported = true;
            }
            UpdateAnimalCard();
        }
    }
}
