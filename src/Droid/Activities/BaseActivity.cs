using Android.App;
using Android.OS;

namespace AnimalSounds.Droid.Activities
{
    /// <summary>
    /// Shows the layout that the subclass names in LayoutResource.
    /// </summary>
    public abstract class BaseActivity : Activity
    {
        protected abstract int LayoutResource { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(LayoutResource);
        }
    }
}
