/*
 * Holds a list of 2D points and draws them as a closed, index-labelled outline. A static helper
 * builds such points from a texture's non-black pixels, and AdjustPositions reorders or picks out
 * stored points by index.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Core
{
    public class LineList
    {
        private Primitive primitive;
        private ColorWrapper color;
        private List<Vector2> positions;

        public LineList(Primitive _primitive, List<Vector2> _positions, ColorWrapper _color)
        {
            primitive = _primitive;
            color = _color;
            positions = _positions;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Needs at least one point: segments from i to i+1 use width 1, then the closing
            // segment from the last point back to the first uses width 3; with a single point it
            // runs from that point to itself.
            for (int i = 0; i < positions.Count - 1; i++)
            {
                primitive.DrawLine(spriteBatch, positions[i], positions[i + 1], 1, color.value);
                spriteBatch.DrawString(StringExtended.debugFont, i.ToString(), positions[i], color.value); 
            }
            primitive.DrawLine(spriteBatch,positions[positions.Count - 1], positions[0], 3, color.value);
            spriteBatch.DrawString(StringExtended.debugFont, (positions.Count - 1).ToString(), positions[positions.Count - 1], color.value);

   
        }


        /// <summary>
        /// Builds a new list by lookup, so indices can drop or repeat points: [a,b,c] with indices
        /// [2,0] becomes [c,a].
        /// </summary>
        public void AdjustPositions(List<int> indices)
        {
            List<Vector2> newPositions = new List<Vector2>();
            for (int i = 0; i < indices.Count; i++)
            {
                newPositions.Add(positions[indices[i]]);
            }
            positions = newPositions;
        }


        public static List<Vector2> GetPositions(Texture2D texture)
        {
            List<Vector2> positions = new List<Vector2>();

            Color[] colors = new Color[texture.Width * texture.Height];
            texture.GetData(colors, 0, texture.Width * texture.Height);

            // x is the outer loop, so points come out by column, then row. With a 2x2 texture
            // whose non-black pixels are (1,0) and (0,1), the result is (0,1), then (1,0).
            for (int i = 0; i < texture.Width; i++)
            {
                for (int j = 0; j < texture.Height; j++)
                {
                    if (!colors[i + j * texture.Width].Equals(Color.Black))
                    {
                        positions.Add(new Vector2(i, j));
                    }
                }
            }
            return positions;
        }
    }
}
