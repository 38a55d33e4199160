using System;
namespace Core
{
    public struct Helper
    {
        public static BitArrayWrapper NewBitArrayWrapper( int size, int index )
        {
            if( ! ( index < size ) ) { throw new ArgumentNullException( "Helper.NewBitArrayWrapper index >= size" ); }
            if( ! ( size > 0 ) )     { throw new ArgumentNullException( "Helper.NewBitArrayWrapper size <= 0" ); }            
            BitArrayWrapper bitArrayWrapper = new BitArrayWrapper( size );
            bitArrayWrapper.value.SetAll( false );
            bitArrayWrapper.value[ index ] = true;
            return bitArrayWrapper;
        }
        public static void SetSpriteStateVisible( BitArrayWrapper bitArray )
        {
            bitArray.value.SetAll( false );
            bitArray.value[ 3 ] = true;
        }
        public static BitArrayWrapper NewSpriteStateVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( 4 );
            SetSpriteStateVisible( bitArray );
            return bitArray;
        }
        public static void SetSpriteStateInvisible( BitArrayWrapper bitArray )
        {
            bitArray.value.SetAll( false );
        }
        public static BitArrayWrapper NewSpriteStateInvisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( 4 );
            SetSpriteStateInvisible( bitArray );
            return bitArray;
        }
        public static void SetSpriteStateSelectableAndVisible( BitArrayWrapper bitArray )
        {
            bitArray.value[ 0 ] = true;
            bitArray.value[ 1 ] = false;
            bitArray.value[ 2 ] = false;
            bitArray.value[ 3 ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectableAndVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( 4 );
            SetSpriteStateSelectableAndVisible( bitArray );
            return bitArray;
        }
        public static void SetSpriteStateSelectedAndVisible( BitArrayWrapper bitArray )
        {
            bitArray.value[ 0 ] = false;
            bitArray.value[ 1 ] = true;
            bitArray.value[ 2 ] = false;
            bitArray.value[ 3 ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectedAndVisible()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( 4 );
            SetSpriteStateSelectedAndVisible( bitArray );
            return bitArray;
        }
        public static void SetSpriteStateSelectableAndVisibleAndHighlighted( BitArrayWrapper bitArray )
        {
            bitArray.value[ 0 ] = true;
            bitArray.value[ 1 ] = false;
            bitArray.value[ 2 ] = true;
            bitArray.value[ 3 ] = true;
        }
        public static BitArrayWrapper NewSpriteStateSelectableAndVisibleAndHighlighted()
        {
            BitArrayWrapper bitArray = new BitArrayWrapper( 4 );
            SetSpriteStateSelectableAndVisibleAndHighlighted( bitArray );
            return bitArray;
        }
        public static ConditionPackage NewSpriteHighlightedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode )
        {
            ConditionPackage conditionPackage = NewSpriteHighlightedConditionPackage( name, spriteManager, sprite );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(      "in play mode?", gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(        "visible?",     sprite.spriteState, Helper.NewBitArrayWrapper( 4, 3 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(        "selectable?",  sprite.spriteState, Helper.NewBitArrayWrapper( 4, 0 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(       "not highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( 4, 2 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains(  "in focus?",    spriteManager.spritesInFocus,   sprite.unique_id ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisibleAndHighlighted() ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteUnHighlightedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode )
        {
            ConditionPackage conditionPackage = NewSpriteUnHighlightedConditionPackage( name, spriteManager, sprite );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(        "in play mode?",   gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteUnHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "visible?",         sprite.spriteState, Helper.NewBitArrayWrapper( 4, 3 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "selectable?",      sprite.spriteState, Helper.NewBitArrayWrapper( 4, 0 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( 4, 2 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(  "not selected?",    sprite.spriteState, Helper.NewBitArrayWrapper( 4, 1 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperDoesNotContain( "not in focus?", spriteManager.spritesInFocus, sprite.unique_id ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );
            return conditionPackage;
        }
        public static ConditionPackage MatchingPairsNewSpriteUnHighlightedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, Sprite spriteToReveal )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "visible?",         sprite.spriteState, Helper.NewBitArrayWrapper( 4, 3 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "selectable?",      sprite.spriteState, Helper.NewBitArrayWrapper( 4, 0 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(   "highlighted?",     sprite.spriteState, Helper.NewBitArrayWrapper( 4, 2 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperNot(  "not selected?",    sprite.spriteState, Helper.NewBitArrayWrapper( 4, 1 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperDoesNotContain( "not in focus?", spriteManager.spritesInFocus, sprite.unique_id ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( sprite.spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals( spriteToReveal.alphaTarget, new FloatWrapper( 0f ) ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteSelectedInPlayConditionPackage( string name, SpriteManager spriteManager, Sprite sprite, GameModeWrapper gameMode, InputState inputState )
        {
            ConditionPackage conditionPackage = NewSpriteSelectedConditionPackage( name, spriteManager, sprite, inputState );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperEqual(      "in play mode?", gameMode, new GameModeWrapper( GAME_MODE.GM_IN_PLAY ) ) );
            return conditionPackage;
        }
        public static ConditionPackage NewSpriteSelectedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, InputState inputState )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "visible?",     sprite.spriteState,         Helper.NewBitArrayWrapper( 4, 3 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "selectable?",  sprite.spriteState,         Helper.NewBitArrayWrapper( 4, 0 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains( "in focus?",    spriteManager.spritesInFocus,   sprite.unique_id ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(       "SELECT_A?",    inputState.CurrentUIState(),    Helper.NewBitArrayWrapper( 16, 7 ) ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentOr(   sprite.spriteState,                         Helper.NewBitArrayWrapper( 4, 1 ) ) );
            return conditionPackage;
        }
        public static ConditionPackage MatcingPairsNewSpriteSelectedConditionPackage( string _name, SpriteManager spriteManager, Sprite sprite, Sprite spriteToReveal, InputState inputState )
        {
            string name = _name + sprite.ToString();
            ConditionPackage conditionPackage = new ConditionPackage( name );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(           "visible?",     sprite.spriteState, Helper.NewBitArrayWrapper( 4, 3 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr(           "selectable?",  sprite.spriteState, Helper.NewBitArrayWrapper( 4, 0 ) ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperContains(     "in focus?",    spriteManager.spritesInFocus, sprite.unique_id ) );
            conditionPackage.conditionsContainer.conditions.Add( new TypeWrapperOr( "SELECT_A?",    inputState.CurrentUIState(),    Helper.NewBitArrayWrapper( 16, 7 ) ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentOr(       sprite.spriteState,             Helper.NewBitArrayWrapper( 4, 1 ) ) );
            conditionPackage.actionsContainer.    actions.   Add( new ActionAssignmentEquals(   spriteToReveal.alphaTarget,         new FloatWrapper( 1f ) ) );
            return conditionPackage;
        }
    }
}
