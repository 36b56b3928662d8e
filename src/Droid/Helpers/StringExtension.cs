/*
 * Extension methods that turn a bare resource name into an android.resource URI string for the
 * drawable or raw folder of a fixed package name.
 */
using System;
namespace AnimalSounds.Droid.Helpers
{
    public static class StringExtension
    {
        public static string ToAndroidDrawablePath(this string str) 
        {
            return String.Format("android.resource://com.dratetor.animalsounds/drawable/{0}", str);
        }

        public static string ToAndroidRawPath(this string str)
        {
            return String.Format("android.resource://com.dratetor.animalsounds/raw/{0}", str);
        }
    }
}
