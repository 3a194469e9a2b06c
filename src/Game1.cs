/*
 * Runs a small driving game as one state machine: Update switches on CurrentGameState to read menu
 * buttons or to move the car and map, and Draw switches on the same state to paint the matching
 * screen. A run goes from MainMenu to Loading, where one level file, the game sounds and the tile
 * textures are loaded on worker threads that are started and joined within a single Update call,
 * and then to Playing. During play the Map object holds the lives, the countdown, the level number
 * and the lost, dead and completed flags. This class reads those values after each collision pass
 * and then moves to the level-complete, game-over or main-menu screen. The difficulty setting only
 * picks the starting time (35, 30 or 25), which is written into the map on every load, respawn and
 * completed level.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using WindowsGame2;
using System.IO;
using System.Threading;

namespace torvovo
{
    /// <summary>
    /// XNA calls Initialize once, then keeps calling Update and Draw. Every asset, button and flag
    /// below is a field shared by those two methods and by the loader threads.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        #region variables
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
//textures
        Menu btnPlay, btnOptions, btnHighscore, btnVorige, btnExit,btnAudioplus,btnAudiomin,btnEffectmin,btnEffectplus,btnHowto,btnEasy,btnMedium,btnHard,btnNextLevel,btnQuit,btnVorigehowto;
        /// <summary>
        /// Tile textures for map.Draw. The number in each name is fixed by the load order in
        /// laadtextures, and every texture is handed to map.Draw by position.
        /// </summary>
        Texture2D  mapTexture0, mapTexture1,mapTexture2,mapTexture3,mapTexture4,mapTexture5,mapTexture6,mapTexture7,mapTexture8,mapTexture9,mapTexture10,mapTexture11,mapTexture12,mapTexture13,mapTexture14,mapTexture15,mapTexture16,mapTexture17,mapTexture18,mapTexture19,mapTexture20,mapTexture21,mapTexture22,mapTexture23,mapTexture24,mapTexture25,mapTexture26,mapTexture27;
        /// <summary>
        /// Worker thread handles. Each loading screen creates new Thread objects in these fields,
        /// so they only refer to the most recent load.
        /// </summary>
        Thread backgroundgeluidThread;
        Thread backgroundtexturesThread;
        Thread backgroundimagesThread;
        Thread backgroundmenugeluidThread;
        Thread knoppenThread;
        Thread LaadLevel1;
        Thread LaadLevel2;
        Thread LaadLevel3;
        Texture2D backgroundImage, backgroundLoadingImage, backgroundOptionsImage, backgroundHighscoreImage, backgroundGamestartedImage, backgroundMenuImage, backgroundLevelGehaald,backgroundGameOver,backgroundHowTo;
        SpriteFont text, hud;
        /// <summary>
        /// Label shown after the difficulty text. ButtonOptions always sets it together with
        /// moeilijkheidsgraad, and the defaults "Tough ride" and 2 match each other.
        /// </summary>
        string graad;
        /// <summary>
        /// Red tint used for menu and options text and for the cursor on the main menu.
        /// </summary>
        Color kleur;
        Texture2D customCursor;
        /// <summary>
        /// Starts at MainMenu, so the first Update plays the menu song and reads the main buttons.
        /// </summary>
        GameState CurrentGameState = GameState.MainMenu;
        /// <summary>
        /// World position of the level background, drawn under the camera transform 600 units left
        /// of the origin.
        /// </summary>
        Vector2 backgroundPosition;
        /// <summary>
        /// Back buffer size that LoadContent applies. It is also the size of every full-screen
        /// background rectangle in Draw.
        /// </summary>
        int screenWidth = 800;
        int screenHeight = 600;
        Car player;
        Camera camera;
        Texture2D levenTexture;
        SoundEffect Pop;
        Geluid Toeter, Crash ,Bonus,Sirene, Fence, Splash, Spike;
        Song mainmenuMusic, level1Music, loadMusic;
        /// <summary>
        /// Each level loader runs only while its flag is false. ButtonMain clears Laadlvl1,
        /// Laadlvl2 and Laadlvl3 on Play, so a new run loads each level again.
        /// </summary>
        bool Laadspel = false;
        bool Laadlvl1=false;
        bool Laadlvl2=false;
        bool Laadlvl3=false;
        Map map;
        /// <summary>
        /// 1 is easy, 2 medium and 3 hard. It maps to a starting time of 35, 30 or 25 wherever
        /// TIJDOVER is reset.
        /// </summary>
        int moeilijkheidsgraad=2;
        string difficulty = "Difficulty:";
        /// <summary>
        /// Each song flag lets MediaPlayer.Play run only while the flag is false. Because
        /// IsRepeating is set in LoadContent, the song then keeps looping.
        /// </summary>
        bool mainmenuSong= false;
        bool lvl1Song = false;
        bool loadSong = false;
        public bool level1, level2, level3=false;
        /// <summary>
        /// One value per screen. Update and Draw each have a case for every value.
        /// </summary>
        enum GameState
        {
            MainMenu,
            Options,
            Playing,
            Loading,
            Highscore,
            Howto,
            Levelgehaald,
            Gamestarted,
            GameOver
        }
        #endregion
        /// <summary>
        /// The GraphicsDeviceManager has to be created in the constructor so that XNA can build the
        /// device. The asset names below are relative to the Content root.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        protected override void Initialize()
        {
            // The camera gets the viewport as it is here, before LoadContent applies the 800x600
            // back buffer.
            camera = new Camera(GraphicsDevice.Viewport);
//nieuwe map
            map = new Map(this);
            // The system cursor stays hidden because Draw paints customCursor on the menu screens.
            IsMouseVisible = false;
            // base.Initialize calls LoadContent, so camera and map already exist when the assets
            // load.
            base.Initialize();
        }
//assets laden
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Buttons, menu sounds and screen backgrounds load on the game thread before the first
            // frame, so the main menu can be drawn at once.
            Laadknoppen();
            Laadmenugeluiden();
            Laadachtergronden();
            // textures op de game thread laden, de laadthreads halen ze daarna uit de cache
            laadtextures();
            // The "text" font is used for menu labels and "hud" for the in-game time and level
            // display.
            text = Content.Load<SpriteFont>("front");
            hud = Content.Load<SpriteFont>("Hud");
            difficulty = "Difficulty:";
            graad = "Tough ride";
            kleur = new Color(237, 38, 36);
            // The car starts at (100, 450). Every reset in this class writes that same point and a
            // rotation of 0.
            player = new Car(Content.Load<Texture2D>("Game sprites/Auto"), new Vector2(100, 450), 100);
            backgroundPosition = new Vector2(-600, 0);
            // Each song started through MediaPlayer loops until another Play call replaces it.
            MediaPlayer.IsRepeating = true;
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;
            // ApplyChanges is what makes the preferred 800x600 size take effect.
            graphics.ApplyChanges();
        }
        protected override void UnloadContent()
        {
            
        }
//Hoe het spel werkt
        protected override void Update(GameTime gameTime)
        {
            // The mouse is read once per frame and the same state is passed to every button
            // updated this frame.
            MouseState mouseState = Mouse.GetState();
            // Back on the first gamepad exits from any state.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                this.Exit();
            }
            switch (CurrentGameState)
            {
                case GameState.MainMenu:
                    // ButtonMain runs before this frame's button updates, so it acts on the
                    // isClicked values left by the previous frame's Update calls.
                    ButtonMain();
                    btnPlay.Update(mouseState);
                    btnOptions.Update(mouseState);
                    btnHighscore.Update(mouseState);
                    btnVorige.Update(mouseState);
                    btnExit.Update(mouseState);
                    btnHowto.Update(mouseState);
                    // Lives are forced to 3 on every menu frame, so a run started from the menu
                    // begins with full lives.
                    map.LEVENS = 3;
                    break;
                case GameState.Playing:
                    // level1Music starts on the first Playing frame while lvl1Song is false. After
                    // that it keeps looping, across every level.
                    if (!lvl1Song)
                    {
                        MediaPlayer.Play(level1Music);
                        lvl1Song = true;
                    }
                    this.IsMouseVisible = false;
                    btnPlay.Update(mouseState);
                    // The car moves first, with the horn sound passed in. The map then checks
                    // collisions against the new position, and only after that are the map flags
                    // read.
                    player.Update(gameTime, Toeter);
//dood en botsing
                    map.playerCollisionShizzle(gameTime, player, Crash, Bonus,Sirene,Fence,Splash,Spike);
                    // When the map reports the game lost, both flags are cleared and the car goes
                    // back to its start point before the game-over screen, so the next run does
                    // not start in a lost state.
                    if (map.SPELVERLOREN == true)
                    {
                        map.LEVELGEHAALD = false;
                        map.SPELVERLOREN = false;
                        player.CARROTATION = 0;
                        player.carPositionx = 100;
                        player.carPositiony = 450;
                        player.carPosition = new Vector2(100,450);
                        CurrentGameState = GameState.GameOver;
                    }
                    // Respawn and zero-lives handling runs after the collision pass, so it sees
                    // this frame's DOOD and LEVENS values.
                    speelLevens();
//level gehaald welk scherm moet laden
                    if (map.LEVEL == 2 || map.LEVEL == 3)
                    {
                        // Reached only while LEVEL is 2 or 3. The countdown is reset to the
                        // difficulty's start value before the level-complete screen appears, for
                        // example 25 when moeilijkheidsgraad is 3. The flag is cleared so this
                        // fires only once.
                        if (map.LEVELGEHAALD == true)
                        {
                            if(moeilijkheidsgraad==1)
                            {
                                map.TIJDOVER = 35;
                            }
                            else if(moeilijkheidsgraad == 2)
                            {
                                map.TIJDOVER = 30;
                            }
                            else if (moeilijkheidsgraad == 3)
                            {
                                map.TIJDOVER = 25;
                            }
                            map.LEVELGEHAALD = false;
                            CurrentGameState = GameState.Levelgehaald;
                        }
                    }
                    // A LEVEL above 3 has no level file. Completing it returns to MainMenu, and
                    // LEVEL stays at 4 or more there until Play sets it back to 1, which is what
                    // makes the congratulation text show.
                    if (map.LEVEL > 3)
                    {
                        if (map.LEVELGEHAALD == true)
                        {
                            map.LEVELGEHAALD = false;
                            map.SPELVERLOREN = false;
                            player.CARROTATION = 0;
                            player.carPositionx = 100;
                            player.carPositiony = 450;
                            player.carPosition = new Vector2(100,450);
                            CurrentGameState = GameState.MainMenu;
                        }
                    }
                    break;
                case GameState.Loading:
                    // The loading song plays only while loadSong is false.
                    if (!loadSong)
                    {
                        MediaPlayer.Play(loadMusic);
                        loadSong = true;
                    }
                    // The loader is picked by LEVEL. A value outside 1 to 3 loads nothing, and the
                    // state still moves on to Playing below.
                    if (map.LEVEL == 1)
                    {
                        LaadSchermLevel1();
                    }
                    else if (map.LEVEL == 2)
                    {
                        LaadSchermLevel2();
                    }
                    else if (map.LEVEL == 3)
                    {
                        LaadSchermLevel3();
                    }
                    // The countdown is set by difficulty: 1 gives 35, 2 gives 30 and 3 gives 25.
                    // Any other value leaves TIJDOVER as it was.
                    if (moeilijkheidsgraad == 1)
                    {
                        map.TIJDOVER = 35;
                    }
                    else if (moeilijkheidsgraad == 2)
                    {
                        map.TIJDOVER = 30;
                    }
                    else if (moeilijkheidsgraad == 3)
                    {
                        map.TIJDOVER = 25;
                    }
                    // Loading lasts for one Update only. The loader joins its threads before
                    // returning, so everything is in place by the time Playing begins.
                    CurrentGameState = GameState.Playing;
                    break;
                case GameState.Options:
                    // As on the main menu, the options handler reads clicks left by the previous
                    // frame's button updates.
                    ButtonOptions();
                    btnVorige.Update(mouseState);
                    btnAudioplus.Update(mouseState);
                    btnAudiomin.Update(mouseState);
                    btnEffectplus.Update(mouseState);
                    btnEffectmin.Update(mouseState);
                    btnOptions.Update(mouseState);
                    btnEasy.Update(mouseState);
                    btnMedium.Update(mouseState);
                    btnHard.Update(mouseState);
                    break;
                case GameState.Highscore:
                    ButtonHighscore();
                    btnVorige.Update(mouseState);
                    btnHighscore.Update(mouseState);
                    break;
                case GameState.Gamestarted:
                    if (!Laadspel)
                    {
                        backgroundimagesThread = new Thread(new ThreadStart(Laadachtergronden));
                        backgroundmenugeluidThread = new Thread(new ThreadStart(Laadmenugeluiden));
                        knoppenThread = new Thread(new ThreadStart(Laadknoppen));
                        Laadspel = true;
                        backgroundimagesThread.Join();
                        backgroundmenugeluidThread.Join();
                        knoppenThread.Join();
                        CurrentGameState = GameState.MainMenu;
                    }
                    break;
                case GameState.Howto:
                    ButtonHowto();
                    btnVorigehowto.Update(mouseState);
                    btnHowto.Update(mouseState);
                    break;
                case GameState.Levelgehaald:
                    ButtonLevelgehaald();
                    btnNextLevel.Update(mouseState);
                    btnQuit.Update(mouseState);
                    break;
                case GameState.GameOver:
                    ButtonGameover();
                    btnQuit.Update(mouseState);
                    break;
            } 
            // The camera is updated every frame whatever the state, using the player's current
            // data.
            camera.Update(gameTime, player);
            base.Update(gameTime);
        }
//alle texturen naargelang game state
        protected override void Draw(GameTime gameTime)
        {
            // Each case opens and closes its own sprite batch. Only Playing uses the camera
            // transform.
            switch (CurrentGameState)
            {
                case GameState.MainMenu:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundMenuImage, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnPlay.Draw(spriteBatch);
                    btnOptions.Draw(spriteBatch);
                    btnHighscore.Draw(spriteBatch);
                    btnExit.Draw(spriteBatch);
                    btnHowto.Draw(spriteBatch);
                    // LEVEL only reaches 4 or more by finishing the last level, and it keeps that
                    // value on the menu until Play resets it.
                    if (map.LEVEL >= 4)
                    {
                        spriteBatch.DrawString(text, "CONGRATULATIONS, YOU FINISHED THE GAME!", new Vector2(20, 15), kleur);
                    }
                    // The two strings are joined without a space, giving for example
                    // "Difficulty:Tough ride".
                    spriteBatch.DrawString(text,difficulty+ graad, new Vector2(20, 560), kleur);
                    // The cursor is drawn last so it sits on top, shifted 18 px up and left of the
                    // mouse point. Here it is tinted with kleur, while the other screens draw it
                    // white.
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), kleur);
                    spriteBatch.End();
                    break;
                case GameState.Playing:
                    // Immediate sorting with camera.transform, so everything in this batch, HUD
                    // included, is placed in world coordinates.
                    spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, camera.transform);
                    spriteBatch.Draw(backgroundImage, backgroundPosition, Color.White);
                    // mapTexture1 is passed first and mapTexture0 second. Changing the order
                    // changes which texture each slot of map.Draw receives.
                    map.Draw(spriteBatch, mapTexture1, mapTexture0, mapTexture2, mapTexture3, mapTexture4, mapTexture5, mapTexture6, mapTexture7, mapTexture8, mapTexture9, mapTexture10, mapTexture11, mapTexture12, mapTexture13, mapTexture14, mapTexture15, mapTexture16, mapTexture17, mapTexture18, mapTexture19, mapTexture20, mapTexture21, mapTexture22, mapTexture23, mapTexture24, mapTexture25, mapTexture26, mapTexture27);
                    player.Draw(spriteBatch);
                    // Cuts the remaining time to two decimals without rounding: 29.987 becomes
                    // 2998.7, is truncated to 2998 and divided back to 29.98.
                    float rounded = (float)(Math.Truncate(map.TIJDOVER * 100d) / 100d);
                    // The HUD x values are offsets from the car's x, because this batch draws in
                    // world space. Their y values are fixed at 40 and 10.
                    spriteBatch.DrawString(hud,"TIME: " + rounded.ToString(),new Vector2(player.carPosition.X + 300,40),Color.White);
                    spriteBatch.DrawString(hud, "LEVEL: " + map.LEVEL.ToString(), new Vector2(player.carPosition.X + 300, 10), Color.White);
                    // Must stay between Begin and End, since levenCheck draws with this same batch
                    // and transform.
                    levenCheck();
                    spriteBatch.End();
                    break;
                case GameState.Loading:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundLoadingImage, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.Options:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundOptionsImage, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnVorige.Draw(spriteBatch);
                    btnAudiomin.Draw(spriteBatch);
                    btnAudioplus.Draw(spriteBatch);
                    btnEffectmin.Draw(spriteBatch);
                    btnEffectplus.Draw(spriteBatch);
                    btnEasy.Draw(spriteBatch);
                    btnMedium.Draw(spriteBatch);
                    btnHard.Draw(spriteBatch);
                    // On the options screen the difficulty label and the current setting are drawn
                    // on separate lines.
                    spriteBatch.DrawString(text, difficulty, new Vector2(410, 135), kleur);
                    spriteBatch.DrawString(text, graad, new Vector2(410, 235), kleur);
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.Highscore:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundHighscoreImage, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnVorige.Draw(spriteBatch);
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.Gamestarted:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundLoadingImage, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.Howto:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundHowTo, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnVorigehowto.Draw(spriteBatch);
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.Levelgehaald:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundLevelGehaald, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnNextLevel.Draw(spriteBatch);
                    btnQuit.Draw(spriteBatch);
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.GameOver:
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundGameOver, new Rectangle(0, 0, screenWidth, screenHeight), Color.White);
                    btnQuit.Draw(spriteBatch);
                    spriteBatch.Draw(customCursor, new Vector2(Mouse.GetState().X - 18, Mouse.GetState().Y - 18), Color.White);
                    spriteBatch.End();
                    break;
            }
            base.Draw(gameTime);
        }
//Paden voor laden van textures en geluid
        #region paden
        private void laadgeluiden()
        {
            // Runs on a worker thread for every level load. It creates new Geluid objects and
            // replaces the fields that Update passes to the car and the map.
            level1Music = Content.Load<Song>("Muziek/Backgroundmusiclvl1");
            Toeter = new Geluid(Content.Load<SoundEffect>("Muziek/Horn"));
            Crash = new Geluid(Content.Load<SoundEffect>("Muziek/crashSound"));
            Bonus = new Geluid(Content.Load<SoundEffect>("Muziek/pop"));
            Sirene = new Geluid(Content.Load<SoundEffect>("Muziek/Sirene"));
            Fence = new Geluid(Content.Load<SoundEffect>("Muziek/Woodsnap"));
            Splash = new Geluid(Content.Load<SoundEffect>("Muziek/Splash"));
            Spike = new Geluid(Content.Load<SoundEffect>("Muziek/Spikestrip"));
        }
        private void laadtextures()
        {
            // Called in LoadContent and again on a worker thread for each level load. levenTexture
            // is the life icon that levenCheck draws.
            backgroundImage = Content.Load<Texture2D>("Achtergronden/level1Background");
            mapTexture0 = Content.Load<Texture2D>("Textures/grassje");
            mapTexture1 = Content.Load<Texture2D>("Textures/roadtexture1");
            mapTexture2 = Content.Load<Texture2D>("Textures/Driehoek36");
            mapTexture3 = Content.Load<Texture2D>("Textures/streepje");
            mapTexture4 = Content.Load<Texture2D>("Textures/Driehoek236");
            mapTexture5 = Content.Load<Texture2D>("Textures/hoeklo");
            mapTexture6 = Content.Load<Texture2D>("Textures/hoeklb");
            mapTexture7 = Content.Load<Texture2D>("Textures/hoekro");
            mapTexture8 = Content.Load<Texture2D>("Textures/hoekrb");
            mapTexture9 = Content.Load<Texture2D>("Textures/zwartblok");
            mapTexture10 = Content.Load<Texture2D>("Textures/roadhoeklo");
            mapTexture11 = Content.Load<Texture2D>("Textures/roadhoeklb");
            mapTexture12 = Content.Load<Texture2D>("Textures/roadhoeklh");
            mapTexture13 = Content.Load<Texture2D>("Textures/roadhoekrb");
            mapTexture14 = Content.Load<Texture2D>("Textures/roaddia1");
            mapTexture15 = Content.Load<Texture2D>("Textures/roaddia2");
            mapTexture16 = Content.Load<Texture2D>("Textures/Sign");
            mapTexture17 = Content.Load<Texture2D>("Textures/brickTexture");
            mapTexture18 = Content.Load<Texture2D>("Textures/boost");
            mapTexture19 = Content.Load<Texture2D>("Textures/finishblok1");
            mapTexture20 = Content.Load<Texture2D>("Textures/finishblok2");
            mapTexture21 = Content.Load<Texture2D>("Textures/copcardown");
            mapTexture22 = Content.Load<Texture2D>("Textures/copcarup");
            mapTexture23 = Content.Load<Texture2D>("Textures/copcarturndown");
            mapTexture24 = Content.Load<Texture2D>("Textures/copcarturnup");
            mapTexture25 = Content.Load<Texture2D>("Textures/water");
            mapTexture26 = Content.Load<Texture2D>("Textures/waterrand");
            mapTexture27 = Content.Load<Texture2D>("Textures/trap");
            levenTexture = Content.Load<Texture2D>("Game sprites/levenTexture");
        }
        private void Laadmenugeluiden()
        {
            // Pop is the feedback sound for the effect-volume buttons.
            loadMusic = Content.Load<Song>("Muziek/loadMusic");
            mainmenuMusic = Content.Load<Song>("Muziek/mainmenuMusic");
            Pop = Content.Load<SoundEffect>("Muziek/pop");
        }
        private void Laadlevel1()
        {
            // The level file is read from the process working directory, not from the Content
            // root.
            map.LoadContent(Path.Combine(Directory.GetCurrentDirectory(), "Map1.txt"));
        }
        private void Laadlevel2()
        { 
            // Unlike Laadlevel1, this also puts the car back at the start with rotation 0, the
            // same values used by every other reset.
            map.LoadContent(Path.Combine(Directory.GetCurrentDirectory(), "Map2.txt"));
            player.CARROTATION = 0;
            player.carPositionx = 100;
            player.carPositiony = 450;
            player.carPosition = new Vector2(100, 450);
        }
        private void Laadlevel3()
        {
            map.LoadContent(Path.Combine(Directory.GetCurrentDirectory(), "Map3.txt"));
            player.CARROTATION = 0;
            player.carPositionx = 100;
            player.carPositiony = 450;
            player.carPosition = new Vector2(100, 450);
        }
        private void Laadknoppen()
        {
            // Each button gets its own texture and the graphics device. btnVorigehowto is a
            // separate instance with the same back texture, so the how-to back button can sit at
            // (20, 20) while the options and highscore one sits at (20, 500).
            btnPlay = new Menu(Content.Load<Texture2D>("Knoppen/startknop"), graphics.GraphicsDevice);
            btnOptions = new Menu(Content.Load<Texture2D>("Knoppen/settingsknop"), graphics.GraphicsDevice);
            btnHighscore = new Menu(Content.Load<Texture2D>("Knoppen/highscoreknop"), graphics.GraphicsDevice);
            btnVorige = new Menu(Content.Load<Texture2D>("Knoppen/backknop"), graphics.GraphicsDevice);
            btnExit = new Menu(Content.Load<Texture2D>("Knoppen/exitknop"), graphics.GraphicsDevice);
            btnAudiomin = new Menu(Content.Load<Texture2D>("Knoppen/audiominknop"), graphics.GraphicsDevice);
            btnAudioplus = new Menu(Content.Load<Texture2D>("Knoppen/audioplusknop"), graphics.GraphicsDevice);
            btnEffectmin = new Menu(Content.Load<Texture2D>("Knoppen/effectminknop"), graphics.GraphicsDevice);
            btnEffectplus = new Menu(Content.Load<Texture2D>("Knoppen/effectplusknop"), graphics.GraphicsDevice);
            btnHowto = new Menu(Content.Load<Texture2D>("Knoppen/howtoknop"), graphics.GraphicsDevice);
            btnEasy = new Menu(Content.Load<Texture2D>("Knoppen/easyknop"), graphics.GraphicsDevice);
            btnMedium = new Menu(Content.Load<Texture2D>("Knoppen/mediumknop"), graphics.GraphicsDevice);
            btnHard = new Menu(Content.Load<Texture2D>("Knoppen/hardknop"), graphics.GraphicsDevice);
            btnNextLevel = new Menu(Content.Load<Texture2D>("Knoppen/volgendeknop"), graphics.GraphicsDevice);
            btnQuit = new Menu(Content.Load<Texture2D>("Knoppen/quitknop"), graphics.GraphicsDevice);
            btnVorigehowto = new Menu(Content.Load<Texture2D>("Knoppen/backknop"), graphics.GraphicsDevice);
            customCursor = Content.Load<Texture2D>("Game sprites/RedCursor");
            // The main menu row shares y 225, with x at 20, 150, 280, 410 and 540. btnMedium has
            // the same position as btnOptions, and both are updated on the options screen, but
            // only btnMedium is drawn there.
            btnEffectplus.setPosition(new Vector2(150, 175));
            btnEffectmin.setPosition(new Vector2(150, 275));
            btnAudioplus.setPosition(new Vector2(20, 175));
            btnAudiomin.setPosition(new Vector2(20, 275));
            btnExit.setPosition(new Vector2(20, 225));
            btnVorige.setPosition(new Vector2(20, 500));
            btnHighscore.setPosition(new Vector2(150, 225));
            btnOptions.setPosition(new Vector2(280, 225));
            btnPlay.setPosition(new Vector2(540, 225));
            btnHowto.setPosition(new Vector2(410, 225));
            btnEasy.setPosition(new Vector2(280, 125));
            btnMedium.setPosition(new Vector2(280, 225));
            btnHard.setPosition(new Vector2(280, 325));
            btnQuit.setPosition(new Vector2(150, 400));
            btnNextLevel.setPosition(new Vector2(500, 400));
            btnVorigehowto.setPosition(new Vector2(20, 20));
        }
        private void Laadachtergronden()
        {
            // Loaded in LoadContent, so every screen background exists before the first Draw.
            backgroundLoadingImage = Content.Load<Texture2D>("Achtergronden/Loadscreen");
            backgroundOptionsImage = Content.Load<Texture2D>("Achtergronden/Optionscreen");
            backgroundHighscoreImage = Content.Load<Texture2D>("Achtergronden/Highscorescreen");
            backgroundGamestartedImage = Content.Load<Texture2D>("Achtergronden/Startscreen");
            backgroundMenuImage = Content.Load<Texture2D>("Achtergronden/Menuscreen");
            backgroundLevelGehaald = Content.Load<Texture2D>("Achtergronden/Levelcompletescreen");
            backgroundGameOver=Content.Load<Texture2D>("Achtergronden/Gameoverscreen");
            backgroundHowTo=Content.Load<Texture2D>("Achtergronden/Howtoscreen");
        }
        #endregion
//buttons functies in het menu
        private void ButtonMain()
        {
            // The menu song starts on the first menu frame while mainmenuSong is false.
            if (!mainmenuSong)
            {
                MediaPlayer.Play(mainmenuMusic);
                mainmenuSong = true;
            }
                // Play starts a new run: level 1, three lives and cleared load flags, so the
                // Loading state loads level 1 again.
                if (btnPlay.isClicked == true)
                {
                    map.LEVEL = 1;
                    map.LEVENS = 3;
                    Laadlvl1 = Laadlvl2 = Laadlvl3 = false;
                    CurrentGameState = GameState.Loading;
                }
                if (btnOptions.isClicked == true)
                {
                    CurrentGameState = GameState.Options;
                }
                if (btnHighscore.isClicked == true)
                {
                    CurrentGameState = GameState.Highscore;
                }
                if (btnHowto.isClicked == true)
                {
                    CurrentGameState = GameState.Howto;
                }
                if (btnExit.isClicked == true)
                {
                    // Exit ends the game loop after the current frame.
                    this.Exit();
                }
        }
//Functies optiescherm
        private void ButtonOptions()
        {
                if (btnVorige.isClicked == true)
                {
                    CurrentGameState = GameState.MainMenu;
                }
                if (btnAudioplus.isClicked == true)
                {
                    // Each click moves the music volume by 0.1.
                    MediaPlayer.Volume = MediaPlayer.Volume + 0.1f;
                }
                if (btnAudiomin.isClicked == true)
                {
                    MediaPlayer.Volume = MediaPlayer.Volume - 0.1f;
                }
                if (btnEffectplus.isClicked == true)
                {
                    // Effect volume moves in steps of 0.05 and only inside this guard: from 0.95 a
                    // click gives 1.0, and at 1.0 it stays. Pop plays afterwards, so the player
                    // hears the new level.
                    if (SoundEffect.MasterVolume <= 0.95f)
                    {
                        SoundEffect.MasterVolume = SoundEffect.MasterVolume + 0.05f;
                    }
                    Pop.Play();
                }
                if (btnEffectmin.isClicked == true)
                {
                    // It is lowered only while above 0.05, so 0.1 drops to about 0.05 and further
                    // clicks leave it there.
                    if (SoundEffect.MasterVolume > 0.05f) 
                    {
                        SoundEffect.MasterVolume = SoundEffect.MasterVolume - 0.05f;
                    }
                    Pop.Play();
                }
                if (btnEasy.isClicked == true)
                {
                    // Label and number change together. The number takes effect at the next
                    // countdown reset.
                    graad = "Easy ride";
                    moeilijkheidsgraad = 1;
                }
                if (btnMedium.isClicked == true)
                {
                    graad = "Tough ride";
                    moeilijkheidsgraad = 2;
                }
                if (btnHard.isClicked == true)
                {
                    graad = "Massacre";
                    moeilijkheidsgraad = 3;
                }
        }
//Functies tutorialscherm
        private void ButtonHowto()
        {
            // The how-to screen uses its own back-button instance, checked here.
            if (btnVorigehowto.isClicked == true)
            {
                CurrentGameState = GameState.MainMenu;
            }
        }
//Functies highscorescherm
        private void ButtonHighscore()
        {
            if (btnVorige.isClicked == true)
            {
                CurrentGameState = GameState.MainMenu;
            }
        }
//Functies levelgehaald scherm
        private void ButtonLevelgehaald()
        {
            // Next level refills the lives, but it only moves to Loading when LEVEL is 2 or 3.
            // Otherwise the screen stays as it is.
            if (btnNextLevel.isClicked == true)
            {
                map.LEVENS = 3;
                if (map.LEVEL == 2 || map.LEVEL == 3)
                {
                    CurrentGameState = GameState.Loading;
                }
            }
            if (btnQuit.isClicked == true)
            {
                // Quit puts the car back at the start and LEVEL at 1, so the menu starts a clean
                // run.
                player.CARROTATION = 0;
                player.carPositionx = 100;
                player.carPositiony = 450;
                player.carPosition = new Vector2(100, 450);
                map.LEVEL = 1;
                CurrentGameState = GameState.MainMenu;
            }
        }
//Functies gameover scherm
        private void ButtonGameover()
        {
            if (btnQuit.isClicked == true)
            {
                // Both paths into GameOver already reset the car, so only LEVEL is set back to 1
                // here.
                map.LEVEL = 1;
                CurrentGameState = GameState.MainMenu;
            }
        }
//bepaling functies voor loadscreen welk het is welke bestanden moeten worden ingeladen
        #region bepaling van welk level wordt ingeladen
        private void LaadSchermLevel1()
        {
            // The flag is set before the threads start, so a second Loading pass for the same
            // level skips the work. The three loaders run side by side, and the joins hold Update
            // until sounds, textures and the level-1 map are all loaded.
            if (!Laadlvl1)
            {
                backgroundgeluidThread = new Thread(new ThreadStart(laadgeluiden));
                backgroundtexturesThread = new Thread(new ThreadStart(laadtextures));
                LaadLevel1 = new Thread(new ThreadStart(Laadlevel1));
                Laadlvl1 = true;
                backgroundgeluidThread.Start();
                backgroundtexturesThread.Start();
                LaadLevel1.Start();
                backgroundgeluidThread.Join();
                backgroundtexturesThread.Join();
                LaadLevel1.Join();
            }
        }
        private void LaadSchermLevel2()
        {
            // Same sequence as level 1, but with the level-2 loader, which also resets the car.
            if (!Laadlvl2)
            {
                backgroundgeluidThread = new Thread(new ThreadStart(laadgeluiden));
                backgroundtexturesThread = new Thread(new ThreadStart(laadtextures));
                LaadLevel2 = new Thread(new ThreadStart(Laadlevel2));
                Laadlvl2 = true;
                backgroundgeluidThread.Start();
                backgroundtexturesThread.Start();
                LaadLevel2.Start();
                backgroundgeluidThread.Join();
                backgroundtexturesThread.Join();
                LaadLevel2.Join();
            }
        }
        private void LaadSchermLevel3()
        {
            // Same sequence as level 1, but with the level-3 loader, which also resets the car.
            if (!Laadlvl3)
            {
                backgroundgeluidThread = new Thread(new ThreadStart(laadgeluiden));
                backgroundtexturesThread = new Thread(new ThreadStart(laadtextures));
                LaadLevel3 = new Thread(new ThreadStart(Laadlevel3));
                Laadlvl3 = true;
                backgroundgeluidThread.Start();
                backgroundtexturesThread.Start();
                LaadLevel3.Start();
                backgroundgeluidThread.Join();
                backgroundtexturesThread.Join();
                LaadLevel3.Join();
            }
        }
        #endregion
//levens checken
        private void levenCheck()
        {
            // Draws one icon per remaining life, 60 px apart, starting 340 left of the car at
            // height 10. A LEVENS value outside 1 to 3 draws no icons.
            if (map.LEVENS == 3)
            {
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 340, 10), Color.White);
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 280, 10), Color.White);
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 220, 10), Color.White);
            }
            else if (map.LEVENS == 2)
            {
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 340, 10), Color.White);
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 280, 10), Color.White);
            }
            else if (map.LEVENS == 1)
            {
                spriteBatch.Draw(levenTexture, new Vector2(player.carPosition.X - 340, 10), Color.White);
            }
        }
//speler zonder levens
        private void speelLevens()
        {
            // A respawn happens only when the map reports a death while 1 or 2 lives remain: DOOD
            // is cleared, the countdown restarts for the difficulty and the car goes back to (100,
            // 450). With 3 lives a set DOOD flag is not handled here.
            if (map.LEVENS == 2 || map.LEVENS == 1)
            {
                if (map.DOOD == true)
                {
                    map.DOOD = false;
                    if (moeilijkheidsgraad == 1)
                    {
                        map.TIJDOVER = 35;
                    }
                    else if (moeilijkheidsgraad == 2)
                    {
                        map.TIJDOVER = 30;
                    }
                    else if (moeilijkheidsgraad == 3)
                    {
                        map.TIJDOVER = 25;
                    }
                    player.CARROTATION = 0;
                    player.carPositionx = 100;
                    player.carPositiony = 450;
                    player.carPosition = new Vector2(100, 450);
                }
            }
            // At zero lives the run ends like a lost game: the flags are cleared, the car is reset
            // and the state becomes GameOver. LEVENS is put back to 3 so this branch does not fire
            // again on later frames.
            if (map.LEVENS == 0)
            {
                map.LEVELGEHAALD = false;
                map.SPELVERLOREN = false;
                player.CARROTATION = 0;
                player.carPositionx = 100;
                player.carPositiony = 450;
                player.carPosition = new Vector2(100,450);
                CurrentGameState = GameState.GameOver;
                map.LEVENS = 3;
            }
        }
    }
}
