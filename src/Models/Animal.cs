namespace AnimalSounds.Models
{
    /// <summary>
    /// One card of the slide show: the name shown and spoken, and the base names of its picture
    /// and sound resources.
    /// </summary>
    public class Animal
    {
        public string Name { get; set; }
        public string ImagePath { get; set; }
        public string SoundPath { get; set; }
    }
}
