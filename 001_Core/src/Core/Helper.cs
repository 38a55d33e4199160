/*
 * Builds sprite state bit masks and the condition packages that move a sprite between highlighted,
 * unhighlighted and selected states. A state is a BitArrayWrapper of length SS_MAX indexed by
 * SPRITE_STATE. Each Set* method writes bits into an existing mask, and each New* method allocates
 * a fresh mask and hands it to the matching Set*. Each package factory adds conditions that read
 * sprite.spriteState, spriteManager.spritesInFocus and, for selection, the input state, then adds
 * actions that write back to sprite.spriteState. The InPlay variants build the base package first
 * and append one game mode condition; the MatchingPairs variants add a second action on another
 * sprite's alphaTarget.
 */
using System;
namespace Core
{
    public struct Helper
    {
        /// <summary>
        /// Returns a new mask of the given length with exactly one bit set; for size 4 and index 2
        /// the bits read false, false, true, false. The index check runs first, so size 0 with
        /// index 0 is reported against index rather than size.
        /// </summary>
        public static BitArrayWrapper NewBitArrayWrapper( int size, int index )
        {
            if( ! ( index < size ) ) { throw new ArgumentOutOfRangeException( "index", "Helper.NewBitArrayWrapper index >= size" ); }
            if( ! ( size > 0 ) )     { throw new ArgumentOutOfRangeException( "size", "Helper.NewBitArrayWrapper size <= 0" ); }            
            BitArrayWrapper bitArrayWrapper = new BitArrayWrapper( size );
            // Every bit is cleared before the single bit is set, so the result holds no more than
            // one true bit.
            bitArrayWrapper.value.SetAll( false );
            bitArrayWrapper.value[ index ] = true;
            return bitArrayWrapper;
        }
        /// <summary>
        /// Clears the whole mask and then sets only SS_VISIBLE, so any selectable, selected or
        /// highlighted bit is dropped as well.
        /// </summary>
        public static void SetSpriteStateVisible( BitArrayWrapper bitArray )
        {
            bitArray.value.SetAll( false );
            bitArray.value[ (int)SPRITE_STATE.SS_VISIBLE ] = true;
        }
        /// <summary>
        /// Sizes the mask to SS_MAX so every SPRITE_STATE index below SS_MAX can be written by the
        /// Set* methods.
        /// </summary>
        public static BitArrayWrapper NewSpriteStateVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( (int)SPRITE_STATE.SS_MAX );
            SetSpriteStateVisible( bitArray );
            return bitArray;
        }
        /// <summary>
        /// Invisible is represented by a mask with no bit set at all, not by a flag of its own.
        /// </summary>
        public static void SetSpriteStateInvisible( BitArrayWrapper bitArray )
        {
            bitArray.value.SetAll( false );
        }
        public static BitArrayWrapper NewSpriteStateInvisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( (int)SPRITE_STATE.SS_MAX );
            SetSpriteStateInvisible( bitArray );
            return bitArray;
        }
        /// <summary>
        /// Unlike the visible and invisible setters, this writes only four bits and leaves every
        /// other bit in the mask as it was. The mask must be long enough for each of the four
        /// indices, or the BitArray indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public static void SetSpriteStateSelectableAndVisible( BitArrayWrapper bitArray )
        {
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTABLE ] = true;
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTED ] = false;
            bitArray.value[ (int)SPRITE_STATE.SS_HIGHLIGHTED ] = false;
            bitArray.value[ (int)SPRITE_STATE.SS_VISIBLE ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectableAndVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( (int)SPRITE_STATE.SS_MAX );
            SetSpriteStateSelectableAndVisible( bitArray );
            return bitArray;
        }
        /// <summary>
        /// SS_SELECTED takes the place of SS_SELECTABLE here: SS_SELECTABLE and SS_HIGHLIGHTED are
        /// cleared, while SS_SELECTED and SS_VISIBLE are set.
        /// </summary>
        public static void SetSpriteStateSelectedAndVisible( BitArrayWrapper bitArray )
        {
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTABLE ] = false;
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTED ] = true;
            bitArray.value[ (int)SPRITE_STATE.SS_HIGHLIGHTED ] = false;
            bitArray.value[ (int)SPRITE_STATE.SS_VISIBLE ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectedAndVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( (int)SPRITE_STATE.SS_MAX );
            SetSpriteStateSelectedAndVisible( bitArray );
            return bitArray;
        }
        /// <summary>
        /// Sets the same four bits as the selectable setter, but with SS_HIGHLIGHTED set; this is
        /// the state the highlight package assigns.
        /// </summary>
        public static void SetSpriteStateSelectableAndVisibleAndHighlighted( BitArrayWrapper bitArray )
        {
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTABLE ] = true;
            bitArray.value[ (int)SPRITE_STATE.SS_SELECTED ] = false;
            bitArray.value[ (int)SPRITE_STATE.SS_HIGHLIGHTED ] = true;
            bitArray.value[ (int)SPRITE_STATE.SS_VISIBLE ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectableAndVisibleAndHighlighted()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( (int)SPRITE_STATE.SS_MAX );
            SetSpriteStateSelectableAndVisibleAndHighlighted( bitArray );
            return bitArray;
        }
        /// <summary>
        /// The play mode check is added after the four checks of the base package, so it ends up
        /// last in the list. The comparison value is a new GameModeWrapper holding GM_IN_PLAY,
        /// while gameMode is stored exactly as the caller passed it.
        /// </summary>
        public static ConditionPackage NewSpriteHighlightedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode )
        {
            ConditionPackage conditionPackage = NewSpriteHighlightedConditionPackage( name, spriteManager, sprite );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(      "in play mode?", gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite )
        {
            // Appending sprite.ToString() to the prefix gives each sprite its own package name
            // when one prefix is used for many sprites.
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            // Each one-bit mask is built once here and kept by its condition. The checks are
            // labelled visible, selectable, not highlighted and in focus; the last one pairs
            // spritesInFocus with sprite.unique_id.
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(        "visible?",     sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(        "selectable?",  sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(       "not highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_HIGHLIGHTED ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains(  "in focus?",    spriteManager.spritesInFocus,   sprite.unique_id ) );
            // The action assigns a complete selectable, visible and highlighted state rather than
            // a single bit. That state is created once, when the package is built, so every run of
            // the action assigns from the same mask object.
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisibleAndHighlighted() ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteUnHighlightedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode )
        {
            ConditionPackage conditionPackage = NewSpriteUnHighlightedConditionPackage( name, spriteManager, sprite );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(        "in play mode?",   gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        /// <summary>
        /// Mirrors the highlight package. Its checks are labelled visible, selectable, highlighted,
        /// not selected and not in focus. Its action assigns the selectable and visible state,
        /// which clears both SS_HIGHLIGHTED and SS_SELECTED.
        /// </summary>
        public static ConditionPackage NewSpriteUnHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "visible?",         sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "selectable?",      sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_HIGHLIGHTED ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(  "not selected?",    sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED ) ) );
            // The focus check uses the same spritesInFocus and sprite.unique_id pair as the
            // highlight package, but through TypeWrapperDoesNotContain.
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperDoesNotContain( "not in focus?", spriteManager.spritesInFocus, sprite.unique_id ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );
            return conditionPackage;
        }
        /// <summary>
        /// Builds the same checks and state assignment as NewSpriteUnHighlightedConditionPackage,
        /// and then adds a second action that targets spriteToReveal.
        /// </summary>
        public static ConditionPackage MatchingPairsNewSpriteUnHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, Sprite spriteToReveal )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "visible?",         sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "selectable?",      sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_HIGHLIGHTED ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(  "not selected?",    sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperDoesNotContain( "not in focus?", spriteManager.spritesInFocus, sprite.unique_id ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );
            // Sets the other sprite's alphaTarget to 0, the counterpart of the 1 assigned by
            // MatchingPairsNewSpriteSelectedConditionPackage.
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( spriteToReveal.alphaTarget, new FloatWrapper( 0f ) ) );
            return conditionPackage;
        }
        /// <summary>
        /// Builds the selection package first and then appends the play mode condition, so that
        /// condition is the last one in the list.
        /// </summary>
        public static ConditionPackage NewSpriteSelectedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode, InputState inputState )
        {
            ConditionPackage conditionPackage = NewSpriteSelectedConditionPackage( name, spriteManager, sprite, inputState );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(      "in play mode?", gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        /// <summary>
        /// The checks are labelled visible, selectable, in focus and SELECT_A. The last one tests
        /// the input state against a mask of length XBOX_MAX with only XBOX_A set.
        /// </summary>
        public static ConditionPackage NewSpriteSelectedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, InputState inputState )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "visible?",     sprite.spriteState,         Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "selectable?",  sprite.spriteState,         Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains( "in focus?",    spriteManager.spritesInFocus,   sprite.unique_id ) );
            // CurrentUIState() is called once, while the package is built, so the condition keeps
            // whatever object that call returned at that moment.
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "SELECT_A?",    inputState.CurrentUIState(),    Helper.NewBitArrayWrapper( (int)XBOX_CONTROLLER_BUTTON.XBOX_MAX, (int)XBOX_CONTROLLER_BUTTON.XBOX_A ) ) );
            // Uses ActionAssignmentOr with a one-bit SS_SELECTED mask, instead of the
            // ActionAssignmentEquals with a whole state that the highlight packages use.
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentOr(   sprite.spriteState,                         Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED ) ) );
            return conditionPackage;
        }
        /// <summary>
        /// Builds the same checks and selection action as NewSpriteSelectedConditionPackage, and
        /// additionally sets spriteToReveal.alphaTarget to 1.
        /// </summary>
        public static ConditionPackage MatchingPairsNewSpriteSelectedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, Sprite spriteToReveal, InputState inputState )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(           "visible?",     sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(           "selectable?",  sprite.spriteState, Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains(     "in focus?",    spriteManager.spritesInFocus, sprite.unique_id ) );
            // The A button mask is sized XBOX_MAX, not SS_MAX, because it is tested against the
            // input state rather than against a sprite state.
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr( "SELECT_A?",    inputState.CurrentUIState(),    Helper.NewBitArrayWrapper( (int)XBOX_CONTROLLER_BUTTON.XBOX_MAX, (int)XBOX_CONTROLLER_BUTTON.XBOX_A ) ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentOr(       sprite.spriteState,             Helper.NewBitArrayWrapper( (int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED ) ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals(   spriteToReveal.alphaTarget,         new FloatWrapper( 1f ) ) );
            return conditionPackage;
        }
    }
}
