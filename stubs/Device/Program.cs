// The stand-in device's console: it runs the app and takes a command a line from standard input.
using System;
using System.Reflection;
using Android.App;

Device.Run(Assembly.Load("AnimalSounds.Droid"), Console.In);
