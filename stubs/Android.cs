// Stand-in for the Android host (Xamarin.Android and MonoGame's Android activity): only the
// members Activity1 and Resource use, so the game runs on the desktop. The Android system's own
// part, creating the launcher activity and calling OnCreate, is Launcher.Main.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Activity
    {
        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        protected virtual void OnCreate(Android.OS.Bundle bundle) { }

        // The desktop window is the game's own; there is no view tree to put it in.
        public void SetContentView(GameWindow view) { }

        // What the system does for the launcher activity.
        public static void Launch(Activity activity) => activity.OnCreate(null);
    }
}

namespace Android.Content
{
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, Keyboard = 0x10, KeyboardHidden = 0x20 }

    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }
}

namespace Android.Content.Res
{
    public class Resources
    {
        // A raw resource is the file Resources/raw/<name> beside the program.
        public Stream OpenRawResource(int id)
        {
            foreach (var field in typeof(PesterOuya.Resource.Raw).GetFields())
            {
                if (field.IsLiteral && (int)field.GetRawConstantValue() == id)
                {
                    return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Resources", "raw", field.Name));
                }
            }
            throw new FileNotFoundException("No raw resource with id " + id);
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Views
{
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The ids in Resource are fixed constants here, so there is nothing to update.
        public static void UpdateIdValues() { }
    }
}

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }

    public static class AndroidGameExtensions
    {
        private static Android.App.Activity activity;

        extension(Game)
        {
            // The activity the game was started from, as MonoGame's Android Game holds it.
            public static Android.App.Activity Activity
            {
                get => activity;
                set => activity = value;
            }
        }
    }
}
