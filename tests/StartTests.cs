using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("PesterOuya.Tests.StartFirst", "PesterOuya.Tests")]

namespace PesterOuya.Tests
{
    // Each game stepped by the other tests leaves GL contexts that only Run's loop disposes, and
    // that crashes once their windows are gone; so the one test that runs the loop goes first.
    public class StartFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName.EndsWith(nameof(StartTests)) ? 0 : 1);
        }
    }

    public class StartTests
    {
        [Fact]
        public void LaunchedActivityRunsIntroToTitleAndAsksForReceipts()
        {
            var instance = typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);
            var before = instance.GetValue(null);
            var run = new Thread(() => Play.OnGameThread(() => Android.App.Activity.Launch(new Activity1())));
            run.Start();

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
            Assert.True(run.Join(TimeSpan.FromSeconds(30)), "the game did not stop");
            // The activity leaves its game to the end of the process; left undisposed here, its
            // finalizer would shut SDL down under a later test's game.
            Play.OnGameThread(game.Dispose);
            Assert.True(atTitle, "the intro never reached the title with the receipts asked for");
            Assert.True(game.Get<bool>("TrialSwitch"));
        }
    }
}
