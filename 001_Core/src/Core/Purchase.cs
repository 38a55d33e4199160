using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Core
{
    public class Purchase
    {
        public static bool IsTrialMode()
        {
                // The simulated flag is checked first, so trial behaviour can be exercised without
                // a real trial licence.
                if (Guide.SimulateTrialMode)
                    return true;

                // Return actual trial mode status
                return Guide.IsTrialMode;        
        }

        public static bool AllowPurchaseContent(PlayerIndex player)
        {
            // The indexer gives null when no gamer is signed in on that index. Privileges is read
            // only after the null check.
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            return (gamer != null) && gamer.Privileges.AllowPurchaseContent;
        }

        //
        // Utility method for showing the purchase screen.
        //
        public static void ShowPurchaseScreen(PlayerIndex playerIndex)
        {
            if (IsTrialMode() && AllowPurchaseContent(playerIndex))
            {
                // We don't want to call a MessageBox constructor if one is already
                // visible, so use the IsVisible property to see if the guide is
                // handling input.
                if (!Guide.IsVisible)
                {
                    // The guide can open between the IsVisible check and this call, so the
                    // exception is still caught.
                    try
                    {
                        Guide.ShowMarketplace(playerIndex);
                    }
                    catch (GuideAlreadyVisibleException)
                    {
                        // The guide may already be visible when the
                        // marketplace is requested; ignore it.
                    }
                }
            }
        }
    }
}
