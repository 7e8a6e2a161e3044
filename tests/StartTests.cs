using System;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace PesterOuya.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchedActivityRunsIntroToTitleAndAsksForReceipts()
        {
            var instance = typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);
            var before = instance.GetValue(null);
            var run = System.Threading.Tasks.Task.Run(() => Play.OnGameThread(() => Android.App.Activity.Launch(new Activity1())));

            Game1 game = null;
            bool atTitle = false;
            for (var deadline = DateTime.Now.AddSeconds(60); DateTime.Now < deadline && !atTitle; Thread.Sleep(100))
            {
                game = instance.GetValue(null) as Game1;
                atTitle = game != null && game != before && game.Get<object>("Menuinst") != null
                    && game.Get<int>("Menuinst.MenuTick") == 0
                    && game.Get<object>("TaskRequestReceipts") != null;
            }
            game?.Exit();
            Assert.True(run.Wait(TimeSpan.FromSeconds(30)), "the game did not stop");
            Assert.True(atTitle, "the intro never reached the title with the receipts asked for");
            Assert.True(game.Get<bool>("TrialSwitch"));
        }
    }
}
