/*
 * Loads the game's sounds, textures and fonts, and builds a row of five labelled buttons for
 * product lists, purchases, receipts, the UUID and pausing. Each button is set up the same way,
 * added to m_buttons, and linked to its neighbours in m_focusManager so that focus can step left
 * and right along the row, starting at the first button. The assets are then loaded through the
 * ContentManager and stored on shared objects such as AudioInst, Oncominginst, Roadinst, Menuinst,
 * Rivalinst, Textinst and PowerUpInst, or on fields of Game1 itself. Saved data is read last,
 * through a fixed series of SaveGameInst calls.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PesterOuya
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// MonoGame calls this once the GraphicsDevice exists, which every new SpriteBatch below
        /// needs. Content.Load throws ContentLoadException when an asset name is not in the content
        /// project, so a renamed or removed asset stops the method at that line and nothing after
        /// it is loaded. The ContentManager caches each asset by name, so loading the same name
        /// more than once returns the shared instance rather than a new copy.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // This single font is passed to all five buttons. The same asset is loaded again later
            // for Menuinst.Font4, and the cache hands back the same object both times.
            font = Content.Load<SpriteFont>("SpriteFont5");

            BtnGetProducts = new ButtonSprite();
            // Both texture arguments are the same "Block" asset, and the four buttons after this
            // one are set up the same way.
            BtnGetProducts.Initialize(
                font,
                Content.Load<Texture2D>("Block"),
                Content.Load<Texture2D>("Block"));
            // All five buttons share y = 200, and their x values rise from 150 through 600, 1100
            // and 1400 to 1650. That puts them in one row whose left-to-right order matches the
            // focus chain set up below.
            BtnGetProducts.Position = new Vector2(150, 200);
            // The horizontal factor goes down with the label length across the row: 2 here and for
            // "Request Purchase", then 1.5, 1.25 and 1 for the shorter labels. The vertical factor
            // stays at 0.5 for every button.
            BtnGetProducts.TextureScale = new Vector2(2f, 0.5f);
            BtnGetProducts.Text = "Get Product List";
            BtnGetProducts.TextOffset = new Vector2(40, 20);

            // The buttons go into m_buttons in the same left-to-right order as their positions.
            m_buttons.Add(BtnGetProducts);

            BtnPurchase = new ButtonSprite();
            BtnPurchase.Initialize(
                font,
                Content.Load<Texture2D>("Block"),
                Content.Load<Texture2D>("Block"));
            BtnPurchase.Position = new Vector2(600, 200);
            BtnPurchase.TextureScale = new Vector2(2f, 0.5f);
            BtnPurchase.Text = "Request Purchase";
            BtnPurchase.TextOffset = new Vector2(40, 20);

            m_buttons.Add(BtnPurchase);

            BtnGetReceipts = new ButtonSprite();
            BtnGetReceipts.Initialize(
                font,
                Content.Load<Texture2D>("Block"),
                Content.Load<Texture2D>("Block"));
            BtnGetReceipts.Position = new Vector2(1100, 200);
            BtnGetReceipts.TextureScale = new Vector2(1.5f, 0.5f);
            BtnGetReceipts.Text = "Get Receipts";
            BtnGetReceipts.TextOffset = new Vector2(30, 20);

            m_buttons.Add(BtnGetReceipts);

            BtnGetUUID = new ButtonSprite();
            BtnGetUUID.Initialize(
                font,
                Content.Load<Texture2D>("Block"),
                Content.Load<Texture2D>("Block"));
            BtnGetUUID.Position = new Vector2(1400, 200);
            BtnGetUUID.TextureScale = new Vector2(1.25f, 0.5f);
            BtnGetUUID.Text = "Get UUID";
            BtnGetUUID.TextOffset = new Vector2(30, 20);

            m_buttons.Add(BtnGetUUID);

            BtnPause = new ButtonSprite();
            BtnPause.Initialize(
                font,
                Content.Load<Texture2D>("Block"),
                Content.Load<Texture2D>("Block"));
            BtnPause.Position = new Vector2(1650, 200);
            BtnPause.TextureScale = new Vector2(1f, 0.5f);
            BtnPause.Text = "Pause";
            BtnPause.TextOffset = new Vector2(30, 20);

            m_buttons.Add(BtnPause);

            // Focus starts on the leftmost button, which is also the only entry in the chain with
            // no Left neighbour.
            m_focusManager.SelectedButton = BtnGetProducts;

            // Each mapping names only the button's Left and Right neighbours. Starting from here,
            // four moves to the right visit Purchase, Receipts, UUID and then Pause. Because this
            // entry has no Left, it is the left end of the chain.
            m_focusManager.Mappings[BtnGetProducts]
                = new FocusManager.ButtonMapping
                { Right = BtnPurchase };

            m_focusManager.Mappings[BtnPurchase]
                = new FocusManager.ButtonMapping
                {
                    Left = BtnGetProducts,
                    Right = BtnGetReceipts
                };

            m_focusManager.Mappings[BtnGetReceipts]
                = new FocusManager.ButtonMapping
                {
                    Left = BtnPurchase,
                    Right = BtnGetUUID
                };

            m_focusManager.Mappings[BtnGetUUID]
                = new FocusManager.ButtonMapping
                {
                    Left = BtnGetReceipts,
                    Right = BtnPause
                };

            // This entry sets only Left, so Pause is the right end of the chain. A new button
            // added to the row needs its own entry here, and its neighbours' entries must be
            // updated to point to it, or focus can never reach it.
            m_focusManager.Mappings[BtnPause]
                = new FocusManager.ButtonMapping
                {
                    Left = BtnGetUUID
                };

            // Each field is named after the track the level select shows for it; the "Driven"
            // asset is the Arcade Ambiance track.
            AudioInst.Bonus1 = Content.Load<Song>("descent");
            // Each track is stored as a Song on AudioInst, not as a SoundEffect like the short
            // sounds below.
            AudioInst.Bonus2 = Content.Load<Song>("breakthru");
            AudioInst.ambiance = Content.Load<Song>("Driven");
            AudioInst.Drifted = Content.Load<Song>("Drifted");
            AudioInst.MadMen = Content.Load<Song>("Madmen");
            AudioInst.Wicked = Content.Load<Song>("wicked");
            AudioInst.Strangled = Content.Load<Song>("Strangled");
            AudioInst.HardNoise = Content.Load<Song>("hardnoise");

            // Short one-shot sounds are stored as SoundEffect fields on Game1.
            Ding = Content.Load<SoundEffect>("Ding");
            // The field name and the asset name differ here, and again for MenuSelect ("Select")
            // and Destroy ("damage").
            HyperSound = Content.Load<SoundEffect>("BombSound");
            Chosen = Content.Load<SoundEffect>("Chosen");
            PickUp = Content.Load<SoundEffect>("PickUp");
            Death = Content.Load<SoundEffect>("Death");
            LevelUpSound = Content.Load<SoundEffect>("LevelUpSound");
            MenuSelect = Content.Load<SoundEffect>("Select");
            IntroBoom = Content.Load<SoundEffect>("IntroBoom");
            Destroy = Content.Load<SoundEffect>("damage");
            Shoot = Content.Load<SoundEffect>("Shoot");
            // This loads the same "PickUp" asset as PickUp above, so Collect and PickUp hold one
            // shared instance.
            Collect = Content.Load<SoundEffect>("PickUp");

            Trial = Content.Load<Texture2D>("Trial");
            Warning = Content.Load<Texture2D>("Warning");
            ExitSplash = Content.Load<Texture2D>("ExitSplash");
            ExitSplashKey = Content.Load<Texture2D>("ExitSplashKey");

            // Together with spriteBatch above, six batches are created, all bound to the same
            // GraphicsDevice. Each one needs its own Begin and End wherever it is used.
            TextBatch = new SpriteBatch(GraphicsDevice);
            MenuBatch = new SpriteBatch(GraphicsDevice);
            OncomingBatch = new SpriteBatch(GraphicsDevice);
            RoadBatch = new SpriteBatch(GraphicsDevice);
            RivalBatch = new SpriteBatch(GraphicsDevice);

            Paused = Content.Load<Texture2D>("Paused");
            PausedKey = Content.Load<Texture2D>("PausedKey");

            // Oncominginst takes the player ship, its shots, the power-ups and the HUD textures.
            // Several of these are loaded again for other holders further down.
            Oncominginst.CBShip = Content.Load<Texture2D>("PlayerCB");
            Oncominginst.Fader = Content.Load<Texture2D>("Fader");
            Oncominginst.Speed = Content.Load<Texture2D>("Speed");
            // "Block" is the same texture used for the buttons, and it is shared with block,
            // Roadinst.Block and Menuinst.MusicBackTex.
            Oncominginst.OncomingTexture = Content.Load<Texture2D>("Block");
            Oncominginst.HyperBarText = Content.Load<Texture2D>("heathbar");
            Oncominginst.Health = Content.Load<Texture2D>("health");
            Oncominginst.PlayerTexture = Content.Load<Texture2D>("Player");
            Oncominginst.ShootLeft = Content.Load<Texture2D>("FireRight");
            Oncominginst.ShootRight = Content.Load<Texture2D>("FireLeft");
            Oncominginst.FireMain = Content.Load<Texture2D>("FireMain");
            Oncominginst.FireMainRight = Content.Load<Texture2D>("FireMainRight");
            Oncominginst.ShootTexture = Content.Load<Texture2D>("Fire");
            Oncominginst.PowerUp1 = Content.Load<Texture2D>("powerUp1");
            Oncominginst.PowerUp2 = Content.Load<Texture2D>("powerUp2");
            Oncominginst.PowerUp3 = Content.Load<Texture2D>("powerUp3");
            Oncominginst.PowerUp4 = Content.Load<Texture2D>("powerUp4");

            Oncominginst.BombTex = Content.Load<Texture2D>("bomb");
            Oncominginst.ScreenBomb = Content.Load<Texture2D>("bombSprite");
            Oncominginst.Fire2 = Content.Load<Texture2D>("Fire2");
            BuyScreen = Content.Load<Texture2D>("buyscreen");
            block = Content.Load<Texture2D>("Block");

            // Menuinst and Roadinst each receive the same cached MainCity texture, and likewise
            // cloudSky on the next pair of lines.
            Menuinst.MenuTexture6 = Content.Load<Texture2D>("MainCity");
            Roadinst.MainCity = Content.Load<Texture2D>("MainCity");

            Menuinst.MenuTexture7 = Content.Load<Texture2D>("cloudSky");
            Roadinst.CloudSky = Content.Load<Texture2D>("cloudSky");

            Roadinst.Block = Content.Load<Texture2D>("Block");

            // RoadTexture is the "sky" asset, which Menuinst.MenuTexture3 also uses.
            Roadinst.RoadTexture = Content.Load<Texture2D>("sky");
            Roadinst.CloudTexture = Content.Load<Texture2D>("cloud");
            Roadinst.SeaTexture = Content.Load<Texture2D>("Sea");
            Roadinst.LightTexture = Content.Load<Texture2D>("lights");
            Roadinst.MoonTexture = Content.Load<Texture2D>("moon");
            Roadinst.TheClouds = Content.Load<Texture2D>("Theclouds");
            Roadinst.Neon = Content.Load<Texture2D>("Neon");
            Roadinst.NeonOver = Content.Load<Texture2D>("NeonOver");

            Roadinst.Blood = Content.Load<Texture2D>("Blood");

            Roadinst.Side1 = Content.Load<Texture2D>("BackGround1");
            Roadinst.Side2 = Content.Load<Texture2D>("BackGround2");
            Roadinst.Side3 = Content.Load<Texture2D>("BackGround3");
            Roadinst.Side4 = Content.Load<Texture2D>("BackGround4");

            Roadinst.Side1Key = Content.Load<Texture2D>("BackGround1Key");
            Roadinst.Side2Key = Content.Load<Texture2D>("BackGround2Key");
            Roadinst.Side4Key = Content.Load<Texture2D>("BackGround4Key");

            // The menu reuses the four background textures and their key textures already given to
            // Roadinst, so each pair of fields refers to one shared object.
            Menuinst.Side1 = Content.Load<Texture2D>("BackGround1");
            Menuinst.Side2 = Content.Load<Texture2D>("BackGround2");
            Menuinst.Side3 = Content.Load<Texture2D>("BackGround3");
            Menuinst.Side4 = Content.Load<Texture2D>("BackGround4");

            Menuinst.Side1Key = Content.Load<Texture2D>("BackGround1Key");
            Menuinst.Side2Key = Content.Load<Texture2D>("BackGround2Key");
            Menuinst.Side4Key = Content.Load<Texture2D>("BackGround4Key");

            Menuinst.UnlockGame = Content.Load<Texture2D>("UnlockGame");

            Oncominginst.Player3 = Content.Load<Texture2D>("Player3");

            Menuinst.Credits = Content.Load<Texture2D>("Credits");
            Menuinst.OtherGames = Content.Load<Texture2D>("OtherGames");

            // Rivalinst holds the enemy, boss, bullet and power-up textures. PowerUpTexture here
            // is the same powerUp1 asset as Oncominginst.PowerUp1.
            Rivalinst.Geisha3 = Content.Load<Texture2D>("Geisha3");
            Rivalinst.Sway = Content.Load<Texture2D>("Sway");
            Rivalinst.RivalTexture = Content.Load<Texture2D>("Bullet");
            Rivalinst.PowerUpTexture = Content.Load<Texture2D>("powerUp1");
            Rivalinst.PowerUpBig = Content.Load<Texture2D>("powerUpBig");
            Rivalinst.PowerUpSmall = Content.Load<Texture2D>("powerUpSmall");
            Rivalinst.Timer = Content.Load<Texture2D>("Timer");
            Rivalinst.Bullet3 = Content.Load<Texture2D>("Bullet3");
            Rivalinst.GeishaTexture = Content.Load<Texture2D>("Geisha");
            Rivalinst.Hornet = Content.Load<Texture2D>("Hornet");
            Rivalinst.Ninja = Content.Load<Texture2D>("Ninja");
            Rivalinst.Head = Content.Load<Texture2D>("Head");
            Rivalinst.Star = Content.Load<Texture2D>("star");
            Rivalinst.Bird = Content.Load<Texture2D>("bird");
            Rivalinst.BossTexture = Content.Load<Texture2D>("BOSS");
            Rivalinst.Boss2Texture = Content.Load<Texture2D>("Boss2");
            Rivalinst.Boss3Texture = Content.Load<Texture2D>("BOSS3");
            Rivalinst.Boss5Texture = Content.Load<Texture2D>("BOSS5");
            Rivalinst.Boss4 = Content.Load<Texture2D>("BOSS4");
            Rivalinst.AstroidTex = Content.Load<Texture2D>("Astroid");
            Rivalinst.Rocket = Content.Load<Texture2D>("Rocket");
            Rivalinst.FlyLeft = Content.Load<Texture2D>("FlyLeft");
            Rivalinst.FlyRight = Content.Load<Texture2D>("FlyRight");
            Rivalinst.Bullet4 = Content.Load<Texture2D>("Bullet4");
            // This line stores into Oncominginst even though it sits among the Rivalinst
            // assignments.
            Oncominginst.PowerBullet = Content.Load<Texture2D>("PowerBullet");
            Rivalinst.Bullet5 = Content.Load<Texture2D>("Bullet5");
            Rivalinst.Shot1 = Content.Load<Texture2D>("Shot1");

            // The menu's six ship previews reuse enemy textures already loaded for Rivalinst:
            // Geisha, Hornet, Ninja, bird, BOSS and Astroid.
            Menuinst.Ship1 = Content.Load<Texture2D>("Geisha");
            Menuinst.Ship2 = Content.Load<Texture2D>("Hornet");
            Menuinst.Ship3 = Content.Load<Texture2D>("Ninja");
            Menuinst.Ship4 = Content.Load<Texture2D>("bird");
            Menuinst.Ship5 = Content.Load<Texture2D>("BOSS");
            Menuinst.Ship6 = Content.Load<Texture2D>("Astroid");

            // These are the three player ship textures already held by Oncominginst as
            // PlayerTexture, CBShip and Player3.
            Menuinst.ShipSprite1 = Content.Load<Texture2D>("Player");
            Menuinst.ShipSprite2 = Content.Load<Texture2D>("PlayerCB");
            Menuinst.ShipSprite3 = Content.Load<Texture2D>("Player3");

            Menuinst.Right = Content.Load<Texture2D>("RightButton");
            Menuinst.Banner = Content.Load<Texture2D>("Banner");

            // Rivalinst.Exlpo and ExplosionText on Game1 share the one "explo" texture.
            Rivalinst.Exlpo = Content.Load<Texture2D>("explo");

            ExplosionText = Content.Load<Texture2D>("explo");

            // Textinst and Menuinst share the Ariel and MenuFont instances. Menuinst also gets
            // MusicFont and two numbered fonts, and CollectText uses a third numbered font.
            Textinst.Font1 = Content.Load<SpriteFont>("Ariel");
            Textinst.Font2 = Content.Load<SpriteFont>("MenuFont");
            Textinst.Font3 = Content.Load<SpriteFont>("TimerFont");
            Menuinst.Font1 = Content.Load<SpriteFont>("Ariel");
            Menuinst.Font2 = Content.Load<SpriteFont>("MenuFont");
            Menuinst.Font3 = Content.Load<SpriteFont>("MusicFont");
            Menuinst.Font4 = Content.Load<SpriteFont>("SpriteFont5");
            Menuinst.Font5 = Content.Load<SpriteFont>("SpriteFont7");
            CollectText = Content.Load<SpriteFont>("SpriteFont6");

            // The menu backdrop layers reuse the Sea, moon, sky, lights and Neon textures that
            // Roadinst also draws.
            Menuinst.MenuTexture = Content.Load<Texture2D>("Sea");
            Menuinst.MenuTexture2 = Content.Load<Texture2D>("moon");
            Menuinst.MenuTexture3 = Content.Load<Texture2D>("sky");
            Menuinst.MenuTexture4 = Content.Load<Texture2D>("lights");
            Menuinst.MenuTexture5 = Content.Load<Texture2D>("Neon");

            Menuinst.Header = Content.Load<Texture2D>("Header");
            Menuinst.HeaderTrial = Content.Load<Texture2D>("HeaderTrial");
            Menuinst.ArcadeTex = Content.Load<Texture2D>("Arcade");
            Menuinst.ArrangeTex = Content.Load<Texture2D>("Arrange");
            // This asset name contains a space, and it must match the content project exactly for
            // the load to succeed.
            Menuinst.Arrange2Tex = Content.Load<Texture2D>("Arrange 2");
            Menuinst.High = Content.Load<Texture2D>("High");
            Menuinst.ExitTex = Content.Load<Texture2D>("Exit");
            Menuinst.MusicBackTex = Content.Load<Texture2D>("Block");
            Oncominginst.Centre = Content.Load<Texture2D>("Center");
            Menuinst.Lock = Content.Load<Texture2D>("Lock");
            Menuinst.Trophy = Content.Load<Texture2D>("trophy");
            Menuinst.Logo = Content.Load<Texture2D>("Logo");

            // PowerUpInst is given its texture separately from the power-up textures on
            // Oncominginst and Rivalinst.
            PowerUpInst.PowerUpTexture = Content.Load<Texture2D>("Dollor");

            Unlock = Content.Load<Texture2D>("unlock");
            // Saved data is read only after every asset has been loaded, in the fixed order
            // written here. If one of these calls throws out of this method, the calls after it do
            // not run.
            SaveGameInst.Load();
            SaveGameInst.Load2();
            SaveGameInst.Load3();
            SaveGameInst.Load4();
            SaveGameInst.TempusLoad();
            SaveGameInst.TempusLoad2();
            SaveGameInst.TempusLoad3();
            SaveGameInst.TempusLoad4();
            SaveGameInst.OfflineRecLoad();
            SaveGameInst.Trophy1Load();
            SaveGameInst.Trophy2Load();
            SaveGameInst.Trophy3Load();
            SaveGameInst.Trophy4Load();


        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
