/*
 * Base for scripted actions: each subclass reports its kind through a Type tag and may override
 * Execute, which does nothing by default. ActionSprite keeps the sprite that its subclasses act
 * on.
 */
using System;

namespace Core
{
    public abstract class Action
    {

        /// <summary>
        /// Tags for each action kind, with AT_INVALID first and AT_MAX last around the real kinds.
        /// </summary>
        public enum Type
        {
            AT_INVALID,
            AT_SPRITE_CREATE,
            AT_SPRITE_REMOVE,
            AT_DELETE_ON_EXECUTE,
            AT_CREATE_CONDITION_PACKAGE,
            AT_ON_SET_GAME_MODE,
            AT_ASSIGNMENT_EQUALS,
            AT_ASSIGNMENT_OR,
            AT_ASSIGNMENT_ADD,
            AT_ASSIGNMENT_SUBTRACT,
            AT_ASSIGNMENT_MULTIPLY,
            AT_ASSIGNMENT_DIVIDE,
            AT_SPRITE_SET_MOVEMENT,
            AT_SPRITE_STOP_MOVEMENT,
            AT_SPRITE_SET_POSITION,
            AT_SET_ANIMATION_TYPE,
            AT_SET_ANIMATION_FRAME_DIRECTION,
            AT_AUDIO_PLAY_CUE,
            AT_MAX
        }

        public virtual void Execute()
        {
        }
        public abstract Type type();

    }

    public class ActionDeleteOnExecute : Action
    {
        
        public ActionDeleteOnExecute()
        {
        }
        /// <summary>
        /// This action differs from others only by its tag; it inherits the empty Execute.
        /// </summary>
        public override Action.Type type()
        {
            return Type.AT_DELETE_ON_EXECUTE;
        }
    }
	public abstract class ActionSprite : Action
    {
        protected Sprite sprite;
        protected ActionSprite(Sprite _sprite)
        {
            sprite = _sprite;
        }
    }
}
