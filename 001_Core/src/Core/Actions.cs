/*
 * Actions are deferred single calls. Each concrete Action stores its target and arguments when
 * built and makes one call when Execute runs, reporting its kind through type(). ActionsContainer
 * keeps an ordered list of actions, runs them all at once and can be asked whether an action of a
 * given kind is queued. The assignment actions share a base class that holds both operands, and
 * each subclass picks which assignment method of lhs receives rhs.
 */
using System.Collections.Generic;

namespace Core
{
    public class ActionsContainer
    {
        /// <summary>
        /// Execution follows list order, so insertion order is run order. An action added twice
        /// runs twice, and an empty list does nothing.
        /// </summary>
        public List<Action> actions = new List<Action>();

        public void Execute()
        {
            // Because foreach walks a List, an action that adds to or removes from this same list
            // while running makes the enumerator throw InvalidOperationException.
            foreach (Action action in actions)
            {
                action.Execute();
            }
        }

        /// <summary>
        /// This is a linear scan that stops at the first action whose type() matches. An empty list
        /// gives false.
        /// </summary>
        public bool Contains(Action.Type type)
        {
            foreach (Action action in actions)
            {
                if (action.type() == type)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Both operands are only stored here. Nothing is assigned until Execute runs, and each
    /// subclass differs only in which lhs method it calls with rhs.
    /// </summary>
    public abstract class ActionAssignment : Action
    {
        protected TypeWrapper lhs;
        protected TypeWrapper rhs;

        protected ActionAssignment(TypeWrapper _lhs, TypeWrapper _rhs)
        {
            lhs = _lhs;
            rhs = _rhs;
        }
    }

    public class ActionAssignmentEquals : ActionAssignment
    {
        public ActionAssignmentEquals(TypeWrapper _lhs, TypeWrapper _rhs) : base(_lhs, _rhs) { }
        public override void Execute() { lhs.assignment_equals(rhs); }
        public override Action.Type type() { return Type.AT_ASSIGNMENT_EQUALS; }
    }

    public class ActionAssignmentOr : ActionAssignment
    {
        public ActionAssignmentOr(TypeWrapper _lhs, TypeWrapper _rhs) : base(_lhs, _rhs) { }
        public override void Execute() { lhs.assignment_or(rhs); }
        public override Action.Type type() { return Type.AT_ASSIGNMENT_OR; }
    }

    public class ActionAssignmentSubtract : ActionAssignment
    {
        public ActionAssignmentSubtract(TypeWrapper _lhs, TypeWrapper _rhs) : base(_lhs, _rhs) { }
        public override void Execute() { lhs.assignment_subtract(rhs); }
        public override Action.Type type() { return Type.AT_ASSIGNMENT_SUBTRACT; }
    }

    public class ActionAudioManagerPlayCue : Action
    {
        AudioManager audioManager;
        string cueName;

        /// <summary>
        /// The cue name is fixed when the action is built. PlayCue runs on each Execute, so
        /// executing twice plays the cue twice.
        /// </summary>
        public ActionAudioManagerPlayCue(AudioManager _audioManager, string _cueName)
        {
            audioManager = _audioManager;
            cueName = _cueName;
        }
        public override void Execute() { audioManager.PlayCue(cueName); }
        public override Action.Type type() { return Type.AT_AUDIO_PLAY_CUE; }
    }

    /// <summary>
    /// Building this action does not register the package. Registration with the condition manager
    /// happens only when Execute runs.
    /// </summary>
    public class ActionCreateConditionPackage : Action
    {
        ConditionManager conditionManager;
        ConditionPackage conditionPackage;

        public ActionCreateConditionPackage(ConditionManager _conditionManager, ConditionPackage _conditionPackage)
        {
            conditionManager = _conditionManager;
            conditionPackage = _conditionPackage;
        }
        public override void Execute() { conditionManager.Add(conditionPackage); }
        public override Action.Type type() { return Type.AT_CREATE_CONDITION_PACKAGE; }
    }

    /// <summary>
    /// The sprite passed to the base constructor is the one removed, and the manager is kept only
    /// to make that call later.
    /// </summary>
    public class ActionSpriteRemove : ActionSprite
    {
        SpriteManager spriteManager;

        public ActionSpriteRemove(SpriteManager _spriteManager, Sprite _sprite) : base(_sprite)
        {
            spriteManager = _spriteManager;
        }
        public override void Execute() { spriteManager.Remove(sprite); }
        public override Action.Type type() { return Type.AT_SPRITE_REMOVE; }
    }

    /// <summary>
    /// The movement is applied to the sprite only at Execute time, replacing whatever SetMovement
    /// was given before.
    /// </summary>
    public class ActionSpriteSetMovement : ActionSprite
    {
        RenderableMovement movement;

        public ActionSpriteSetMovement(Sprite _sprite, RenderableMovement _movement) : base(_sprite)
        {
            movement = _movement;
        }
        public override void Execute() { sprite.SetMovement(movement); }
        public override Action.Type type() { return Type.AT_SPRITE_SET_MOVEMENT; }
    }
}
