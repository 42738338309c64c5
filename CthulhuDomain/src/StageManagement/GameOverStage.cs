using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using CthulhuDomain.Services;
using System.IO.IsolatedStorage;
using System.IO;
using System.Globalization;

namespace CthulhuDomain.StageManagement
{
  /// <summary>
  /// A class corresponding to the GameOver stage.
  /// </summary>
  public class GameOverStage : Stage
  {
    #region Fields

    // Information needed to be retrieved if there is a linked stage already used.
    private LevelStage.eLinkedInfoLoaded _linkedInfoLoaded;

    /// <summary>
    /// Filled with CornflowerBlue by the constructor and returned unchanged by the sealed
    /// BackgroundColor property.
    /// </summary>
    private IColor _backGroundColor;

    /// <summary>
    /// The score of the finished game; it is merged into the stored list once, when content is
    /// first ensured.
    /// </summary>
    private long _currentScore;

    private IsolatedStorageFile _isolatedStorageFile;

    /// <summary>
    /// Holds at most three scores in descending order once InitHighScore has run, and is empty
    /// before that.
    /// </summary>
    private List<long> _highScores;

    #endregion Fields

    #region Properties

    /// <summary>
    /// This member variable corresponds to an enumeration with
    /// all information to be kept from a linked stage. Inside
    /// a stage, this information is private and should not be visible
    /// by a subclass. Only a stage corresponding to the
    /// next one linked to it should have access to this information.
    /// </summary>
    protected LevelStage.eLinkedInfoLoaded LinkedInfoLoaded 
    { get { return _linkedInfoLoaded; } set { _linkedInfoLoaded = value; } }

    /// <summary>
    /// This property corresponds to the background's color for the stage.
    /// </summary>
    public sealed override IColor BackgroundColor 
    { get { return _backGroundColor; } set { _backGroundColor = value; } }

    protected long CurrentScore { get { return _currentScore; } set { _currentScore = value; } }

    protected IsolatedStorageFile CurrentIsolatedStorage { get { return _isolatedStorageFile; } set { _isolatedStorageFile = value; } }

    private List<long> HighScores { get { return _highScores; } set { _highScores = value; } }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Default constructor used by a subclass.
    /// This constructor calls the next parent constructor (the most derived 
    /// constructor). This constructor sets by default the BackColor of the
    /// stage with Microsoft.Xna.Framework.Color.CornflowerBlue, this color
    /// will be used any time the background is filled with its color. If the
    /// user require an specific color this would be changed after creating
    /// the stage with setting the BackgroundColor variable with the desired 
    /// color or infact at any point in the game this could be changed again 
    /// simple setting the new color value.
    /// </summary>
    /// <param name="gameServiceManager">AN instance to a subjacent IGameServiceProvider implementation.</param>
    /// <param name="score">The score reached in the finished game.</param>
    public GameOverStage(IGameServiceProvider gameServiceManager, long score)
    {
      // The provider is needed before content loads, because EnsureContent reads its
      // ContentManager and Draw reads its SpriteBatch.
      GameServiceProvider = gameServiceManager;
      BackgroundColor = new ColorAdapter(Microsoft.Xna.Framework.Color.CornflowerBlue);
      // Starts empty so that Draw has a list to read even when no score file exists and nothing
      // else is loaded.
      HighScores = new List<long>();
      CurrentScore = score;
    }

    #endregion Constructors

    #region Methods
    /// <summary>
    /// Method defined to load the content of the stage. In this
    /// method the user should load all the resurces of the stage like
    /// images, sounds, effects, and so on.
    /// </summary>
    public override void LoadContent()
    {
    }

    /// <summary>
    /// Method defined to load update the stage. This function takes
    /// variables like rectangle context, pressed keys and time to
    /// determine this.
    /// </summary>
    /// <param name="context">Border to detect colisions.</param>
    /// <param name="pressedKeys">Enum of current key pressed.</param>
    /// <param name="gameTime">Amount of time elapsed since the last call to Update</param>
    /// <returns><see cref="StateManagerResult"/>Result of the action.</returns>
    public override StateManagerResult Update(IRectangle context, Keys[] pressedKeys, IGameTime gameTime)
    {
      // Loads the scores and the font on the first update and does nothing on later calls, so the
      // file is read and written only once per stage.
      EnsureContent();
      // The game-over stage never leaves by itself; it always reports Continue with zero values.
      return new StateManagerResult(eStateManagerResult.Continue, 0, 0L);
    }

