/*
 * Builds ready-made entities, attaches behaviours to them, and provides an entity manager and
 * distance queries. Sprites made here get a VariantComponent whose named entries (position,
 * rotation, origin, scale, color, spriteEffect, alpha) are also placed in the SpatialParams of the
 * texture component; the movement, interpolation and flash helpers later read those entries back
 * from entity.VariantComponent, so texture and behaviours are built from the same
 * VariantComponent. The helpers that take an existing entity therefore need one made by
 * EntityCreateSprite or otherwise holding those keys.
 */
using System.Collections.Generic;

#region XNA
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Core
{
    namespace Component
    {
        /// <summary>
        /// Holds entities by name and ticks and draws each one in dictionary enumeration order.
        /// </summary>
        public class EntityComponentManager : IUpdateable, iDrawableSpriteBatch
        {
            EntityContainer entityContainer = new EntityContainer();

            public EntityComponentManager(TextureManager textureManager, FontManager fontManager)
            {
            }

            /// <summary>
            /// Dictionary.Add throws ArgumentException when the name is already present, so each
            /// entity name can be added only once.
            /// </summary>
            public void Add(string name, Entity entity)
            {
                entityContainer.Add(name, entity);
            }            

            public virtual void Update(GameTime gameTime)
            {
                foreach (KeyValuePair<string, Entity> kvp in entityContainer)
                {
                    kvp.Value.Update(gameTime);
                }
            }

            public virtual void Draw(SpriteBatch spriteBatch)
            {
                foreach (KeyValuePair<string, Entity> kvp in entityContainer)
                {
                    kvp.Value.Draw(spriteBatch);
                }
            }
        }

        public class EntityHelper
        {
            /// <summary>
            /// The texture gets standalone SpatialParams at (0,0) and the entity gets no
            /// VariantComponent, so position() and the move, interpolate and flash helpers below do
            /// not apply to it.
            /// </summary>
            public static Entity EntityCreateFullScreenBackground(Texture2D texture)
            {
                Entity entity = new Entity();
                entity.Add("", new Texture2DComponent(CreateSpatialParams(new Vector2(0,0)), texture));
                return entity;
            }

            /// <summary>
            /// Defaults: no rotation, origin (0,0), scale 1, white tint, no sprite effects and full
            /// alpha; these Variants belong to no VariantComponent.
            /// </summary>
            public static SpatialParams CreateSpatialParams(Vector2 position)
            {
                SpatialParams spatialParams = new SpatialParams(
                    new Variant(position),
                    new Variant(0.0f),
                    new Variant(new Vector2(0, 0)),
                    new Variant(1.0f),
                    new Variant(Color.White),
                    new Variant(SpriteEffects.None),
                    new Variant(1.0f));

                return spatialParams;
            }
            /// <summary>
            /// Registers each default under its fixed key and puts the value Add returns into the
            /// params, so the texture's params and later lookups by key start from the same
            /// entries.
            /// </summary>
            public static SpatialParams CreateSpatialParams(Vector2 position, VariantComponent variantComponent)
            {
                SpatialParams spatialParams = new SpatialParams(
                    variantComponent.Add("position", new Variant(position)),
                    variantComponent.Add("rotation", new Variant(0.0f)),
                    variantComponent.Add("origin", new Variant(new Vector2(0, 0))),
                    variantComponent.Add("scale", new Variant(1.0f)),
                    variantComponent.Add("color", new Variant(Color.White)),
                    variantComponent.Add("spriteEffect", new Variant(SpriteEffects.None)),
                    variantComponent.Add("alpha", new Variant(1.0f)));

                return spatialParams;
            }
            /// <summary>
            /// Reads back the seven keys written by the overload above, so it expects a
            /// VariantComponent filled by it.
            /// </summary>
            public static SpatialParams CreateSpatialParams(VariantComponent variantComponent)
            {
                SpatialParams spatialParams = new SpatialParams(
                    variantComponent.Get("position"),
                    variantComponent.Get("rotation"),
                    variantComponent.Get("origin"),
                    variantComponent.Get("scale"),
                    variantComponent.Get("color"),
                    variantComponent.Get("spriteEffect"),
                    variantComponent.Get("alpha"));

                return spatialParams;
            }

            public static Entity EntityCreateSprite(Texture2D texture, Vector2 position)
            {
                Entity entity = new Entity();
                VariantComponent variantComponent = new VariantComponent();
                // Both components are stored under their own name() keys; the VariantComponent is
                // filled by CreateSpatialParams while the texture's params are built on the next
                // line.
                entity.Add("", variantComponent);
                entity.Add("", new Texture2DComponent(CreateSpatialParams(position, variantComponent), texture));
                return entity;
            }

            public static Entity EntityCreateSprite(List<Texture2D> textures, Vector2 position)
            {
                Entity entity = new Entity();
                VariantComponent variantComponent = new VariantComponent();
                entity.Add("", variantComponent);
                // Same as the single-texture version, but the AnimatedTexture2DComponent starts
                // with no animation and shows the first texture until SetAnimation is called on
                // it.
                entity.Add("", new AnimatedTexture2DComponent(CreateSpatialParams(position, variantComponent), textures));
                return entity;
            }

            /// <summary>
            /// All four movement helpers use an empty key, so each replaces any mover the entity
            /// already has; this one moves forever and never finishes.
            /// </summary>
            public static void EntityMove(Entity entity, float speed, Vector2 direction)
            {
                entity.Add("", new SpatialTranslation2DMoveComponent(CreateSpatialParams(entity.VariantComponent), speed, direction));
            }

            public static void EntityMoveToTrivial(Entity entity, float speed, Vector2 destination)
            {
                entity.Add("", new SpatialTranslation2DMoveToTrivialComponent(CreateSpatialParams(entity.VariantComponent), speed, destination));
            }

            public static void EntityMoveToLine(Entity entity, float speed, Vector2 destination)
            {
                entity.Add("", new SpatialTranslation2DMoveToLineComponent(CreateSpatialParams(entity.VariantComponent), speed, destination));
            }

            public static void EntityMoveGravity(Entity entity, Vector2 speed, Rectangle bounds)
            {
                entity.Add("", new SpatialTranslation2DMoveGravityComponent(CreateSpatialParams(entity.VariantComponent), speed, bounds));
            }

            /// <summary>
            /// Animates the position entry from a new Variant built from its current value toward
            /// destination over speed milliseconds; the key is "InterpolateComponent", so it
            /// replaces an earlier default-key interpolation but not a flash.
            /// </summary>
            public static void EntityMoveToInterpolate(Entity entity, int speed, Vector2 destination, Maths.INTERPOLATE_TYPE interpolateType, InterpolateComponent.ON_FINISH onFinish, int deleteAfterPlayCount)
            {
                entity.Add("", new InterpolateComponent(entity.VariantComponent.Get("position"), new Variant(destination), new Variant(entity.VariantComponent.Get("position")), interpolateType, onFinish, true, deleteAfterPlayCount, speed));
            }
            /// <summary>
            /// Defaults: smoothstep easing, stop on arrival, which also lets the container drop it,
            /// and no play-count limit.
            /// </summary>
            public static void EntityMoveToInterpolate(Entity entity, int speed, Vector2 destination)
            {
                EntityMoveToInterpolate(entity, speed, destination, Maths.INTERPOLATE_TYPE.INTERPOLATE_SMOOTHSTEP, InterpolateComponent.ON_FINISH.ON_FINISH_STOP, 0);
            }            

            static public string ComponentNameFlash()
            {
                return ("flash_alpha");
            }
            /// <summary>
            /// Fades alpha from its current value a toward 1 - a and back, so full alpha 1 fades to
            /// 0 and returns; deleteAfterPlayCount counts one-way trips, with 0 meaning forever.
            /// The fixed key lets EntityStopFlashing find it and makes a restart replace the
            /// running flash.
            /// </summary>
            public static void EntityStartFlashing(Entity entity, int durationMS, int deleteAfterPlayCount)
            {
                entity.Add(ComponentNameFlash(), new InterpolateComponent(entity.VariantComponent.Get("alpha"), new Variant(1.0f - entity.VariantComponent.Get("alpha").GetFloat()), new Variant(entity.VariantComponent.Get("alpha").GetFloat()), Maths.INTERPOLATE_TYPE.INTERPOLATE_SMOOTHSTEP, InterpolateComponent.ON_FINISH.ON_FINISH_BOUNCE, true, deleteAfterPlayCount, durationMS));
            }
            public static void EntityFlashOnce(Entity entity, int durationMS)
            {
                // Two one-way trips: out to 1 - a and back to a, after which the interpolation
                // ends and is removed.
                EntityStartFlashing(entity, durationMS, 2);
            }
            public static void EntityStopFlashing(Entity entity)
            {
                entity.Remove(ComponentNameFlash());
            }
        }

        public class SpatialHelper
        {
            // Get the nearest entity in the entity list given the position
            public static Entity GetNearest(Entity entity, List<Entity> entities)
            {
                return GetNearest(entity.position(), entities);        
            }
            /// <summary>
            /// Skips entities without a VariantComponent and returns null when none qualify; ties
            /// keep the earlier entity, and anything 10,000,000 or more away is never chosen.
            /// </summary>
            public static Entity GetNearest(Vector2 pos, List<Entity> entities)
            {
                float dist = 10000000;
                Entity nearestEntity = null;
                foreach (Entity curEntity in entities)
                {
                    if (null == curEntity.VariantComponent)
                    {
                        continue;
                    }

                    float curDist = ((pos - curEntity.position()).Length());
                    if (curDist < dist)
                    {
                        nearestEntity = curEntity;
                        dist = curDist;
                    }
                }

                return nearestEntity;
            }
            public static bool WithinRange(Entity ent1, Entity ent2, float distSquared)
            {
                return WithinRange(ent1.position(), ent2.position(), distSquared);
            }
            /// <summary>
            /// Compares squared length to avoid a square root, so pass the range squared: for range
            /// 10 pass 100; points exactly at the range count as outside.
            /// </summary>
            public static bool WithinRange(Vector2 pos1, Vector2 pos2, float distSquared)
            {
                return ((pos1 - pos2).LengthSquared() < distSquared);
            }
        }
    }
}
