/*
 * Wraps a BitArray as a TypeWrapper so that bit sets can be compared and assigned like other
 * wrapped values. Copy and assignment_or require equal lengths and throw NotSupportedException
 * otherwise, while is_equal, or and not just return false on a length mismatch. The or and not
 * methods are tests, not operations: they leave the bits unchanged.
 */
using System;
using System.Linq;

using System.Collections;

namespace Core
{
    public class BitArrayWrapper : TypeWrapper
    {
        public override TYPE_WRAPPER_TYPE type()
        {
            return TYPE_WRAPPER_TYPE.TWT_BIT_ARRAY;
        }

        public BitArrayWrapper(int size)
        {
            value = new BitArray(size);
        }

        /// <summary>
        /// Builds a new array of the same length before copying, so the two wrappers do not share
        /// bits.
        /// </summary>
        public BitArrayWrapper(BitArrayWrapper rhs)
        {
            value = new BitArray(rhs.value.Count);
            Copy(rhs.value);
        }

        private BitArray mValue;
        public BitArray value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }

        public override BitArray value_as_BitArray()
        {
            return value;
        }

        /// <summary>
        /// Never returns false; a length mismatch is reported only by the exception.
        /// </summary>
        private bool Compatible(BitArray val)
        {
            if (value.Count != val.Count)
            {
                throw new NotSupportedException("TypeWrapper: unsupported context");
            }
            return true;
        }

        public void Copy(BitArray val)
        {
            if (Compatible(val))
            {
                for (int i = 0; i < value.Count; ++i)
                {
                    value[i] = val[i];
                }
            }
        }

        public override bool is_equal(TypeWrapper rhs)
        {
            if (value.Count == rhs.value_as_BitArray().Count)
            {
                for (int i = 0; i < value.Count; ++i)
                {
                    if (value[i] != rhs.value_as_BitArray()[i])
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when every bit set in rhs is also set here. Example: with these bits
        /// 1,1,0,1, an rhs of 0,1,0,1 gives true, while an rhs of 0,0,1,1 fails at index 2.
        /// </summary>
        public override bool or(TypeWrapper rhs)
        {
            if (value.Count == rhs.value_as_BitArray().Count)
            {
                for (int i = 0; i < value.Count; ++i)
                {
                    if (rhs.value_as_BitArray()[i] == true && value[i] == false)
                    {
                        return false;

                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when no index is set in both arrays. Example: 1,0,1,0 against 0,1,0,1 gives
        /// true, while against 1,0,0,0 it fails at index 0.
        /// </summary>
        public override bool not(TypeWrapper rhs)
        {
            if (value.Count == rhs.value_as_BitArray().Count)
            {
                for (int i = 0; i < value.Count; ++i)
                {
                    if (rhs.value_as_BitArray()[i] == true && value[i] == true)
                    {
                        return false;

                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public override void assignment_equals(TypeWrapper rhs)
        {
            Copy(rhs.value_as_BitArray());
        }

        /// <summary>
        /// Unlike or, this one changes the bits: it sets each bit that is set in rhs.
        /// </summary>
        public override void assignment_or(TypeWrapper rhs)
        {
            if (Compatible(rhs.value_as_BitArray()))
            {
                value.Or(rhs.value_as_BitArray());
            }
        }
    }
}
