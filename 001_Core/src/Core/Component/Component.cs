/*
 * Defines the base every component derives from and a string-keyed container that ticks and draws
 * its components, each only if it implements IUpdateable or iDrawableSpriteBatch. A component
 * whose finished() returns true is skipped and dropped from the container during Update.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    namespace Component
    {
        public abstract class Component
        {
            public abstract string name();

            /// <summary>
            /// Components that end on their own, such as finished moves or interpolations, override
            /// this to return true.
            /// </summary>
            public virtual bool finished()
            {
                return false;
            }
        }

        public class ComponentContainer : GenericContainer<string, Component>, IUpdateable, iDrawableSpriteBatch
        {
            public void Update(GameTime gameTime)
            {
                // finished() is checked before the component updates, so one that finishes during
                // this pass is removed on the next Update and is still drawn until then.
                List<string> removeList = new List<string>();
                foreach (KeyValuePair<string, Component> kvp in dictionary)
                {
                    Component component = kvp.Value;
                    if (component.finished())
                    {
                        removeList.Add(kvp.Key);    // Cannot loop and delete at same time, must do after
                    }
                    else if (component is IUpdateable)
                    {
                        (component as IUpdateable).Update(gameTime);
                    }
                }

                // now remove items if queued
                foreach (string finishedKey in removeList)
                {
                    dictionary.Remove(finishedKey);
                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                foreach (KeyValuePair<string, Component> kvp in dictionary)
                {
                    if (kvp.Value is iDrawableSpriteBatch)
                    {
                        (kvp.Value as iDrawableSpriteBatch).Draw(spriteBatch);
                    }
                }
            }
        }
    }
}
