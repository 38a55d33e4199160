/*
 * Wraps values of several types behind one abstract base so that conditions and actions can
 * compare and assign them without knowing the concrete type. The base declares every comparison,
 * getter and assignment as a virtual method that throws NotSupportedException. Each subclass
 * overrides only the operations that suit its value and reports its kind through type().
 * Comparisons and assignments dispatch on the left operand and read the right operand through one
 * of its value_as_* getters, so they succeed only when the right-hand wrapper implements that
 * getter. is_compatible_with lets int pair with float and Vector2 pair with Point; every other
 * wrapper pairs only with its own kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
namespace Core
{
    /// <summary>
    /// type() returns TWT_MAX here, so a subclass that does not override it reports TWT_MAX and is
    /// compatible only with other such wrappers.
    /// </summary>
    public abstract class TypeWrapper
    {
        // Core
        public          virtual TYPE_WRAPPER_TYPE   type()                                   { return TYPE_WRAPPER_TYPE.TWT_MAX; }
        /// <summary>
        /// Default compatibility is exact kind equality. A null rhs throws NullReferenceException
        /// at the call to rhs.type().
        /// </summary>
        public          virtual bool                is_compatible_with( TypeWrapper rhs )   { return type() == rhs.type(); }
        /// <summary>
        /// None of the wrappers in this file overrides or or not, so calling either on any of them
        /// throws.
        /// </summary>
        public          virtual bool                or( TypeWrapper rhs )                   { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual bool                not( TypeWrapper rhs )                  { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        // Conditions
        public          virtual bool                is_equal( TypeWrapper rhs )             { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual bool                is_greater_than( TypeWrapper rhs )      { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual bool                is_less_than( TypeWrapper rhs )         { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual bool                contains( TypeWrapper rhs )             { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        // Getters
        public          virtual int                     value_as_int()                      { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual bool                    value_as_bool()                     { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual float                   value_as_float()                    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual char                    value_as_char()                     { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual string                  value_as_string()                   { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Vector2                 value_as_Vector2()                  { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Vector3                 value_as_Vector3()                  { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Point                   value_as_Point()                    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Rectangle               value_as_Rectangle()                { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Sprite                  value_as_Sprite()                   { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual List<int>               value_as_List_int()                 { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual List<Sprite>            value_as_List_Sprite()              { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual GAME_MODE               value_as_game_mode()                { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual BitArray                value_as_BitArray()                 { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual Color                   value_as_Color()                    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        // Actions
        public          virtual void                assignment_equals( TypeWrapper rhs )    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual void                assignment_or(     TypeWrapper rhs )    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual void                assignment_add( TypeWrapper rhs )       { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual void                assignment_subtract( TypeWrapper rhs )  { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual void                assignment_multiply( TypeWrapper rhs )  { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
        public          virtual void                assignment_divide( TypeWrapper rhs )    { throw new NotSupportedException( "TypeWrapper: unsupported context" ); }
    }
    // Array
    public class TypeWrapperList : List<TypeWrapper> { }
    // Specializations
    public class ColorWrapper : TypeWrapper
    {
        public ColorWrapper() { }
        public ColorWrapper( Color _value ) { this.value = _value; }
        /// <summary>
        /// Color is a struct, so assignment_equals copies the colour, and later changes to the rhs
        /// wrapper do not reach this one.
        /// </summary>
        public Color                                value           { get; set; }               
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_COLOR; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type(); }
        public override Color               value_as_Color()        { return value; }
        /// <summary>
        /// Only equality and plain assignment are supported for colours; ordering and arithmetic
        /// fall through to the throwing base.
        /// </summary>
        public override bool                is_equal( TypeWrapper rhs ) { return this.value == rhs.value_as_Color(); }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Color(); }
    }
    public class BoolWrapper : TypeWrapper
    {
        public BoolWrapper() { }
        public BoolWrapper( bool _value ) { this.value = _value; }        
        public bool                         value           { get; set; }        
        public override string              ToString()      { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()          { return TYPE_WRAPPER_TYPE.TWT_BOOL; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type(); }
        public override bool                value_as_bool()         { return value; }
        /// <summary>
        /// rhs may also be an IntWrapper or a FloatWrapper, because both convert to bool by testing
        /// for non-zero. is_compatible_with still reports them as incompatible.
        /// </summary>
        public override bool                is_equal( TypeWrapper rhs ) { return this.value == rhs.value_as_bool(); }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_bool(); }
    }
    public class IntWrapper : TypeWrapper
    {
        public IntWrapper(){}
        public IntWrapper( int _value ){ this.value = _value; }
        
        public int                          value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_INT; }
        /// <summary>
        /// Int treats float as compatible, and FloatWrapper returns the favour by treating int as
        /// compatible.
        /// </summary>
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type() || TYPE_WRAPPER_TYPE.TWT_FLOAT == rhs.type(); }
        public override int                 value_as_int()          { return value; }
        /// <summary>
        /// Widening to float lets FloatWrapper compare against and assign from an int. An int whose
        /// magnitude is above 2^24 can lose precision in this conversion.
        /// </summary>
        public override float               value_as_float()        { return value; }
        public override bool                value_as_bool()         { return ( 0 == value ? false : true ); }
        /// <summary>
        /// Comparisons widen this value to float and read rhs as float. So 3 equals FloatWrapper
        /// 3.0, does not equal 3.5, and is less than 3.5.
        /// </summary>
        public override bool                is_equal( TypeWrapper rhs ) { return this.value == rhs.value_as_float(); }
        public override bool                is_greater_than( TypeWrapper rhs ) { return this.value > rhs.value_as_float(); }
        public override bool                is_less_than( TypeWrapper rhs )    { return this.value < rhs.value_as_float(); }
        /// <summary>
        /// Assignment and arithmetic read rhs as int, so a FloatWrapper on the right is truncated
        /// first: assigning 3.9 gives 3, and adding 2.5 to 1 gives 3.
        /// </summary>
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_int(); }
        public override void                assignment_add( TypeWrapper rhs ) { this.value += rhs.value_as_int(); }
        public override void                assignment_subtract( TypeWrapper rhs ) { this.value -= rhs.value_as_int(); }
        public override void                assignment_multiply( TypeWrapper rhs ) { this.value *= rhs.value_as_int(); }
        /// <summary>
        /// This is integer division, so 7 divided by 2 gives 3. A right operand of 0 throws
        /// DivideByZeroException, and so does a float whose magnitude is below 1, since it
        /// truncates to 0.
        /// </summary>
        public override void                assignment_divide( TypeWrapper rhs )   { this.value /= rhs.value_as_int(); }
    }
    public class FloatWrapper : TypeWrapper
    {
        public FloatWrapper(){}
        public FloatWrapper( float _value ){ this.value = _value; }
        
        public float                        value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_FLOAT; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type() || TYPE_WRAPPER_TYPE.TWT_INT == rhs.type(); }
        public override float               value_as_float()        { return value; }
        /// <summary>
        /// The cast truncates toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
        /// </summary>
        public override int                 value_as_int()          { return (int)value; }
        /// <summary>
        /// Any value other than 0 is true, including NaN, because NaN never compares equal to 0.
        /// </summary>
        public override bool                value_as_bool()         { return ( 0 == value ? false : true ); }
        public override bool                is_equal( TypeWrapper rhs ) { return this.value == rhs.value_as_float(); }
        public override bool                is_greater_than( TypeWrapper rhs ) { return this.value > rhs.value_as_float(); }
        public override bool                is_less_than( TypeWrapper rhs )    { return this.value < rhs.value_as_float(); }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_float(); }
        /// <summary>
        /// Arithmetic reads rhs as float, so an IntWrapper operand is widened. Division by 0
        /// follows float rules and gives infinity or NaN instead of throwing.
        /// </summary>
        public override void                assignment_add( TypeWrapper rhs ) { this.value += rhs.value_as_float(); }
        public override void                assignment_subtract( TypeWrapper rhs ) { this.value -= rhs.value_as_float(); }
        public override void                assignment_multiply( TypeWrapper rhs ) { this.value *= rhs.value_as_float(); }
        public override void                assignment_divide( TypeWrapper rhs )   { this.value /= rhs.value_as_float(); }
    }
    public class CharWrapper : TypeWrapper
    {
        public CharWrapper(){}
        public CharWrapper( char _value ){ this.value = _value; }
        
        public char                        value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        /// <summary>
        /// There is no is_compatible_with override, so a char pairs only with another CharWrapper.
        /// </summary>
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_CHAR; }
        public override char                value_as_char()         { return value; }
        /// <summary>
        /// Turns the single character into a one-character string and hands it to
        /// Maths.StringToInt.
        /// </summary>
        public override int                 value_as_int()          { return Maths.StringToInt( value.ToString() ); }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            // Among these wrappers only CharWrapper implements value_as_char, so any other rhs
            // throws NotSupportedException.
            return this.value == rhs.value_as_char();
        }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_char(); }
    }
    public class StringWrapper : TypeWrapper
    {
        public StringWrapper(){}
        public StringWrapper( string _value ){ this.value = _value; }
        
        public string                       value                   { get; set; }        
        /// <summary>
        /// Returns the stored string itself, so a wrapper whose value is null yields null here.
        /// </summary>
        public override string              ToString()              { return value; }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_STRING; }
        public override string              value_as_string()       { return value; }
        /// <summary>
        /// Parsing is delegated to Maths.StringToInt. This getter is also what lets a StringWrapper
        /// be the rhs of IntWrapper assignments and of list contains checks.
        /// </summary>
        public override int                 value_as_int()          { return Maths.StringToInt( value ); }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            return this.value == rhs.value_as_string();
        }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_string(); }
        /// <summary>
        /// Appends rhs.value_as_string(), which only StringWrapper provides here, so concatenating
        /// any other wrapper kind throws NotSupportedException.
        /// </summary>
        public override void                assignment_add( TypeWrapper rhs ) { this.value += rhs.value_as_string(); }
    }
    public class Vector2Wrapper : TypeWrapper
    {
        public Vector2Wrapper(){}
        public Vector2Wrapper( Vector2 _value ){ this.value = _value; }
        public Vector2Wrapper( float x, float y ){ this.value = new Vector2( x, y ); }        
        /// <summary>
        /// Sets both components to val, so 2 gives (2, 2).
        /// </summary>
        public Vector2Wrapper( float val ){ this.value = new Vector2( val ); }
        
        public Vector2                      value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_VECTOR2; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type() || TYPE_WRAPPER_TYPE.TWT_POINT == rhs.type(); }
        public override Vector2             value_as_Vector2()      { return value; }
        /// <summary>
        /// Each component is cast to int, truncating toward zero, so (2.7, -1.2) becomes (2, -1).
        /// </summary>
        public override Point               value_as_Point()        { return new Point( (int)value.X, (int)value.Y ); }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            return this.value == rhs.value_as_Vector2();
        }
        /// <summary>
        /// Reading rhs through value_as_Vector2 lets a PointWrapper be assigned or combined here,
        /// with its integer coordinates widened to float.
        /// </summary>
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Vector2(); }
        public override void                assignment_add( TypeWrapper rhs ) { this.value += rhs.value_as_Vector2(); }
        public override void                assignment_subtract( TypeWrapper rhs ) { this.value -= rhs.value_as_Vector2(); }
        /// <summary>
        /// Multiplication and division are component-wise: (2, 3) times (4, 5) gives (8, 15), and a
        /// zero component in a divisor gives infinity or NaN in that component.
        /// </summary>
        public override void                assignment_multiply( TypeWrapper rhs ) { this.value *= rhs.value_as_Vector2(); }
        public override void                assignment_divide( TypeWrapper rhs ) { this.value /= rhs.value_as_Vector2(); }
    }
    public class Vector3Wrapper : TypeWrapper
    {
        public Vector3Wrapper(){}
        public Vector3Wrapper( Vector3 _value ){ this.value = _value; }

        public Vector3                      value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_VECTOR3; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type(); }
        public override Vector3             value_as_Vector3()      { return value; }        
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            return this.value == rhs.value_as_Vector3();
        }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Vector3(); }
        public override void                assignment_add( TypeWrapper rhs ) { this.value += rhs.value_as_Vector3(); }
        public override void                assignment_subtract( TypeWrapper rhs ) { this.value -= rhs.value_as_Vector3(); }
        /// <summary>
        /// Like Vector2, these operations work component by component. Only another Vector3Wrapper
        /// provides value_as_Vector3.
        /// </summary>
        public override void                assignment_multiply( TypeWrapper rhs ) { this.value *= rhs.value_as_Vector3(); }
        public override void                assignment_divide( TypeWrapper rhs ) { this.value /= rhs.value_as_Vector3(); }
    }
    public class PointWrapper : TypeWrapper
    {
        public PointWrapper(){}
        public PointWrapper( Point _value ){ this.value = _value; }

        public Point                        value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_POINT; }
        public override bool                is_compatible_with( TypeWrapper rhs ) { return type() == rhs.type() || TYPE_WRAPPER_TYPE.TWT_VECTOR2 == rhs.type(); }
        public override Point               value_as_Point()        { return value; }        
        /// <summary>
        /// Widens the integer coordinates to float, which is what lets Vector2Wrapper operations
        /// accept a PointWrapper rhs.
        /// </summary>
        public override Vector2             value_as_Vector2()      { return new Vector2( (float)value.X, (float)value.Y ); }         
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            return this.value == rhs.value_as_Point();
        }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Point(); }
        /// <summary>
        /// Adds component by component, reading rhs as a Point twice. A Vector2Wrapper rhs is
        /// truncated first, so (1, 1) plus (2.9, 0.5) gives (3, 1). Subtraction, multiplication and
        /// division are not overridden and throw.
        /// </summary>
        public override void                assignment_add( TypeWrapper rhs ) { this.value = new Point( this.value.X + rhs.value_as_Point().X, this.value.Y + rhs.value_as_Point().Y ); }
    }
    public class RectangleWrapper : TypeWrapper
    {
        public RectangleWrapper(){}
        public RectangleWrapper( Rectangle _value ){ this.value = _value; }

        public Rectangle                    value                   { get; set; }        
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_RECTANGLE; }
        public override Rectangle           value_as_Rectangle()    { return value; }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            return this.value == rhs.value_as_Rectangle();
        }
        /// <summary>
        /// Accepts a PointWrapper, or a Vector2Wrapper after truncation. Rectangle.Contains
        /// includes the left and top edges and excludes the right and bottom, so a 10 by 10
        /// rectangle at (0, 0) contains (9, 9) but not (10, 10).
        /// </summary>
        public override bool                contains( TypeWrapper rhs )  { return this.value.Contains( rhs.value_as_Point() ); }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Rectangle(); }
    }
    public class SpriteWrapper : TypeWrapper
    {
        public SpriteWrapper(){}
        public SpriteWrapper( Sprite _value ){ this.value = _value; }

        public Sprite                       value                   { get; set; }        
        /// <summary>
        /// Forwards to the wrapped sprite, so it throws NullReferenceException when the default
        /// constructor left value null.
        /// </summary>
        public override string              ToString()              { return value.ToString(); }
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_SPRITE; }
        public override Sprite              value_as_Sprite()       { return value; }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            // Only SpriteWrapper implements value_as_Sprite, so the rhs must be another
            // SpriteWrapper.
            return this.value == rhs.value_as_Sprite();
        }
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_Sprite(); }
    }
    public class ListIntWrapper : TypeWrapper
    {
        public ListIntWrapper()
        { this.value = new List<int>(); }
        /// <summary>
        /// The empty list made first is replaced at once, so the wrapper holds the caller's list
        /// itself, and changes made through either reference are seen by both.
        /// </summary>
        public ListIntWrapper( List<int> _value )
        { this.value = new List<int>(); this.value = _value; }

        public List<int>                    value                   { get; set; }                
        /// <summary>
        /// There is no ToString override, so printing this wrapper uses the inherited
        /// object.ToString.
        /// </summary>
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_LIST_INT; }        
        public override List<int>           value_as_List_int()     { return value; }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            // List<int> has no == overload, so this is reference equality: two separate lists with
            // the same elements compare unequal.
            return this.value == rhs.value_as_List_int();
        }
        /// <summary>
        /// rhs is read as int, so the searched value can come from an IntWrapper, a truncated
        /// FloatWrapper, or a CharWrapper or StringWrapper parsed through Maths.StringToInt.
        /// </summary>
        public override bool                contains( TypeWrapper rhs )   { return this.value.Contains( rhs.value_as_int() ); }
        /// <summary>
        /// Assignment shares the rhs list rather than copying it, so both wrappers then see the
        /// same elements.
        /// </summary>
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_List_int(); }
    }
    public class ListSpriteWrapper : TypeWrapper
    {
        public ListSpriteWrapper()
        { this.value = new List<Sprite>(); }
        /// <summary>
        /// The wrapper keeps the caller's list itself; the empty list created first is discarded.
        /// </summary>
        public ListSpriteWrapper( List<Sprite> _value )
        { this.value = new List<Sprite>(); this.value = _value; }

        public List<Sprite>                 value                    { get; set; }        
        public override TYPE_WRAPPER_TYPE   type()                  { return TYPE_WRAPPER_TYPE.TWT_LIST_SPRITE; }        
        public override List<Sprite>        value_as_List_Sprite()  { return value; }
        public override bool                is_equal( TypeWrapper rhs ) 
        {
            // This is reference equality on the lists, as with ListIntWrapper, so equal contents
            // alone do not make two wrappers equal.
            return this.value == rhs.value_as_List_Sprite();
        }
        /// <summary>
        /// List.Contains uses the default equality comparer for Sprite, and the rhs must be a
        /// SpriteWrapper to supply the value searched for.
        /// </summary>
        public override bool                contains(TypeWrapper rhs)   { return this.value.Contains( rhs.value_as_Sprite() ); }
        /// <summary>
        /// The rhs list is shared rather than copied, so later changes made through it show up in
        /// this wrapper too.
        /// </summary>
        public override void                assignment_equals( TypeWrapper rhs ) { this.value = rhs.value_as_List_Sprite(); }
    }
}
