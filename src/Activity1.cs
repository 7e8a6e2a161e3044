using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using Ouya.Console.Api;

namespace PesterOuya
{
    /// <summary>
    /// SingleInstance with retained task state keeps one activity, so OnCreate and the store Init
    /// are not repeated for a second launch.
    /// </summary>
    [Activity(Label = "PesterOuya"
            , ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation |
                                     Android.Content.PM.ConfigChanges.Keyboard |
                                     Android.Content.PM.ConfigChanges.KeyboardHidden
            , Icon = "@drawable/icon"
            , MainLauncher = true
            , AlwaysRetainTaskState = true
            , LaunchMode = Android.Content.PM.LaunchMode.SingleInstance
            , Theme = "@style/Theme.Splash")]
    [IntentFilter(new[] { "android.intent.action.MAIN" }, Categories = new[] { "android.intent.category.LAUNCHER", "tv.ouya.intent.category.GAME" })]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
    {
        public const string DEVELOPER_ID = "YOUR_DEVELOPER_ID"; 
        // Static so other code can reach the store facade; it stays null until OnCreate has run
        // Init.
        public static OuyaFacade PurchaseFacade; 

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // Wire the android activity to the Game engine
            Game.Activity = this;
 
            // The game window must exist before SetContentView; Run comes after the store setup
            // below, because the game asks the store for the gamer id from its tenth frame on.
            var g = new Game1();
            SetContentView(g.Window);

             // Load the application key
            byte[] body = null;
            // The raw "key" resource is read whole into memory because Init takes the key as a
            // byte array, not a stream.
            using (Stream inputStream = Resources.OpenRawResource(Resource.Raw.key))
            {
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // CopyTo drains the resource stream so ToArray returns every byte; both
                    // streams close when the using blocks end.
                    inputStream.CopyTo(outputStream);
                    body = outputStream.ToArray();
                }
            }
            
            // OuyaFacade.Instance is a convenience for accessing the Facade C# API
            PurchaseFacade = OuyaFacade.Instance;

            // Initialize Ouya's Purchasing API
            PurchaseFacade.Init(this, DEVELOPER_ID, body);   

            // Run the game
            g.Run();


            
            
        }

    }
}
