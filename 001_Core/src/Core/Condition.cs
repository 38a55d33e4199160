/*
 * Defines conditions that can be ticked and then tested: an abstract base with a per-frame Update,
 * an isSatisfied test and a type tag, plus concrete kinds. Callers tick a condition with Update
 * each frame and then poll isSatisfied. Only the delay kind changes state in Update; every other
 * kind has an empty Update and is judged afresh on each call. The comparison kinds hold two
 * TypeWrapper operands and hand them to the wrapper's own comparison methods, negating the result
 * for the not-equal and does-not-contain kinds.
 */
using System;
using Core;

namespace Core
{
    public abstract class Condition
    {
        protected string _name;

        /// <summary>
        /// Tags returned by type(); CT_INVALID is pinned to 0 and the rest count up from it, so
        /// CT_NOT is 10 and CT_MAX, one past it, is 11.
        /// </summary>
        public enum Type
        {
            CT_INVALID = 0,
            CT_ALWAYS_TRUE,
            CT_DELAY,
            CT_EQUAL,
            CT_NOT_EQUAL,
            CT_GREATER_THAN,
            CT_LESS_THAN,
            CT_CONTAINS,
            CT_DOES_NOT_CONTAIN,
            CT_OR,
            CT_NOT,
            CT_MAX
        };

        //in the case of a CT_DELAY condition
        //the instance of a condition tree must
        //be updated every frame
        public abstract void Update(GameModelTime gameModelTime);

        //the evaluation of the subclassed condition
        //if a CT_DELAY has ticked down to 0
        //then evaluate to true
        public abstract bool isSatisfied();
        public abstract Type type();

        public Condition(string name)
        {
            _name = name;
        }
    }

    public class ConditionAlwaysTrue : Condition
    {
        public ConditionAlwaysTrue(string name) : base( name ) { }
        /// <summary>
        /// Nothing to tick, and it is satisfied from the moment it is built.
        /// </summary>
        public override void Update(GameModelTime gameModelTime) { }
        public override bool isSatisfied() { return true; }
        public override Type type() { return Type.CT_ALWAYS_TRUE; }
    }

    /// <summary>
    /// The remaining delay lives in one mutable field, so each instance can be counted down only
    /// once and is not reset by anything here.
    /// </summary>
    public class ConditionTimeDelay : Condition
    {
        int delay;
        public ConditionTimeDelay(string name, int _delay) : base( name ) 
        {
            delay = _delay;
        }
        public override void Update(GameModelTime gameModelTime) 
        {
            // Example: built with 500 and updated with elapsed values of 200 three times, delay
            // goes 300, 100, -100, and isSatisfied turns true after the third call.
            delay -= gameModelTime.ElapsedGameTimeInMilliseconds;
        }
        /// <summary>
        /// Because delay only ever decreases, once this returns true it keeps returning true.
        /// </summary>
        public override bool isSatisfied() { return delay <= 0; }
        public override Type type() { return Type.CT_DELAY; }
    }

    /// <summary>
    /// Stores both operands only; each subclass compares them on every isSatisfied call and does
    /// nothing in Update.
    /// </summary>
    public abstract class TypeWrapperComparison : Condition
    {
        protected TypeWrapper val_1;
        protected TypeWrapper val_2;

        public TypeWrapperComparison(string name, TypeWrapper _val_1, TypeWrapper _val_2 ) : base( name ) 
        {
            val_1 = _val_1;
            val_2 = _val_2;
        }
    }

    public class TypeWrapperOr : TypeWrapperComparison
    {
        public TypeWrapperOr(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        public override bool isSatisfied() { return val_1.or(val_2); }
        public override Type type() { return Type.CT_OR; }
    }

    public class TypeWrapperNot : TypeWrapperComparison
    {
        public TypeWrapperNot(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        /// <summary>
        /// Result is whatever TypeWrapper.not gives for these two operands; the meaning is set by
        /// the wrapper, not here.
        /// </summary>
        public override bool isSatisfied() { return val_1.not(val_2); }
        public override Type type() { return Type.CT_NOT; }
    }

    public class TypeWrapperEqual : TypeWrapperComparison
    {
        public TypeWrapperEqual(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        public override bool isSatisfied() { return val_1.is_equal(val_2); }
        public override Type type() { return Type.CT_EQUAL; }
    }
    public class TypeWrapperNotEqual : TypeWrapperComparison
    {
        public TypeWrapperNotEqual(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        /// <summary>
        /// Plain negation of is_equal, so on the same operands it is true exactly when
        /// TypeWrapperEqual is false.
        /// </summary>
        public override bool isSatisfied() { return !val_1.is_equal(val_2); }
        public override Type type() { return Type.CT_NOT_EQUAL; }
    }
    public class TypeWrapperGreaterThan : TypeWrapperComparison
    {
        public TypeWrapperGreaterThan(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        /// <summary>
        /// Argument order sets the direction: val_1 is tested against val_2, so swapping the
        /// operands swaps the meaning.
        /// </summary>
        public override bool isSatisfied() { return val_1.is_greater_than(val_2); }
        public override Type type() { return Type.CT_GREATER_THAN; }
    }
    public class TypeWrapperLessThan : TypeWrapperComparison
    {
        public TypeWrapperLessThan(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        public override bool isSatisfied() { return val_1.is_less_than(val_2); }
        public override Type type() { return Type.CT_LESS_THAN; }
    }

    public class TypeWrapperContains : TypeWrapperComparison
    {
        public TypeWrapperContains(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        public override bool isSatisfied() { return val_1.contains(val_2); }
        public override Type type() { return Type.CT_CONTAINS; }
    }

    public class TypeWrapperDoesNotContain : TypeWrapperComparison
    {
        public TypeWrapperDoesNotContain(string name, TypeWrapper _val_1, TypeWrapper _val_2) : base(name, _val_1, _val_2) { }
        public override void Update(GameModelTime gameModelTime) { }
        /// <summary>
        /// Plain negation of contains, the exact opposite of TypeWrapperContains on the same
        /// operands.
        /// </summary>
        public override bool isSatisfied() { return !val_1.contains(val_2); }
        public override Type type() { return Type.CT_DOES_NOT_CONTAIN; }
    }
}
