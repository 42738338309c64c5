/*
 * A short-lived red text drawn at a random, tilted spot. The constructor loads the big font and
 * picks a position and angle, Update counts TimeToLive down from 100, and StageMessageList removes
 * the message once that count reaches zero.
 */
using Microsoft.Xna.Framework;
using CthulhuDomain.GameEntities;
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    public class StageMessage
    {
        readonly int X;
        readonly int Y;
        readonly int Degree;

        protected IGameServiceProvider GameServiceProvider { get; set; }
        protected string Text { get; set; }
        protected IGraphicResource Font { get; set; }
        protected IGraphicResource FontBig { get; set; }

        public int TimeToLive { get; set; }

        public StageMessage(IGameServiceProvider gameServiceProvider, string resultText)
        {
            GameServiceProvider = gameServiceProvider;

            FontBig = GameServiceProvider.ContentManager.LoadFont("ImpactBig");

            Text = resultText;

            TimeToLive = 100;

            int maxWidth = GameServiceProvider.Context.Width;
            int maxHeight = GameServiceProvider.Context.Height;

            // Text width is estimated at 10 per character. For example, 5 characters give 50, so X
            // lies between 50 and the screen width minus 50, and Y starts at 80.
            int estimateLength = Text.Length * 10;

            X = StaticRandomNumberGenerator.RandomNext(50, maxWidth - estimateLength);

            // On a screen too short for this range, the upper bound becomes the lower bound plus
            // 1, which keeps it above the lower bound.
            Y = StaticRandomNumberGenerator.RandomNext(estimateLength + 30,
                                                       (maxHeight - estimateLength >= estimateLength + 30
                                                            ? maxHeight - estimateLength
                                                            : estimateLength + 31));

            // An even draw gives 120 and an odd draw gives -120, so messages tilt either way about
            // equally often.
            Degree = StaticRandomNumberGenerator.RandomNext(0, 100) % 2 == 0 ? 120 : -120;
        }
        public void Draw(ISpriteBatch spriteBatch)
        {
            if (spriteBatch == null)
                return;

            spriteBatch.DrawString(FontBig, Text, new Vector2Adapter(X, Y), new ColorAdapter(Color.Red), Degree, 1, 1);
        }

        public void Update()
        {
            TimeToLive--;
        }
    }
}
