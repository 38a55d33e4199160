/*
 * Blends two Variants over a fraction and parses integers. Interpolate clamps the fraction to 0..1
 * and eases it with smoothstep. It then blends by start's type and writes the result into varOut.
 */
using Microsoft.Xna.Framework;

namespace Core
{
    public class Maths
    {
        public enum INTERPOLATE_TYPE
        {
            INTERPOLATE_SMOOTHSTEP
        }

        // Sets varOut between start (lerp 0) and target (lerp 1), eased by the interpolate type
        public static void Interpolate(Variant varOut, Variant start, Variant target, float lerp, INTERPOLATE_TYPE interpolateType)
        {
            // Worked example: lerp 0.25 eases to 0.25² × (3 − 2 × 0.25) = 0.15625. A lerp of 1.5
            // clamps to 1, which gives exactly target.
            float amount = MathHelper.SmoothStep(0.0f, 1.0f, MathHelper.Clamp(lerp, 0.0f, 1.0f));
            // Only start's type is checked. target is read through the getter for that same type,
            // so it should hold the same type.
            switch (start.GetVariantType())
            {
                case Variant.VARIANT_TYPE.VT_FLOAT:
                    varOut.Set(MathHelper.Lerp(start.GetFloat(), target.GetFloat(), amount));
                    break;
                case Variant.VARIANT_TYPE.VT_VECTOR2:
                    varOut.Set(Vector2.Lerp(start.GetVector2(), target.GetVector2(), amount));
                    break;
                case Variant.VARIANT_TYPE.VT_COLOR:
                    varOut.Set(Color.Lerp(start.GetColor(), target.GetColor(), amount));
                    break;
                default:
                    // Types that cannot be blended, such as sprite effects, snap: varOut holds
                    // start until the eased amount reaches 1, then holds target.
                    varOut.Set(amount < 1.0f ? start : target);
                    break;
            }
        }

        // The number a string spells in digits, or -1
        public static int StringToInt(string str)
        {
            int value;
            // Empty, null, non-numeric or out-of-range strings all fail TryParse and give -1.
            return int.TryParse(str, out value) ? value : -1;
        }
    }
}
