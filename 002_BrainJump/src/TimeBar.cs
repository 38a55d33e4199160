/*
 * Draws a countdown bar on screen and recolours and shrinks it as time runs out. The constructor
 * builds three sprites and registers them with the screen manager's sprite manager: a padded
 * underlay rectangle, a background bar and a green foreground bar, all at the given rectangle.
 * Each call to Update then takes a remaining fraction, picks the foreground colour from it and
 * sets the foreground's drawn width to that fraction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Core;

namespace BrainJump
{
    public class TimeBar
    {
        SpriteRectangle underlaySpriteRectangle;
        SpriteTimeBar spriteBackground;
        SpriteTimeBar spriteForeground;
        ScreenManager screenManager;

        public TimeBar(ScreenManager _screenManager, Rectangle rect, bool ExtendedTimeBar ) // if we need new colored backround for lose bar display
        {
            screenManager = _screenManager;

            SpriteCreation spritecreation0 = new SpriteCreation(
                new Vector2( rect.Left, rect.Top ),
                Helper.NewSpriteStateVisible(),
                screenManager.TextureManager, screenManager.SmallFont,
                Color.Black);

            int iterateWidth = (int)(ScreenHelper.screenWidth * 0.01f);
            // The underlay starts 1% of screen width above and left of the bar and is wider by
            // that margin on both sides; its height grows by 9% of screen height for the extended
            // bar, otherwise by 3.5%.
            Rectangle r = new Rectangle(rect.Left - iterateWidth, rect.Top - iterateWidth, rect.Width + iterateWidth * 2, (ExtendedTimeBar) ? rect.Height + (int)(ScreenHelper.screenHeight*0.09f) : rect.Height + (int)(ScreenHelper.screenHeight * 0.035f) );
            SpriteCreation spritecreation1 = new SpriteCreation(
                new Vector2(r.Left, r.Top),
                Helper.NewSpriteStateVisible(),
                screenManager.TextureManager, screenManager.SmallFont,
                Color.Black);
            underlaySpriteRectangle = new SpriteRectangle(spritecreation1,r);


            // create a timebar sprite
            spriteBackground = new SpriteTimeBar( spritecreation0, rect );
            // Both bars are built from the same creation settings; only the foreground is
            // recoloured afterwards.
            spriteForeground = new SpriteTimeBar( spritecreation0, rect ); // create another new time bar sprite with a custom colored foreground

            // add these sprites to the screenmanager
            screenManager.SpriteManager.Add( underlaySpriteRectangle );
            screenManager.SpriteManager.Add( spriteBackground );
            screenManager.SpriteManager.Add( spriteForeground );

            // set custom foreground color of timebar ** (green is default)
            spriteForeground.color.value = Color.Green;
            // Setting both colour and colorTarget keeps the foreground green from the start.
            spriteForeground.colorTarget.value = Color.Green;
        }

        public virtual void Update( float multiplier )
        {

            Color c = Color.Green;
            // Below 0.1 the bar is red, from 0.1 to 0.3 it blends red to orange, from 0.3 to 0.5
            // orange to green, and from 0.5 up it stays green; e.g. 0.2 gives (0.2-0.1)/0.2 = 0.5,
            // halfway between red and orange.
            if( multiplier < 0.1f )
            {
                c = Color.Red;
            }
            else if( multiplier < 0.30f )
            {
                float fPercent = (multiplier-.10f)/(.30f-.10f);
                c = Color.Lerp( Color.Red, Color.Orange, fPercent );
            }
            else if( multiplier < 0.50f )
            {
                float fPercent = (multiplier-.30f)/(.50f-.30f);
                c = Color.Lerp( Color.Orange, Color.Green, fPercent );
            }


            // update custom colored bar
            spriteForeground.color.value = c;
            // The drawn width is the sprite's width scaled by the fraction, so 0.5 shows half the
            // bar.
            spriteForeground.rect.Width = (int) ( spriteForeground.width*multiplier);
        }
    }
}
