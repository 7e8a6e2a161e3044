// Stand-in for the Android system's launch of the main activity: it creates Activity1 and calls
// OnCreate, which runs the game until its window closes.
namespace PesterOuya
{
    public static class Launcher
    {
        public static void Main()
        {
            Android.App.Activity.Launch(new Activity1());
        }
    }
}
