/*
 * Keeps the score and life count in static state, turns each collision check into a game-state
 * result, and draws the status bar. Initialize must run first to store the service provider,
 * context bounds, content manager and sprite batch. LoadContent then uses that content manager to
 * fetch the font and textures. Each frame, Update asks CollisionManager for a CollisionResult,
 * adds its points, copies the player's life points and maps the flags to eStateManagerResult
 * values, while Draw paints the bar from the same static fields. StateManagerResult carries the
 * outcome back, and DrawableContent bundles what one sprite draw needs.
 */
using System;
using CthulhuDomain.GameEntities;
using CthulhuDomain.StageManagement;

namespace CthulhuDomain.Services
{
    public class ScoreManager
    {
        /// <summary>
        /// Volatile, so a thread that reads a non-null value also sees the constructor's writes.
        /// The getter checks once without the lock and again inside it, so two racing threads still
        /// create only one instance.
        /// </summary>
        private static volatile ScoreManager instance;
        private static readonly object syncRoot = new Object();

        public static ScoreManager Instance
        {
            get { 
         
              if (instance == null) 
              {
                 lock (syncRoot) 
                 {
                    if (instance == null) 
                        instance = new ScoreManager();
                 }
              }
             
              return instance;
            }
        }

        /// <summary>
        /// Flag set produced by collision detection. Several flags can be set together, and Amount,
        /// Modifier and ResultText carry the data that goes with them.
        /// </summary>
        public class CollisionResult
        {
            [Flags]
            public enum eResultType
            {
                None=0,
                IncreaseScore = 1,
                PlayerDie = 2,
                StageComplete = 4,
                PowerUp=8
            }
            private eResultType _resultType;
            private int _amount;
            private IPowerImplementator _modifier;
            private String _resultText;


            public eResultType ResultType
            {
                get { return _resultType; }
                set { _resultType = value; }
            }
            public int Amount
            {
                get { return _amount; }
                set { _amount = value; }
            }
            public IPowerImplementator Modifier
            {
                get { return _modifier; }
                set { _modifier = value; }
            }
            public string ResultText
            {
                get { return _resultText; }
                set { _resultText = value; }
            }
            /// <summary>
            /// Adds the IncreaseScore flag without clearing others, but replaces Amount rather than
            /// adding to it, so a second call keeps only the last amount.
            /// </summary>
            public void IncreaseScore(int amount)
            {
                this.ResultType |= eResultType.IncreaseScore;
                this.Amount = amount;
            }
        }
        private static IRectangle _gameContext;
        private static IGraphicResource _font;
        private static IColor _textColor;

        private static long _score = 0;
        /// <summary>
        /// Mirrors the player's LifePoint after every Update, and Draw paints this many hearts.
        /// </summary>
        static int _hearts;
        private static IGraphicResource _heart;
        private static IGraphicResource _backGround;
        private static IContentManager _manager;
        private static ISpriteBatch _spriteBatch;
        private static IGameServiceProvider _gameServiceManager;
        #region Properties
        public static IRectangle Context
        {
            get { return _gameContext; }
            set { _gameContext = value; }
        }

        public static IGraphicResource Font
        {
            get { return _font; }
            set { _font = value; }
        }

        protected static IColor DrawingColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        private static string Text
        {
            get { return string.Format("{0}",Score); }
        }

        public static long Score
        {
            get { return ScoreManager._score; }
            set { ScoreManager._score = value; }
        }

        internal static int Hearts
        {
            get { return ScoreManager._hearts; }
            set { ScoreManager._hearts = value; }
        }
        protected static IGraphicResource HeartTexture
        {
            get { return _heart; }
            set { _heart = value; }
        }
        protected static IGraphicResource BackGroundTexture
        {
            get { return _backGround; }
            set { _backGround = value; }
        }

        protected static IContentManager ContentManager
        {
            get { return _manager; }
            set { _manager = value; }
        }

        protected static ISpriteBatch SpriteBatch
        {
            get { return _spriteBatch; }
            set { _spriteBatch = value; }
        }
        protected static IGameServiceProvider GameServiceManager
        {
            get { return _gameServiceManager; }
            set { _gameServiceManager = value; }
        }

        #endregion Properties


