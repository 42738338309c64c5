/*
 * Keeps the floating score messages for a level. Each Update ages every live message, removes the
 * expired ones and, when given non-empty text, adds a new message. Draw renders all of them.
 */
using System.Collections;
using System.Collections.Generic;
using CthulhuDomain.Services;

namespace CthulhuDomain.StageManagement
{
    internal class StageMessageList : IEnumerable
    {
        protected IGameServiceProvider GameServiceProvider { get; set; }
        private readonly List<StageMessage> messages;

        public int Count
        {
            get
            {
                return messages.Count;
            }
        }

        public StageMessageList(IGameServiceProvider gameServiceProvider)
        {
            messages = new List<StageMessage>();
            GameServiceProvider = gameServiceProvider;
        }

        public void Add(StageMessage message)
        {
            messages.Add(message);
        }

        /// <summary>
        /// LevelStage calls this once per frame with the score text, and null or empty text adds
        /// nothing. The new message is added after the loop, so it is not aged in the frame it
        /// appears.
        /// </summary>
        public void Update(string text)
        {
            for (int i = 0; i < messages.Count; i++)
            {
                StageMessage message = messages[i];

                // Removing at index i shifts the next message into slot i, so i steps back to
                // reach it in this frame.
                if (message.TimeToLive > 0) message.Update();
                else messages.RemoveAt(i--);
            }

            if (!string.IsNullOrEmpty(text))
            {
                messages.Add(new StageMessage(GameServiceProvider, text));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return messages.GetEnumerator();
        }

        /// <summary>
        /// Draws in insertion order, oldest message first.
        /// </summary>
        public void Draw(ISpriteBatch spriteBatch)
        {
            foreach (StageMessage message in messages)
                message.Draw(spriteBatch);
        }
    }
}
