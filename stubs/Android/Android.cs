// Stand-in for the Android platform (Mono.Android), which cannot be had here: only the members
// the app calls. What a person would see or hear is printed, a line each, on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    /// <summary>
    /// A screen; its views come from the layout file that SetContentView names.
    /// </summary>
    public class Activity : Context
    {
        private readonly Dictionary<int, View> _views = new Dictionary<int, View>();

        /// <summary>
        /// The lifecycle methods do nothing here, and the stub never checks that an override called
        /// its base, unlike Android, which throws SuperNotCalledException when it is not called.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Only elements with an android:id become views, flat and without parents, and a size is
        /// the leading digits of layout_width or layout_height, so match_parent or wrap_content
        /// gives 0, unlike Android, which inflates the whole tree and measures each view.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var layout = XDocument.Load(Resources.FileOf("layout", Resources.NameOf("layout", layoutResID)));
            foreach (var element in layout.Descendants().Where(e => e.Attribute(android + "id") != null))
            {
                var name = element.Name.LocalName.Contains('.') ? element.Name.LocalName : "Android.Widget." + element.Name.LocalName;
                var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes()
                    .First(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)));
                view.Width = Size((string)element.Attribute(android + "layout_width"));
                view.Height = Size((string)element.Attribute(android + "layout_height"));
                var id = (string)element.Attribute(android + "id");
                _views[Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", PackageName)] = view;
            }
        }

        private static int Size(string value)
        {
            int.TryParse(new string(value.TakeWhile(char.IsDigit).ToArray()), out var size);
            return size;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return _views.TryGetValue(id, out var view) ? (T)view : null;
        }

        public void StartActivity(Type type)
        {
            Device.Post(() => Device.Open(type));
        }
    }

    /// <summary>
    /// The stand-in device, one per process: a stack of activities and a main loop, driven by a
    /// command a line.
    /// </summary>
    public static class Device
    {
        private static readonly List<Activity> _stack = new List<Activity>();
        private static readonly Queue<Action> _loop = new Queue<Action>();

        private static Activity Top => _stack.LastOrDefault();

        /// <summary>
        /// Queues an action for the main loop, which runs it after the current step.
        /// </summary>
        public static void Post(Action action)
        {
            _loop.Enqueue(action);
        }

        /// <summary>
        /// Launches the app's MainLauncher activity, then runs `tap id`, `back`, `pause` and
        /// `resume` a line each until the input ends.
        /// </summary>
        public static void Run(Assembly app, TextReader input)
        {
            _stack.Clear();
            _loop.Clear();
            Open(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            RunLoop();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var command = words.FirstOrDefault();
                if (command == "tap" && words.Length == 2)
                {
                    var view = Top?.FindViewById<View>(Top.Resources.GetIdentifier(words[1], "id", Top.PackageName));
                    if (view == null)
                    {
                        Console.WriteLine($"no view {words[1]} on this screen");
                    }
                    view?.PerformClick();
                }
                else if (command == "back" && Top != null)
                {
                    // Android also calls OnStop on the closing screen, and OnRestart and OnStart
                    // on the one beneath; this stub calls none of them, here or when it opens a
                    // screen.
                    var closed = Top;
                    Pause(closed);
                    _stack.Remove(closed);
                    if (Top != null)
                    {
                        Resume(Top);
                    }
                    closed.OnDestroy();
                }
                else if (command == "pause" && Top != null)
                {
                    Pause(Top);
                }
                else if (command == "resume" && Top != null)
                {
                    Resume(Top);
                }
                else if (command != null)
                {
                    Console.WriteLine($"cannot {line} here");
                }
                RunLoop();
            }
        }

        internal static void Open(Type type)
        {
            if (Top != null)
            {
                Pause(Top);
            }
            var activity = (Activity)Activator.CreateInstance(type);
            _stack.Add(activity);
            activity.OnCreate(null);
            Resume(activity);
        }

        private static void Pause(Activity activity)
        {
            activity.OnPause();
            Console.WriteLine($"screen {activity.GetType().Name} paused");
        }

        private static void Resume(Activity activity)
        {
            activity.OnResume();
            Console.WriteLine($"screen {activity.GetType().Name} shown");
        }

        private static void RunLoop()
        {
            while (_loop.Count > 0)
            {
                _loop.Dequeue()();
            }
        }
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator
    {
        float GetInterpolation(float input);
    }
}

namespace Android.Content
{
    public class Context
    {
        /// <summary>
        /// The package that the app's manifest names.
        /// </summary>
        public string PackageName => (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Root.Attribute("package");

        public Resources Resources => new Resources(GetType().Assembly);
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Reads the ids of the app's Resource class, and the files of Resources/ copied beside the
    /// build.
    /// </summary>
    public class Resources
    {
        private readonly Type _resource;

        internal Resources(Assembly app)
        {
            _resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource");
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return (int?)Kind(defType)?.GetField(name)?.GetValue(null) ?? 0;
        }

        internal string NameOf(string defType, int id)
        {
            return Kind(defType)?.GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;
        }

        private Type Kind(string defType)
        {
            return _resource?.GetNestedType(char.ToUpper(defType[0]) + defType.Substring(1));
        }

        /// <summary>
        /// The file of Resources/defType/ whose name without extension is name, or null.
        /// </summary>
        internal static string FileOf(string defType, string name)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", defType);
            return Directory.EnumerateFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
        }
    }
}

namespace Android.Graphics
{
    /// <summary>
    /// Plain: nothing is rendered here.
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// Camera and Matrix compute nothing here, unlike Android, where RotateY and the
        /// translations build the 3D transform that GetMatrix writes into the matrix.
        /// </summary>
        public void Save()
        {
        }