    /// <summary>
    /// Method defined to draw the stage. In this
    /// method the user should define the code to draw sprites into
    /// the screen canvas. Here the high scores are drawn one per line.
    /// </summary>
    public override void Draw()
    {
      // Draw can run before Update, so it has to load the font and scores first or Font would be
      // unset.
      EnsureContent();
      // Each score goes on its own line 20 pixels below the one before it, so three scores fill y
      // = 0, 20 and 40.
      for (int i = 0; i < HighScores.Count; i++)
			  GameServiceProvider.SpriteBatch.DrawString(Font, HighScores[i].ToString(CultureInfo.InvariantCulture), new Vector2Adapter(0, i * 20), new ColorAdapter(Microsoft.Xna.Framework.Color.Blue));
    }

    
    /// <summary>
    /// Method defined to load initialize the stage.
    /// </summary>
    public override void Initialize()
    { 
     
    }

    /// <summary>
    /// This member mehod should ensure the data to ve loaded and loaded
    /// only once in the stage. Variables like loaded, ensured, etc. allows
    /// the stage to work inside a mechanism of static data (textures,
    /// sounds, effects, etc.) very usefull to be time efficient and avoid
    /// an immediate save after load.
    /// </summary>
    private void EnsureContent()
    {
      // The Content flag keeps this block to a single run; clearing it would add the current score
      // to the file a second time.
      if (!Convert.ToBoolean(LinkedInfoLoaded & LevelStage.eLinkedInfoLoaded.Content))
      {
        // The high scores are read and saved before the font is loaded; if either step throws, the
        // flag stays unset and the next call runs the whole block again.
        InitHighScore();
        Font = GameServiceProvider.ContentManager.LoadFont("Impact");
        LinkedInfoLoaded = LinkedInfoLoaded | LevelStage.eLinkedInfoLoaded.Content;
      }
    }

    /// <summary>
    /// Method used to retrieved the persisted score.
    /// </summary>
    private void InitHighScore()
    {
      try
      {
        // The store is per user and per domain, so each user keeps their own score list.
        CurrentIsolatedStorage = IsolatedStorageFile.GetUserStoreForDomain();
        // The first game over creates the file empty, so the current score is merged into an
        // empty list and saved.
        {
          try
          {

            using (StreamReader isoStoreReader = new StreamReader(CurrentIsolatedStorage.OpenFile("high_scores.txt", FileMode.OpenOrCreate)))
            {
              string isoScores = isoStoreReader.ReadToEnd();

              // An empty file leaves HighScores as the empty list, and the current score becomes
              // the only entry.
              if (isoScores != string.Empty)
              {
                // Splitting on the platform newline matches the WriteLine calls below;
                // RemoveEmptyEntries drops the blank entry left after the last newline.
                string[] scores = isoScores.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // long.Parse here follows the current culture, while the writer uses the invariant
                // culture; a line that does not parse throws and goes to the catch.
                HighScores = scores.Select(c => long.Parse(c)).ToList();
              }
            }

          }
          catch (Exception ex)
          {
            throw new Exception(ex.Message);
          }
          finally
          {
            // This runs even when reading failed, so the current score is still merged before the
            // exception propagates. For example, stored 500, 300, 100 with a current score of 400
            // gives 500, 400, 300, and 100 is dropped.
            HighScores.Add(CurrentScore);
            HighScores = HighScores.OrderByDescending(x => x).ToList();
            HighScores = HighScores.Take(3).ToList();
          }
          // FileMode.Create truncates the file, so it ends up holding only the top three scores,
          // one per line.
          using (StreamWriter scoreFile = new StreamWriter(CurrentIsolatedStorage.OpenFile("high_scores.txt", FileMode.Create)))
          {
            HighScores.ForEach(x => scoreFile.WriteLine(x.ToString(CultureInfo.InvariantCulture)));
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception(ex.Message);
      }
    }
    #endregion Methods
  }
}
