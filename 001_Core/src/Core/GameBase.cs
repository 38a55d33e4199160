/*
 * Runs the game loop on top of the XNA Game class and owns the services that screens reach through
 * it: input, fonts, textures, line drawing, entities, random numbers and variables. Screens form a
 * stack in the screens list. Each frame only the top screen updates and handles input, and drawing
 * shows the top screen, plus the one beneath it when the top is a popup. Content loads in a fixed
 * order because Primitive and the debug font are taken from the managers after they have been
 * filled.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

using Core.Component;

namespace Core
{
    public class GameBase : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager graphics;
        private Resolution resolution;
        private ContentManager contentManager;
        private InputState inputState = new InputState();
        private AudioManager audioManager;
        private Primitive primitive;
        private FontManager fontManager = new FontManager();
        private TextureManager textureManager = new TextureManager();
        private EntityComponentManager entityComponentManager;
        private Random rand = new Random();
        /// <summary>
        /// Any variable name that was never added reads as 0 through this manager.
        /// </summary>
        private VariableManager variableManager = new VariableManager("variables.xml", 0);

        protected List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Set once Initialize has run. AddScreen and RemoveScreen load or unload a screen's
        /// content only after that point.
        /// </summary>
        private bool isInitialized;
        
        SpriteBatch spriteBatch = null;
        BloomComponent bloom = null;

        public ContentManager ContentManager 
        { 
            get
            {
                return contentManager;
            }
        }
        public InputState InputState
        {
            get
            {
                return inputState;
            }
        }

        public AudioManager AudioManager
        {
            get
            {
                return audioManager;
            }
        }

        public Primitive Primitive
        {
            get
            {
                return primitive;
            }
        }
        public FontManager FontManager
        {
            get
            {
                return fontManager;
            }
        }

        public TextureManager TextureManager
        {
            get
            {
                return textureManager;
            }
        }

        public EntityComponentManager EntityComponentManager
        {
            get
            {
                return entityComponentManager;
            }
            
        }
        public Random Rand
        {
            get
            {
                return rand;
            }
        }

        public VariableManager VariableManager
        {
            get
            {
                return variableManager;
            }
        }

        public SpriteBatch SpriteBatch
        {
            get
            {
                return spriteBatch;
            }
        }

        /// <summary>
        /// When init_bloom is false, bloom stays null and every bloom step in LoadContent,
        /// UnloadContent and Draw is skipped.
        /// </summary>
        public GameBase(bool init_bloom):base()
        {
            // Called first so that a subclass override runs before GameSettings.Dev is read below,
            // even before that subclass's own constructor body.
            initGameSettings();
            // ScreenHelper gets 1280 by 720 outside dev mode and 853 by 480 in dev mode, matching
            // the window size chosen below.
            ScreenHelper.init(!GameSettings.Dev);
            
            Content.RootDirectory = "Content";
            this.contentManager = Content;

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferMultiSampling = true;
            resolution = new Resolution(ref graphics, (GameSettings.Dev ? 853 : 1280), (GameSettings.Dev ? 480 : 720), false, 1280, 720);

            if(init_bloom)
            {
                bloom = new BloomComponent(this);
            }
            entityComponentManager = new EntityComponentManager(textureManager, fontManager);

            IsMouseVisible = true;
            Components.Add(new GamerServicesComponent(this));
        }
        protected virtual void initGameSettings()
        {
            
        }
        protected override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            if (null != bloom)
            {
                bloom.LoadContent(contentManager);
            }
            LoadFonts();
            LoadTextures();
            // Needs the DrawLine texture, so LoadTextures must run first; in the same way, the
            // debug font below needs LoadFonts.
            primitive = new Primitive(this.TextureManager.Get("DrawLine"));
            StringExtended.debugFont = this.FontManager.Get("fonts/SpriteFontGameSmall");
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
            if (null != bloom)
            {
                bloom.UnloadContent();
            }
        }

        /// <summary>
        /// Input is read before anything else, so the screen sees this frame's state. Only the last
        /// screen in the list is updated, so any screen beneath it stays frozen.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            inputState.Update(gameTime);

            entityComponentManager.Update(gameTime);

            if (screens.Count > 0)
            {
                GameScreen screen = screens[screens.Count - 1];
                screen.Update(gameTime);
                screen.HandleInput(inputState);
            }
            
            if (null != bloom)
            {
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            resolution.BeginDraw();
            if (null != bloom)
            {
                bloom.BeginDraw();
            }
            GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);
            // Screens and entities share one batch that applies the matrix from resolution, so
            // they all get the same transform.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, resolution.getTransformationMatrix());
            if (screens.Count > 0)
            {
                // Only one level is shown beneath a popup: with screens A, B and popup C, B is
                // drawn first and then C, and A is not drawn.
                if( screens.Count > 1 )
                {
                    if( screens[screens.Count-1].IsPopup() )
                    {
                        screens[screens.Count - 2].Draw(spriteBatch);
                    }
                }
                screens[screens.Count - 1].Draw(spriteBatch);
            }
            // Entities are drawn after the screens in the same immediate batch, so they appear on
            // top of them.
            entityComponentManager.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
            if (null != bloom)
            {
                bloom.Draw(spriteBatch, gameTime);
            }
        }

        /// <summary>
        /// A screen added before Initialize has finished is not given LoadContent here.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            if (isInitialized)
            {
                screen.LoadContent();
            }
            screens.Add(screen);
        }

        /// <summary>
        /// ExitScreen calls this, so a screen can remove itself and the list changes at once. A
        /// screen that is not in the list still gets UnloadContent once initialized, because
        /// List.Remove just returns false.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {

            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
        }
        /// <summary>
        /// Each name is loaded through the ContentManager as an asset path and stored under that
        /// same name. The loop stops at the blank last entry, so an overriding list needs one too.
        /// </summary>
        protected virtual void LoadFonts()
        {
            string[] fonts = {
              "fonts/SpriteFontGameSmall", "fonts/SpriteFontFrontEndSmall", ""
            };
            for(int i=0; fonts[i]!="";i++)
            {
                this.FontManager.Add(fonts[i], ContentManager);
            }
        }
        protected virtual void LoadTextures()
        {
            string[] textures = {"xboxControllerSpriteFont", "gradient", "DrawLine", ""};
            for (int i = 0; textures[i] != ""; i++)
            {
                this.TextureManager.Add(textures[i], ContentManager);
            }
        }

  
    }
}
