/*
 * Holds one process-wide list of thirty animals, built once when the static instance is created
 * and shared by every caller through Instance. Each entry pairs a display name with the resource
 * names of its image and its raw sound. The slide show walks the entries in list order, so the
 * order of the Add calls is the order of the cards.
 */
using System.Collections.Generic;
using AnimalSounds.Models;

namespace AnimalSounds.Droid.Helpers
{
    public class AnimalStore
    {
        /// <summary>
        /// Created during type initialization, so the list is filled before Instance first returns.
        /// </summary>
        private static AnimalStore _instance = new AnimalStore();
        /// <summary>
        /// List order is slide order: index 0 is the first card shown, and the last entry is where
        /// Previous wraps to.
        /// </summary>
        private List<Animal> _animals = new List<Animal>();

        /// <summary>
        /// A private constructor allows no instance besides the static one, so Instantiate runs
        /// once per process.
        /// </summary>
        private AnimalStore() {
            Instantiate();
        }

        /// <summary>
        /// ImagePath must name a compiled drawable and SoundPath a file in the raw folder. The
        /// slide show builds its sound URI from SoundPath, so a key with no matching raw file stops
        /// the sound from playing.
        /// </summary>
        private void Instantiate()
        {
            // This first entry is the card shown when the slide show opens.
            _animals.Add(new Animal()
            {
                Name = "tiger",
                ImagePath = "tiger",
                SoundPath = "tiger"
            });
            _animals.Add(new Animal()
            {
                Name = "alligator",
                ImagePath = "alligator",
                SoundPath = "alligator"
            });
            _animals.Add(new Animal()
            {
                Name = "baboon",
                ImagePath = "baboon",
                SoundPath = "baboon"
            });
            _animals.Add(new Animal()
            {
                Name = "bear",
                ImagePath = "bear",
                SoundPath = "bear"
            });
            _animals.Add(new Animal()
            {
                Name = "camel",
                ImagePath = "camel",
                SoundPath = "camel"
            });
            _animals.Add(new Animal()
            {
                Name = "cheetah",
                ImagePath = "cheetah",
                SoundPath = "cheetah"
            });
            _animals.Add(new Animal()
            {
                Name = "chipmunk",
                ImagePath = "chipmunk",
                SoundPath = "chipmunk"
            });
            _animals.Add(new Animal()
            {
                Name = "cougar",
                ImagePath = "cougar",
                SoundPath = "cougar"
            });
            _animals.Add(new Animal()
            {
                Name = "coyote",
                ImagePath = "coyote",
                SoundPath = "coyote"
            });
            _animals.Add(new Animal()
            {
                Name = "dog",
                ImagePath = "dog",
                SoundPath = "dog"
            });
            _animals.Add(new Animal()
            {
                Name = "wolf",
                ImagePath = "wolf",
                SoundPath = "wolf"
            });
            _animals.Add(new Animal()
            {
                Name = "jaguar",
                ImagePath = "jaguar",
                SoundPath = "jaguar"
            });
            _animals.Add(new Animal()
            {
                Name = "hyena",
                ImagePath = "hyena",
                SoundPath = "hyena"
            });
            _animals.Add(new Animal()
            {
                Name = "lemur",
                ImagePath = "lemur",
                SoundPath = "lemur"
            });
            _animals.Add(new Animal()
            {
                Name = "lion",
                ImagePath = "lion",
                SoundPath = "lion"
            });
            _animals.Add(new Animal()
            {
                Name = "panther",
                ImagePath = "panther",
                SoundPath = "panther"
            });
            _animals.Add(new Animal()
            {
                Name = "raccoon",
                ImagePath = "raccoon",
                SoundPath = "raccoon"
            });
            _animals.Add(new Animal()
            {
                Name = "fox",
                ImagePath = "fox",
                SoundPath = "fox"
            });
            _animals.Add(new Animal()
            {
                Name = "squirrel",
                ImagePath = "squirrel",
                SoundPath = "squirrel"
            });
            _animals.Add(new Animal()
            {
                Name = "monkey",
                ImagePath = "monkey",
                SoundPath = "monkey"
            });
            _animals.Add(new Animal()
            {
                Name = "whale",
                ImagePath = "whale",
                SoundPath = "whale"
            });
            _animals.Add(new Animal()
            {
                Name = "sealion",
                ImagePath = "sealion",
                SoundPath = "sealion"
            });
            _animals.Add(new Animal()
            {
                Name = "penguin",
                ImagePath = "penguin",
                SoundPath = "penguin"
            });
            _animals.Add(new Animal()
            {
                Name = "zebra",
                ImagePath = "zebra",
                SoundPath = "zebra"
            });
            _animals.Add(new Animal()
            {
                Name = "rhino",
                ImagePath = "rhino",
                SoundPath = "rhino"
            });
            _animals.Add(new Animal()
            {
                Name = "hippo",
                ImagePath = "hippo",
                SoundPath = "hippo"
            });
            _animals.Add(new Animal()
            {
                Name = "elephant",
                ImagePath = "elephant",
                SoundPath = "elephant"
            });
            _animals.Add(new Animal()
            {
                Name = "snake",
                ImagePath = "snake",
                SoundPath = "snake"
            });
            // The display name keeps its space because it is spoken and shown, while the resource
            // keys use an underscore, since Android resource names can't contain spaces.
            _animals.Add(new Animal()
            {
                Name = "guinea pig",
                ImagePath = "guinea_pig",
                SoundPath = "guinea_pig"
            });
            // The last entry: Next from here wraps to the first entry, and Previous from the first
            // entry comes here.
            _animals.Add(new Animal()
            {
                Name = "pig",
                ImagePath = "pig",
                SoundPath = "pig"
            });

        }

    public static AnimalStore Instance { get{ return _instance; } }

        /// <summary>
        /// Returns the live list itself, not a copy, so any change a caller makes is seen by every
        /// screen that reads it.
        /// </summary>
        public List<Animal> Animals
        {
            get { return _animals; }
        }
    }
}
