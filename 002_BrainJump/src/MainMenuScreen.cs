using System;
using Core;
using Microsoft.Xna.Framework;

namespace BrainJump {
    /// <summary>
    /// Main menu. Its entries are built lazily in Update rather than in the constructor, and
    /// rebuilt once the trial ends.
    /// </summary>
    internal class MainMenuScreen : BrainJumpMenuScreen {

        #region Initialization

        /// <summary>
        /// True while a Purchase entry is in the menu. Update checks it to drop that entry once the
        /// game is no longer in trial mode.
        /// </summary>
        private bool purchaseMenuItemAdded = false;

        // Constructor.
        public MainMenuScreen(ScreenManager screenManager) : base("") {
        }

        /// <summary>
        /// Reads this.ScreenManager and its InputState, which the constructor never assigns, so
        /// this runs from Update rather than at construction.
        /// </summary>
        void AddMenus() {
            // Clear first so a rebuild replaces the entries instead of appending duplicates.
            this.MenuEntries.Clear();

            // Create our menu entries.
            BrainJumpMenuEntry playGameMenuEntry = new BrainJumpMenuEntry("Play");
            BrainJumpMenuEntry optionsMenuEntry = new BrainJumpMenuEntry("Options");
            BrainJumpMenuEntry helpMenuEntry = new BrainJumpMenuEntry("Help");
            BrainJumpMenuEntry creditsMenuEntry = new BrainJumpMenuEntry("Credits");
            BrainJumpMenuEntry gameReleasesMenuEntry = new BrainJumpMenuEntry("Sample Studio");            

            BrainJumpMenuEntry exitMenuEntry = new BrainJumpMenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            helpMenuEntry.Selected += HelpMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            gameReleasesMenuEntry.Selected += OtherGameReleasesMenuEntrySelected;
            exitMenuEntry.Selected += ExitMenuEntrySelected;

            // Add entries to the menu.
            this.MenuEntries.Add(playGameMenuEntry );
            this.MenuEntries.Add(optionsMenuEntry);
            this.MenuEntries.Add(helpMenuEntry);
            this.MenuEntries.Add(creditsMenuEntry);

            // In trial mode the Purchase entry sits between Credits and Sample Studio. Otherwise
            // it is left out entirely.
            if (Purchase.IsTrialMode()) {
                BrainJumpMenuEntry purchaseMenuEntry = null;

                // only prompt to purchase this game if the player can, otherwise inform them they can't
                if (Purchase.AllowPurchaseContent(this.ScreenManager.InputState.ActivePlayerIndex())) {
                    purchaseMenuEntry = new BrainJumpMenuEntry("Purchase");
                    purchaseMenuEntry.Selected += PurchaseMenuEntrySelected;
                }
                else {
                    // No Selected handler is attached here. Being unselectable keeps the cursor
                    // off an entry that does nothing.
                    purchaseMenuEntry = new BrainJumpMenuEntry("Purchase (unavailable in this profile)");
                    purchaseMenuEntry.IsSelectable = false;
                }
                this.MenuEntries.Add(purchaseMenuEntry);
                // Lets Update notice when the trial ends so this entry can be removed.
                purchaseMenuItemAdded = true; 
            }
            else {
                purchaseMenuItemAdded = false;
            }

            this.MenuEntries.Add(gameReleasesMenuEntry);
            this.MenuEntries.Add(exitMenuEntry);
        }

        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent() {
            base.LoadContent();
        }


        #endregion


        #region Handle Input


        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            this.ScreenManager.AddScreen(new SubGameMenuScreen( this.ScreenManager ), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            this.ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the other game releases menu entry is selected.
        /// </summary>
        void OtherGameReleasesMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            this.ScreenManager.AddScreen(new OtherGameReleasesScreen(), e.PlayerIndex);
        }


        void HelpMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            String cancelMessage = "Complete each game against a time limit.\nEvery time you answer a question wrong,\nor run out of time, your average score\ngoes down!";
            BrainJumpMessageBoxScreen hudScreen = new BrainJumpMessageBoxScreen(cancelMessage, false, -1);
            hudScreen.Accepted += OnCancel;
            this.ScreenManager.AddScreen(hudScreen, e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the purchase game menu entry is selected.
        /// </summary>
        void PurchaseMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            Purchase.ShowPurchaseScreen(e.PlayerIndex);
        }


        /// <summary>
        /// Event handler for when the Credits menu entry is selected.
        /// </summary>
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            // The parentheses force numeric addition before string concatenation; without them the
            // result would read "v01". With gameVersion 0 and gameVersionMinor 3 this shows
            // "v1.3".
            String cancelMessage = "Brain Jump v" + (GameSettings.gameVersion + 1) + "." + GameSettings.gameVersionMinor
                + "     Sample Studio (c) 2011\n" + "email: contact@studio.example\nxbox gamertag: SampleStudio\n\n"
                + "Photographs by Pat Sample (www.digitalstock.com)\n"
                + "Backgrounds by Sam Sample\n"
                + "Music by Lee Sample (www.incompetech.com)\n"
                + "Sounds (www.freesfx.co.uk)\n"
                + "EasyStorage by Kim Sample (easystorage.codeplex.com)";
            BrainJumpMessageBoxScreen hudScreen = new BrainJumpMessageBoxScreen(cancelMessage, false, -1);
            hudScreen.Accepted += OnCancel;

            this.ScreenManager.AddScreen(hudScreen, e.PlayerIndex);
        }


        /// <summary>
        /// Overridden so we don't close this menu screen
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex) {
        }

        /// <summary>
        /// Event handler for when the Exit menu entry is selected.
        /// </summary>
        void ExitMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            BrainJumpMessageBoxScreen confirmExitMessageBox = new BrainJumpMessageBoxScreen(
                "Are you sure you want to exit?", true, -1);
            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;
            this.ScreenManager.AddScreen(confirmExitMessageBox, e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure you
        /// want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e) {
            this.ScreenManager.Game.Exit();
        }


        #endregion

        #region Update and Draw

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen) {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            // While this screen has focus, only the select button prompt fades in; the start, back
            // and menu prompts fade out.
            if (IsActive) {
                this.ScreenManager.startSpriteXBoxControl.alphaTarget.value = 0;
                this.ScreenManager.selectSpriteXBoxControl.alphaTarget.value = 1;
                this.ScreenManager.backSpriteXBoxControl.alphaTarget.value = 0;
                this.ScreenManager.menuSpriteXBoxControl.alphaTarget.value = 0;
            }

            // Builds the menu on the first update. It rebuilds once a purchase takes the game out
            // of trial mode, which removes the Purchase entry. While the trial continues, no
            // rebuild happens.
            if ((this.MenuEntries.Count == 0) || (purchaseMenuItemAdded && !(Purchase.IsTrialMode()))) {
                AddMenus();
            }
        }

        /// <summary>
        /// Lets other code tell this screen apart from other menus.
        /// </summary>
        public override bool isMainMenu() {
            return true;
        }

        #endregion
    }
}
