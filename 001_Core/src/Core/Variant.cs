/*
 * Holds a value of one of four types, tagged by variantType. Each typed Set overload changes the
 * tag and writes only its own field, leaving the other fields as they were. The getters never
 * check the tag, so reading a type other than the stored one gives an old or default value.
 * Set(Variant) copies every field, and Maths.Interpolate relies on this to write results in place.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /*  A value of one of a few types that components share and change in place
     */
    public class Variant
    {
        public enum VARIANT_TYPE
        {
            VT_FLOAT,
            VT_VECTOR2,
            VT_COLOR,
            VT_SPRITE_EFFECTS
        }

        /// <summary>
        /// This tag decides which field is meaningful. It is always changed together with that
        /// field's value.
        /// </summary>
        VARIANT_TYPE variantType;
        float floatValue;
        Vector2 vector2Value;
        Color colorValue;
        SpriteEffects spriteEffectsValue;

        public Variant(float value) { Set(value); }
        public Variant(Vector2 value) { Set(value); }
        public Variant(Color value) { Set(value); }
        public Variant(SpriteEffects value) { Set(value); }
        /// <summary>
        /// Copies the source's tag and all its fields, so later changes to either Variant do not
        /// affect the other.
        /// </summary>
        public Variant(Variant value) { Set(value); }

        public VARIANT_TYPE GetVariantType() { return variantType; }

        public float GetFloat() { return floatValue; }
        public Vector2 GetVector2() { return vector2Value; }
        public Color GetColor() { return colorValue; }
        public SpriteEffects GetSpriteEffects() { return spriteEffectsValue; }

        public void Set(float value) { variantType = VARIANT_TYPE.VT_FLOAT; floatValue = value; }
        public void Set(Vector2 value) { variantType = VARIANT_TYPE.VT_VECTOR2; vector2Value = value; }
        public void Set(Color value) { variantType = VARIANT_TYPE.VT_COLOR; colorValue = value; }
        public void Set(SpriteEffects value) { variantType = VARIANT_TYPE.VT_SPRITE_EFFECTS; spriteEffectsValue = value; }

        /// <summary>
        /// All five fields are copied, including ones the tag does not select, so the result
        /// matches the source field for field.
        /// </summary>
        public void Set(Variant value)
        {
            variantType = value.variantType;
            floatValue = value.floatValue;
            vector2Value = value.vector2Value;
            colorValue = value.colorValue;
            spriteEffectsValue = value.spriteEffectsValue;
        }
    }
}
