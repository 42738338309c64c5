using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;
using CthulhuDomain.StageManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The managers keep static state, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CthulhuDomain.Tests
{
    /// <summary>A texture or font, known by the asset name it was loaded under.</summary>
    class Resource : IGraphicResource
    {
        public string Name;
    }

    class RecordingGame : IGame
    {
        public bool Exited;
        public void Exit() { Exited = true; }
    }

    class TestContent : IContentManager
    {
        private readonly MatrixConfiguration[] setUps;
        public TestContent(MatrixConfiguration[] setUps) { this.setUps = setUps; }
        public IGraphicResource LoadTexture(string assetName) { return new Resource { Name = assetName }; }
        public IGraphicResource LoadFont(string assetName) { return new Resource { Name = assetName }; }
        public MatrixConfiguration[] LoadSetUp() { return setUps; }
    }

    class Drawn
    {
        public string Name, Text;
        public float X, Y;
        public Color Color;
    }

    /// <summary>Keeps what was drawn since the last Begin.</summary>
    class RecordingBatch : ISpriteBatch
    {
        public readonly List<Drawn> Drawn = new List<Drawn>();
        public GraphicsDevice GraphicsDevice { get; set; }
        public void Begin() { Drawn.Clear(); }
        public void End() { }
        private void Add(IGraphicResource resource, string text, IVector2 position, IColor color)
        {
            Drawn.Add(new Drawn { Name = ((Resource)resource).Name, Text = text, X = position.X, Y = position.Y, Color = color.Adaptee });
        }
        public void Draw(IGraphicResource texture, IVector2 position, IRectangle rectangle, IColor color) { Add(texture, null, position, color); }
        public void Draw(IGraphicResource texture, IVector2 position, IRectangle rectangle, IColor color, IVector2 scale, int layerDepth) { Add(texture, null, position, color); }
        public void DrawString(IGraphicResource font, string text, IVector2 position, IColor color) { Add(font, text, position, color); }
        public void DrawString(IGraphicResource font, string text, IVector2 position, IColor color, float scale, int layerDepth) { Add(font, text, position, color); }
        public void DrawString(IGraphicResource font, string text, IVector2 position, IColor color, float rotation, float scale, int layerDepth) { Add(font, text, position, color); }
    }

    /// <summary>
    /// Joins the domain as CthulhuInvaders does, on an 800x480 screen: the player's ship starts at
    /// (376, 430) and the five columns of a set-up at x = 275, 325, 375, 425 and 475.
    /// </summary>
    class Host
    {
        public static readonly IGameTime Tick = new GameTimeAdapter(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)));
        public readonly RecordingGame Game = new RecordingGame();
        public readonly RecordingBatch Batch = new RecordingBatch();
        public readonly TestContent Content;
        public readonly GameServiceManager Services;

        public Host(params MatrixConfiguration[] setUps)
        {
            Content = new TestContent(setUps);
            Services = new GameServiceManager(Game, Content, Batch, new RectangleAdapter(0, 0, 800, 480));
            ScoreManager.Reset();
            StateManager.CurrentScore = 0;
            StateManager.Initialize(Services);
            StateManager.LoadContent();
        }

        /// <summary>Starts a game from the menu; the next Frame is the first of level 1.</summary>
        public static Host Started(params MatrixConfiguration[] setUps)
        {
            var host = new Host(setUps);
            host.Frame(Keys.Enter);
            return host;
        }

        public List<Drawn> Frame(params Keys[] keys)
        {
            StateManager.Update(keys, Tick);
            StateManager.Draw();
            return Batch.Drawn;
        }

        public void FramesUntil(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++) Frame();
            Assert.True(done());
        }

        /// <summary>
        /// A set-up of the given rows of five cells, empty but for aliens at (row, column) with
        /// the given life.
        /// </summary>
        public static MatrixConfiguration Level(int id, int rows, params (int Row, int Column, int Life)[] aliens)
        {
            var cells = Enumerable.Range(0, rows).Select(r => string.Join(",", Enumerable.Range(0, 5).Select(c =>
                aliens.Where(a => a.Row == r && a.Column == c).Select(a => "{1:" + a.Life + "}").DefaultIfEmpty("{0:0}").First())));
            return new MatrixConfiguration { ID = id, SetUp = string.Join(";", cells) };
        }

        public static string[] Texts(IEnumerable<Drawn> frame)
        {
            return frame.Where(d => d.Text != null).Select(d => d.Text).ToArray();
        }
    }

    /// <summary>Each test starts and ends with no high_scores.txt in isolated storage.</summary>
    public abstract class GameTest : IDisposable
    {
        protected GameTest() { RemoveHighScores(); }
        public void Dispose() { RemoveHighScores(); }

        private static void RemoveHighScores()
        {
            var store = IsolatedStorageFile.GetUserStoreForDomain();
            if (store.FileExists("high_scores.txt")) store.DeleteFile("high_scores.txt");
        }
    }
}
