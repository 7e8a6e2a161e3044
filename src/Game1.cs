/*
 * Sets up the game window, frame timing and the game's component objects, and handles clicks from
 * a focus manager. The constructor asks for a 1920x1080 back buffer and sets the content folder.
 * Initialize first subscribes OnClick, then sets the frame time, builds the components, clears the
 * save, runs the framework's own initialization, applies multisampling, enables touch gestures and
 * creates a 640x480 render target. The many fields hold the game, menu, trophy and timing state
 * that the members of this partial class share.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Ouya.Console.Api;
using System.Threading.Tasks;

namespace PesterOuya
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Created in Initialize, which calls Delete on it straight away, so every start begins
        /// with the save cleared.
        /// </summary>
        SaveGame SaveGameInst;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        public RenderTarget2D renderTarget;
        SpriteFont font;
        public int TrialTick1, TrialTick2;
        readonly float MenuSensStart = 0.8f;        

        #region Ouya Sample Code

        
        private ButtonSprite BtnGetProducts;
        private ButtonSprite BtnPurchase;
        private ButtonSprite BtnGetReceipts;
        private ButtonSprite BtnGetUUID;
        private ButtonSprite BtnPause;
        /// <summary>
        /// Each task field is typed by the result its request returns: a product list, a purchase
        /// flag, a gamer string or a receipt list.
        /// </summary>
        private Task<IList<Product>> TaskRequestProducts;
        private Task<bool> TaskRequestPurchase;
        private Task<string> TaskRequestGamer;
        private Task<IList<Receipt>> TaskRequestReceipts;

        #endregion
        
        public KeyboardState CurrentKeyState, PreviousKeyState, CurrentKeyState2, PreviousKeyState2, CurrentKeyState3, PreviousKeyState3, CurrentKeyState4, PreviousKeyState4, CurrentKeyState5, PreviousKeyState5;
        public bool OnTrialExit = false, DebugMode, BossMode;
        bool HyperButton = false, HyperOn = false;
        public SoundEffect Ding, Death, PickUp, HyperSound, LevelUpSound, MenuSelect, Chosen;
        int OldExplosion;
        public int PauseTick = 0, HyperTrophyTick = 0;
        public Texture2D ExplosionText;
        public SpriteFont CollectText;
        public bool OldSchool = false;
        public int TimerDown = 0;
        int blink;
        public int MainTextUpTicker = 0;
        public int LevelupSet = 0;
        bool FirstloopComplete = false;
        public Texture2D Warning;
        public int ExitTick;
        public bool ShowBuyScreen;
        public Texture2D BuyScreen, ExitSplash, ExitSplashKey;
        public int BuyTick = 0;
        public float ControlSens = 0.2f;

        Texture2D Paused, PausedKey;
        public int LevelUp = 0;
        public int ColorTick = 0;
        public bool FullScreenToggle;
        public bool CollisionDetect, CollisionDetect2, Pause;
        public SpriteBatch TextBatch;
        public int TimerTick = 0;
        SpriteBatch MenuBatch, OncomingBatch, RivalBatch,  RoadBatch;
        Road Roadinst;
        public Texture2D block;
        Rival Rivalinst;
        PowerUp PowerUpInst;
        Text Textinst;
        Menu Menuinst;
        Audio AudioInst;
        Activity1 ActiveInst;
        Oncoming Oncominginst;
        GamePadState currentGamePadState, previousGamePadState;
        public int GameModeTick = 1;
        /// <summary>
        /// Read once, in Initialize, to set TargetElapsedTime; changing it later alters nothing
        /// unless that property is set again.
        /// </summary>
        public int RunGameSpeed = 333333;
        public int LevelUpTick = 0, AnotherTick = 0, ExtraTick = 1;
        public bool GameOver = false;
        public bool IsCorrect, IsWrong;
        public int CorrectTick = 0;
        public int WrongTick;
        public bool SwitchControls = false;
        public int HoldShootTick = 0, LevelUpTime = 0, LevelUpTime2 = 0, LevelUpTime3 = 0;
        public int VibrateOptionTick = 1, ParticleOptionTick = 2, ShootTick = 0;
        public int GameMode = 0, ShowTimerTick = 0;
        SoundEffect Destroy, Shoot;
        SoundEffect Collect, IntroBoom;
        public bool Trophy1Unlocked = false;
        public bool Trophy2Unlocked = false;
        public bool Trophy3Unlocked = false;
        public bool Trophy4Unlocked = false;
        public bool Trophy5Unlocked = false;
        public bool Trophy6Unlocked = false;
        public bool TrialSwitch = false;
        public int BossTick;
        public bool LaserToggle = false, LaserVibe = false;
        public Texture2D Unlock;
        /// <summary>
        /// At 1000,1000 both rectangles start well outside the 640x480 render target, so nothing
        /// drawn at them is visible until they are moved.
        /// </summary>
        public Rectangle ExploRec = new Rectangle(1000, 1000, 64, 64), ExploRec2 = new Rectangle(1000, 1000, 64, 64);
        public Rectangle ExploRecSource = new Rectangle(0, 0, 64, 64);
        public int AmountRight = 0;
        bool ShowTrop = false, ShowTrop2 = false;
        public bool PlaySong;
        public int readyTick;
        public Vector2 DuoVec = new Vector2(0, 0);
        /// <summary>
        /// This and the next five arrays all have 150 slots, so any index shared between them must
        /// stay below 150 in each.
        /// </summary>
        public Vector2[] TextUpVec = new Vector2[150];
        public Vector2[] TextUpVec2 = new Vector2[150];
        public int[] TextUp = new int[150];
        public bool[] TextUpBool = new bool[150];
        public Color[] TextUpColor = new Color[150];
        public string[] TimerUpAmount = new string[150];
        int BTick;
        public Texture2D Trial;
        public bool ShowTheTrial, ShowExit = false, ShowSaving;
        public int ShowSaveTick = 0;
        int GameLoop = 1;
        public int PowerUpspeed = 2;
        public int LevelUpAmount = 1000;
        public Rectangle BuyScreenRec = new Rectangle(0, 0, 648, 480);
        public PlayerIndex controllingPlayer;
        public int MoveSpeed = 5;
        public int PreMoveSpeed = 5;
        public Rectangle BlockRec = new Rectangle(0, 0, 500, 80);
        public bool MenuOn = true;
        public int AnswerTick = 1;
        public String playerName;        
        public int HyperDown = 0;
        int RandomTime = 10;
        public Rectangle UnlockRec = new Rectangle(250, 400, 120, 45);
        public int UnlockTick = 400;
        public Color UnLockCol = new Color(200, 200, 200, 200);
        /// <summary>
        /// Alpha 0 makes this colour start fully transparent.
        /// </summary>
        public Color BuyScreenColor = new Color(255, 255, 255, 0);
        int IntroMusicTick;
        public bool Vibe = true;
        public int OptionChoice = 1; public int LevelChoice = 1;                 

        #region Ouya Enable Button Code

        /// <summary>
        /// The buttons handed to the focus manager, whose OnClick event is wired to OnClick in
        /// Initialize.
        /// </summary>
        private List<ButtonSprite> m_buttons = new List<ButtonSprite>();
        private FocusManager m_focusManager = new FocusManager();
        private string m_uniquePurchaseId = string.Empty;
        /// <summary>
        /// Resets the purchase id to the empty value it starts with.
        /// </summary>
        private void ClearPurchaseId()
        {
            m_uniquePurchaseId = string.Empty;
        }
                
        #endregion

        /// <summary>
        /// Only the back-buffer size and content root are set here; the components and the render
        /// target wait until Initialize.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Draw stretches the 640x480 picture over the console's 1920x1080 output.
            graphics.PreferredBackBufferWidth = 1920;
            graphics.PreferredBackBufferHeight = 1080;
            Content.RootDirectory = "Content";
            
            
        }
       
        /// <summary>
        /// Order matters here: the click handler is attached before anything else,
        /// Textinst.Loadinst runs once Textinst exists, and the render target is made last, after
        /// base.Initialize and ApplyChanges.
        /// </summary>
        protected override void Initialize()
        {
            // Subscribing here means clicks reach OnClick from the first frame on.
            m_focusManager.OnClick += new EventHandler<FocusManager.ClickEventArgs>(OnClick);
            // RunGameSpeed's 333333 ticks of 100 ns is about 33.3 ms per frame, so Update aims
            // at roughly 30 frames per second.
            this.TargetElapsedTime = System.TimeSpan.FromTicks(RunGameSpeed);
            SaveGameInst = new SaveGame();          
            Oncominginst = new Oncoming();           
            Roadinst = new Road();                      
            Rivalinst = new Rival();          
            Textinst = new Text();          
            Menuinst = new Menu();           
            PowerUpInst = new PowerUp();             
            AudioInst = new Audio();                       
            ActiveInst = new Activity1();          
            Textinst.Loadinst();            
            // Runs on every Initialize, before any save could be loaded.
            this.SaveGameInst.Delete();
            base.Initialize();
            // Set after base.Initialize, so ApplyChanges is needed to rebuild the device with
            // multisampling on.
            graphics.PreferMultiSampling = true;
            graphics.ApplyChanges();
            // The flags are OR'd together, so taps, holds, both drag directions, pinch and
            // drag-complete are all reported.
            TouchPanel.EnabledGestures = GestureType.Tap | GestureType.Hold | GestureType.HorizontalDrag | GestureType.VerticalDrag | GestureType.Pinch | GestureType.DragComplete;
            // GameHasControl is only ever set true here; if the media player lacks control, the
            // menu's flag keeps whatever value Menu gives it.
            if (MediaPlayer.GameHasControl)
            {
                Menuinst.GameHasControl = true;
            }
            // Every frame is drawn at 640x480 into this target, which has no mipmaps and no depth
            // buffer and uses the back buffer's pixel format.
            renderTarget = new RenderTarget2D(GraphicsDevice, 640, 480, false, GraphicsDevice.PresentationParameters.BackBufferFormat, DepthFormat.None);
            }

        
        /// <summary>
        /// A null event or a click with no button is ignored before anything else runs.
        /// </summary>
        private void OnClick(object sender, FocusManager.ClickEventArgs clickEventArgs)
        {
            if (clickEventArgs == null || clickEventArgs.Button == null)
            {
                return;
            }
            // Every other click first records the button's text, so the debug text always names
            // the last button pressed.
            m_debugText = clickEventArgs.Button.Text;
        
            // The products, purchase, receipts and UUID buttons all return here with only the
            // debug text changed.
            if (clickEventArgs.Button == BtnGetProducts)
            {
                return;
            }
        
            if (clickEventArgs.Button == BtnPurchase)
            {
                return;
            }
        
            if (clickEventArgs.Button == BtnGetReceipts)
            {
                return;
            }
        
            if (clickEventArgs.Button == BtnGetUUID)
            {
                return;
            }

            // Only the pause button does more: its message replaces the button text just stored,
            // and focus moves to it.
            if (clickEventArgs.Button == BtnPause)
            {
                m_debugText = "Pause button detected.";
                m_focusManager.SelectedButton = BtnPause;
            }
        }      
    }
    }
