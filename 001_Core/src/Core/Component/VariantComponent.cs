/*
 * Gives an entity a named store of Variants, backed by a VariantManager, that its texture and
 * movers are built from.
 */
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
        public class VariantComponent : Component
        {
            VariantManager variants = new VariantManager();

            public override string name() { return ("VariantComponent"); }

            /// <summary>
            /// Returns the value just stored so a caller can register and use it in one expression,
            /// as EntityHelper does.
            /// </summary>
            public Variant Add(string key, Variant value)
            {
                variants.Add(key, value);
                return value;
            }

            public Variant Get(string key)
            {
                return variants.Get(key);
            }
        }
    }
}