        public void RotateY(float deg)
        {
        }

        public void GetMatrix(Matrix matrix)
        {
        }

        public void Restore()
        {
        }
    }

    /// <summary>
    /// Plain: nothing is rendered here.
    /// </summary>
    public class Matrix
    {
        public void PreTranslate(float dx, float dy)
        {
        }

        public void PostTranslate(float dx, float dy)
        {
        }
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        private string _source;

        public bool IsPlaying { get; private set; }
        public bool Looping { get; set; }

        /// <summary>
        /// A player for the raw resource of that id, or null when there is no such file.
        /// </summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            var name = context.Resources.NameOf("raw", resid);
            return Resources.FileOf("raw", name) == null ? null : new MediaPlayer { _source = "raw/" + name };
        }

        /// <summary>
        /// Takes android.resource://package/raw/name, where package is the app's.
        /// </summary>
        public void SetDataSource(Context context, Android.Net.Uri uri)
        {
            var prefix = $"android.resource://{context.PackageName}/raw/";
            var text = uri.ToString();
            if (!text.StartsWith(prefix) || Resources.FileOf("raw", text.Substring(prefix.Length)) == null)
            {
                throw new IOException("setDataSource failed: " + text);
            }
            _source = "raw/" + text.Substring(prefix.Length);
        }

        /// <summary>
        /// Prepare does nothing and no player state is checked, so Start works straight after Stop
        /// or Release, unlike Android, which throws IllegalStateException unless the player is
        /// prepared again after Stop, and on any call after Release.
        /// </summary>
        public void Prepare()
        {
        }

        public void Start()
        {
            if (!IsPlaying)
            {
                IsPlaying = true;
                Console.WriteLine($"sound {_source} started" + (Looping ? ", looping" : ""));
            }
        }

        public void Pause()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                Console.WriteLine($"sound {_source} paused");
            }
        }

        public void Stop()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                Console.WriteLine($"sound {_source} stopped");
            }
        }

        public void Reset()
        {
            Stop();
            _source = null;
        }

        public void Release()
        {
            Stop();
            Console.WriteLine("player released");
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Error = -1,
        Success = 0
    }

    public enum QueueMode
    {
        Flush = 0
    }

    public class TextToSpeech
    {
        private float _rate = 1;

        /// <summary>
        /// Speech is ready at once: OnInit(Success) is posted to the main loop.
        /// </summary>
        public TextToSpeech(Context context, IOnInitListener listener)
        {
            // Initialization always succeeds here and is reported on the next loop step, unlike
            // Android, where it depends on the installed speech engine and can fail.
            Device.Post(() => listener.OnInit(OperationResult.Success));
        }

        public void Shutdown()
        {
            Console.WriteLine("speech shut down");
        }

        public void SetSpeechRate(float speechRate)
        {
            _rate = speechRate;
        }

        /// <summary>
        /// queueMode and params are ignored; the text is only printed with the current rate.
        /// </summary>
        public void Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
        {
            Console.WriteLine($"spoken \"{text}\" at rate {_rate.ToString(CultureInfo.InvariantCulture)}");
        }

        public interface IOnInitListener
        {
            void OnInit(OperationResult status);
        }
    }
}

namespace Android.Views
{
    public class View
    {
        public event EventHandler Click;

        public int Width { get; internal set; }
        public int Height { get; internal set; }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// Runs the animation from start to end at once, then raises its AnimationEnd.
        /// </summary>
        public void StartAnimation(Animations.Animation animation)
        {
            animation.Run(Width, Height);
        }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class AccelerateInterpolator : IInterpolator
    {
        public float GetInterpolation(float input)
        {
            return input * input;
        }
    }

    public class Transformation
    {
        public Matrix Matrix { get; } = new Matrix();
    }

    public abstract class Animation
    {
        private const int Frames = 10;

        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public IInterpolator Interpolator { get; set; }

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
        }

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        /// <summary>
        /// Duration and FillAfter are ignored and eleven frames run at once on the caller's thread,
        /// time 0 to 1 in steps of 0.1, with the view's own size passed as its parent's, unlike
        /// Android, which draws frames over Duration and passes the parent's real size.
        /// </summary>
        internal void Run(int width, int height)
        {
            Initialize(width, height, width, height);
            var transformation = new Transformation();
            for (var frame = 0; frame <= Frames; frame++)
            {
                var time = (float)frame / Frames;
                ApplyTransformation(Interpolator == null ? time : Interpolator.GetInterpolation(time), transformation);
            }
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs());
        }

        public class AnimationEndEventArgs : EventArgs
        {
        }
    }
}

namespace Android.Widget
{
    public class ImageView : View
    {
    }

    public class LinearLayout : View
    {
    }

    public class TextView : View
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Console.WriteLine("text " + value);
            }
        }
    }
}
