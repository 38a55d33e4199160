/*
 * Entity is a named bag of components that forwards Update and Draw to a ComponentContainer while
 * keeping direct references to its single texture animation, mover and variant components. Add,
 * Remove and Clear keep those references in step with the container: Add first removes whatever
 * sits under the key, then records the typed reference, then stores the component. Each kind may
 * be held at most once, which the debug asserts in AddLookup check. position() reads the
 * "position" entry of the VariantComponent, so it needs one to be present.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    namespace Component
    {
        public class Entity : IUpdateable, iDrawableSpriteBatch
        {
            ComponentContainer components = new ComponentContainer();
            AnimatedTexture2DComponent animatedTexture2DComponent = null;
            SpatialTranslation2DMoveBaseComponent spatialTranslation2DMoveBaseComponent = null;
            VariantComponent variantComponent = null;
            
            public AnimatedTexture2DComponent AnimatedTexture2DComponent
            {
                get { return animatedTexture2DComponent; }
            }
            public SpatialTranslation2DMoveBaseComponent SpatialTranslation2DMoveBaseComponent
            {
                get { return spatialTranslation2DMoveBaseComponent; }
            }
            public VariantComponent VariantComponent
            {
                get { return variantComponent; }
            }

            public Entity()
            {
            }

            /// <summary>
            /// Records the component in the slot for its kind; the assert fires when a second
            /// component of that kind arrives under a different key, since Add only clears the slot
            /// of the key it replaces.
            /// </summary>
            void AddLookup(string str, Component component)
            {
                if (component is AnimatedTexture2DComponent)
                {
                    System.Diagnostics.Debug.Assert(null == animatedTexture2DComponent);
                    animatedTexture2DComponent = component as AnimatedTexture2DComponent;
                }
                if (component is SpatialTranslation2DMoveBaseComponent)
                {
                    System.Diagnostics.Debug.Assert(null == spatialTranslation2DMoveBaseComponent);
                    spatialTranslation2DMoveBaseComponent = component as SpatialTranslation2DMoveBaseComponent;
                }
                if (component is VariantComponent)
                {
                    System.Diagnostics.Debug.Assert(null == variantComponent);
                    variantComponent = component as VariantComponent;
                }
            }

            /// <summary>
            /// Must run before the component leaves the container, because it reads the component
            /// back by key to learn which slot to clear.
            /// </summary>
            void RemoveLookup(string str)
            {
                System.Diagnostics.Debug.Assert(components.ContainsKey(str));
                Component component = Get(str);
                if (component is AnimatedTexture2DComponent)
                {
                    System.Diagnostics.Debug.Assert(null != animatedTexture2DComponent);
                    animatedTexture2DComponent = null;
                }
                if (component is SpatialTranslation2DMoveBaseComponent)
                {
                    System.Diagnostics.Debug.Assert(null != spatialTranslation2DMoveBaseComponent);
                    spatialTranslation2DMoveBaseComponent = null;
                }
                if (component is VariantComponent)
                {
                    System.Diagnostics.Debug.Assert(null != variantComponent);
                    variantComponent = null;
                }
            }

            /// <summary>
            /// An empty key means the component's own name(): every mover reports
            /// "SpatialTranslation2DMoveComponent", so adding a new mover with an empty key removes
            /// the previous one and its slot before the new one is stored.
            /// </summary>
            public void Add(string str, Component component)
            {
                if (str == "")
                {
                    str = component.name();
                }

                Remove(str);
                AddLookup(str, component);
                components.Add(str, component);
            }

            public Component Get(string str)
            {
                return components.Get(str);
            }

            public void Remove(string str)
            {
                if (components.ContainsKey(str))
                {
                    RemoveLookup(str);
                    components.Remove(str);
                }
            }

            public void Clear()
            {
                components.Clear();
                animatedTexture2DComponent = null;
                spatialTranslation2DMoveBaseComponent = null;
                variantComponent = null;
            }

            /// <summary>
            /// True while a mover component is held in its slot, whichever of the mover types it
            /// is.
            /// </summary>
            public bool isMoving()
            {
                return (null != spatialTranslation2DMoveBaseComponent);
            }

            /// <summary>
            /// Removes the mover under the key given by its name(), which matches the key used when
            /// it was added with an empty key.
            /// </summary>
            public void StopMoving()
            {
                if (isMoving())
                {
                    Remove(spatialTranslation2DMoveBaseComponent.name());
                }
            }

            public Vector2 position()
            {
                return variantComponent.Get("position").GetVector2();
            }

            public void Update(GameTime gameTime)
            {
                components.Update(gameTime);
            }
            public void Draw(SpriteBatch spriteBatch)
            {
                components.Draw(spriteBatch);
            }
        }

        public class EntityContainer : Dictionary<string, Entity>
        {
        }
    }
}