        /// <summary>
        /// Needs Initialize first, since ContentManager is null until then; Draw stretches the "px"
        /// texture into the bar background.
        /// </summary>
        public static void LoadContent()
        {
            Font=ContentManager.LoadFont("Impact");

            BackGroundTexture = ContentManager.LoadTexture("px");
            HeartTexture = ContentManager.LoadTexture("heart");
        }
        public static StateManagerResult Update(DomainEntityMatrix army, DomainEntity player)
        {
            // Points are added before the flags are checked, so any Amount counts whichever case
            // runs below.
            CollisionResult result=CollisionManager.DetectCollision(army, player);
            Score += result.Amount;
            Hearts = player.LifePoint;
            // Score and Hearts are copied here, before the switch, so a GameOver result still
            // reports the final score even though Reset then zeroes Score.
            StateManagerResult mResult=new StateManagerResult(){LifePoints=Hearts,Score=Score};
            // The most serious flag picks the case, PlayerDie before StageComplete before
            // IncreaseScore, so a combined value such as IncreaseScore|PowerUp reaches the
            // IncreaseScore case and IncreaseScore|PlayerDie still ends the game.
            var resultType = result.ResultType.HasFlag(CollisionResult.eResultType.PlayerDie) ? CollisionResult.eResultType.PlayerDie
                : result.ResultType.HasFlag(CollisionResult.eResultType.StageComplete) ? CollisionResult.eResultType.StageComplete
                : result.ResultType & CollisionResult.eResultType.IncreaseScore;
            switch(resultType)
            {
                case CollisionResult.eResultType.IncreaseScore:
                    mResult.Result|=eStateManagerResult.Continue;
                    // A power-up caught in the same pass as a kill is applied here.
                    if(Convert.ToBoolean(result.ResultType&CollisionResult.eResultType.PowerUp))
                    {
                        mResult.Result|=eStateManagerResult.PowerUp;
                        mResult.ResultText=result.ResultText;
                        // Execute gets the player and army by ref, so it may replace either
                        // reference within this call.
                        result.Modifier.Execute(ref player, ref army);                        
                    }
                    


                    break;
                case CollisionResult.eResultType.StageComplete:
                    mResult.Result|=eStateManagerResult.NewLevel;
                    break;
                case CollisionResult.eResultType.PlayerDie:
                    mResult.Result|=eStateManagerResult.GameOver;
                    // Only Score is cleared; Hearts keeps the dead player's value until the next
                    // Update.
                    Reset();
                    break;
                // Reached when none of PlayerDie, StageComplete or IncreaseScore is set, for
                // example None or PowerUp alone. Result stays None, and the power runs only if a
                // modifier came back.
                default:
                    if (result.Modifier != null)
                    {
                        result.Modifier.Execute(ref player, ref army);
                        mResult.ResultText=result.ResultText;
                    };
                    break;
                   
            }
            return mResult;            
        }
        public static void Draw()
        {
            
            // Nothing is drawn until Initialize has supplied a sprite batch.
            if (SpriteBatch == null)
                return;
            // A 25-pixel-high strip across the full context width, tinted yellow, sits behind the
            // hearts and score.
            DrawableRectangle back = new DrawableRectangle(BackGroundTexture, new Vector2Adapter(0, 0), new RectangleAdapter(0,0,Context.Width,25), new ColorAdapter(Microsoft.Xna.Framework.Color.Yellow));
            DrawableContent heart = new DrawableContent(HeartTexture, new Vector2Adapter(0, 0), new RectangleAdapter(0, 0, 19, 15), new ColorAdapter(Microsoft.Xna.Framework.Color.White));
            SpriteBatch.Draw(back.Texture, back.Position, back.DestinationRectangle, back.Color);
            Vector2Adapter drawPosition=new Vector2Adapter(5,5);
            // Hearts start at x=5 and step 20 pixels, so with a 19-pixel-wide heart, three lives
            // sit at x=5, 25 and 45 with a one-pixel gap.
            for(int i=0;i<Hearts;i++)
            {
                SpriteBatch.Draw(heart.Texture, drawPosition, heart.Rectangle, heart.Color, new Vector2Adapter(1, 1),1);
                drawPosition.X += 20;
            }
            // The x position drops by 10 pixels per digit plus a fixed 70, keeping the text near
            // the right edge. For example, Width 800 and score 1234 give 800 - (4*10 + 70) = 690.
            SpriteBatch.DrawString(Font, String.Format("Score:{0}",Text), new Vector2Adapter(Context.Width - ( Text.Length*10 + 70), 0), DrawingColor);
        }
        public static void Initialize(IGameServiceProvider gameServiceProvider)
        {
            GameServiceManager = gameServiceProvider;

            // A new RectangleAdapter is built from the provider's values, so later changes to the
            // provider's Context object do not move the bar.
            Context = new RectangleAdapter(GameServiceManager.Context.X, GameServiceManager.Context.Y, GameServiceManager.Context.Width, GameServiceManager.Context.Height);
            DrawingColor = new ColorAdapter(Microsoft.Xna.Framework.Color.Black);

            ContentManager = GameServiceManager.ContentManager;
            SpriteBatch = GameServiceManager.SpriteBatch;
        }
        public static void Reset()
        {
            Score = 0;
        }
    }
    /// <summary>
    /// Outcome of one Update: Result flags tell the caller what to do next, alongside the current
    /// life points, score and any power-up text.
    /// </summary>
    public class StateManagerResult{
        /// <summary>
        /// This constructor sets Score to zero and leaves ResultText null.
        /// </summary>
        public StateManagerResult(eStateManagerResult result, int lifePoints)
            {
                Result = result;
                LifePoints = lifePoints;
                Score = 0;
            }

        public StateManagerResult(eStateManagerResult result, int lifePoints, long score)
        {
            Result = result;
            LifePoints = lifePoints;
            Score = score;
        }

        /// <summary>
        /// Leaves Result at None, counts at zero and ResultText null; Update fills the fields
        /// through an object initializer.
        /// </summary>
        public StateManagerResult()
        {
        }
        public long Score { get; set; }

        public eStateManagerResult Result { get; set; }

        public int LifePoints { get; set; }

        public string ResultText { get; set; }
    }
    /// <summary>
    /// Groups a texture with the position, rectangle and tint passed to one sprite batch draw call.
    /// </summary>
    public class DrawableContent{
        private IGraphicResource _graphic;
        private IVector2 _vector2;
        private IRectangle _rectangle;
        private IColor _color;
        public DrawableContent(IGraphicResource graphicResource, IVector2 vector2,IRectangle rectangle, IColor color)
        {
            this.Texture = graphicResource;
            this.Position = vector2;
            this.Rectangle = rectangle;
            this.Color = color;
        }

        public IGraphicResource Texture
        {
            get { return _graphic; }
            set { _graphic = value; }
        }

        public IVector2 Position
        {
            get { return _vector2; }
            set { _vector2 = value; }
        }

        public IRectangle Rectangle
        {
            get { return _rectangle; }
            set { _rectangle = value; }
        }

        public IColor Color
        {
            get { return _color; }
            set { _color = value; }
        }

    }
}
