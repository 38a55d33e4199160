/*
 * Declares an empty public class with no fields or methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    public class Class1
    {
    }
}
