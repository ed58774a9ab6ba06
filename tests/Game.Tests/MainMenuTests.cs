/*
 * Drives the main menu through the host's text commands and checks the results through the menu's
 * widgets and the Player singleton. The tests cover naming a first player, handling an unreadable
 * save, creating, selecting and deleting profiles, keeping profiles across a reboot, and
 * confirming before quitting. Each test starts from Play.Boot or Play.NewPlayer. Tests that
 * restart pass the same save folder back to Play.Boot.
 */
using System.IO;
using System.Linq;
using TimeManagerEngine;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests
    {
        /// <summary>
        /// Prefix for the main menu's window paths, such as Windows + "NewPlayerPanel/OK".
        /// </summary>
        const string Windows = "MainMenu/Windows/";

        [Fact]
        public void FirstStartAsksForANameAndGreetsThePlayer()
        {
            // With no save folder given, Play.Boot creates an empty one, so no player exists and
            // the name panel must appear.
            Play.Boot();
            Assert.True(Play.Shown(Windows + "NewPlayerPanel"));

            // An empty name is refused with a message, and the name panel is not closed.
            Play.Do("click " + Windows + "NewPlayerPanel/OK");
            Assert.Equal("Please type a name.", Play.Text(Windows + "MessagePanel/Body"));
            // Dismissing the message leads back to the name panel, which is still open.
            Play.Do("click " + Windows + "MessagePanel/OK");
            Assert.True(Play.Shown(Windows + "NewPlayerPanel"));

            // Both commands go into one Do, so the exception check covers typing the name and
            // confirming it together.
            Play.Do("type " + Windows + "NewPlayerPanel/NameInput Ann", "click " + Windows + "NewPlayerPanel/OK");
            Assert.False(Play.Shown(Windows + "NewPlayerPanel"));
            Assert.Equal("Hello, Ann", Play.Text("MainMenu/WelcomeLabel"));
        }

        [Fact]
        public void ASaveThatCannotBeReadStartsAsAFirstStartAndIsWrittenAnew()
        {
            // Writes text that is not a save into the config file before the first boot. NewPlayer
            // boots on that folder and can only finish if the name panel appears.
            string save = Play.NewSave();
            File.WriteAllText(Path.Combine(save, "player_config_v1.dat"), "not a save");
            Play.NewPlayer("Ann", save);

            // A second boot on the same folder reads the save written for Ann, so she is greeted
            // without being asked for a name.
            Play.Boot(save);
            Assert.Equal("Hello, Ann", Play.Text("MainMenu/WelcomeLabel"));
        }

        [Fact]
        public void ProfilesAreCreatedSelectedAndDeleted()
        {
            Play.NewPlayer("Ann");
            Play.Do("click MainMenu/BottomPanel/ProfilesButton");
            // The first slot in the profiles window is marked as selected.
            Assert.True(Play.Shown(Windows + "PlayersPanel/Player1/Selected"));

            // Creating a second "Ann" is refused. The message is closed in the next step, and the
            // name panel stays open for the loop below.
            Play.Do("click " + Windows + "PlayersPanel/Create", "type " + Windows + "NewPlayerPanel/NameInput Ann", "click " + Windows + "NewPlayerPanel/OK");
            Assert.Equal("A player with this name already exists.", Play.Text(Windows + "MessagePanel/Body"));
            Play.Do("click " + Windows + "MessagePanel/OK");
            foreach (string name in new[] { "Bob", "Cid" })
            {
                Play.Do("type " + Windows + "NewPlayerPanel/NameInput " + name, "click " + Windows + "NewPlayerPanel/OK");
                if (name == "Bob")
                {
                    // A newly created player becomes the selected one. Create is clicked again so
                    // the panel opens again for Cid.
                    Assert.Equal("Bob", Player.I.SelectedId);
                    Play.Do("click " + Windows + "PlayersPanel/Create");
                }
            }
            // With Ann, Bob and Cid present, Create is disabled.
            Assert.Equal(tk2dSpriteButton.eButtonState.kDisabled, Play.Find<tk2dSpriteButton>(Windows + "PlayersPanel/Create").ButtonState);

            // Selecting Player1 makes Ann the selected player, and the delete prompt names her.
            Play.Do("click " + Windows + "PlayersPanel/Player1", "click " + Windows + "PlayersPanel/Delete");
            Assert.Equal("Ann", Player.I.SelectedId);
            Assert.Equal("Delete the player Ann?", Play.Text(Windows + "ConfirmPanel/Body"));
            Play.Do("click " + Windows + "ConfirmPanel/No");
            // Answering No keeps all three profiles.
            Assert.Equal(3, Player.I.Ids.Count);

            Play.Do("click " + Windows + "PlayersPanel/Delete", "click " + Windows + "ConfirmPanel/Yes");
            // Yes removes Ann, and the others keep their creation order.
            Assert.Equal(new[] { "Bob", "Cid" }, Player.I.Ids.ToArray());
            Play.Do("click " + Windows + "PlayersPanel/Delete", "click " + Windows + "ConfirmPanel/Yes");
            // When one profile is left, Delete is disabled, and clicking it opens no prompt.
            Assert.Equal(tk2dSpriteButton.eButtonState.kDisabled, Play.Find<tk2dSpriteButton>(Windows + "PlayersPanel/Delete").ButtonState);
            Play.Do("click " + Windows + "PlayersPanel/Delete");
            Assert.False(Play.Shown(Windows + "ConfirmPanel"));
            Play.Do("click " + Windows + "PlayersPanel/OK");
            Assert.False(Play.Shown(Windows + "PlayersPanel"));
        }

        [Fact]
        public void ProfilesAndSelectionSurviveARestart()
        {
            string save = Play.NewPlayer("Ann");
            // Creating Bob selects him, so Player1 is clicked to pick Ann again before OK.
            Play.Do("click MainMenu/BottomPanel/ProfilesButton", "click " + Windows + "PlayersPanel/Create",
                "type " + Windows + "NewPlayerPanel/NameInput Bob", "click " + Windows + "NewPlayerPanel/OK",
                "click " + Windows + "PlayersPanel/Player1", "click " + Windows + "PlayersPanel/OK");

            // The reboot on the same folder must restore both ids, Ann as the selected player and
            // the greeting, without the name panel.
            Play.Boot(save);
            Assert.Equal(new[] { "Ann", "Bob" }, Player.I.Ids.ToArray());
            Assert.Equal("Ann", Player.I.SelectedId);
            Assert.Equal("Hello, Ann", Play.Text("MainMenu/WelcomeLabel"));
            Assert.False(Play.Shown(Windows + "NewPlayerPanel"));
        }

        [Fact]
        public void QuitAsksFirstThenSavesAndEnds()
        {
            string save = Play.NewPlayer("Ann");
            Play.Do("click MainMenu/BottomPanel/ExitButton");
            Assert.Equal("Do you really want to quit the game?", Play.Text(Windows + "ConfirmPanel/Body"));
            Play.Do("click " + Windows + "ConfirmPanel/No");
            Assert.False(Play.Shown(Windows + "ConfirmPanel"));
            Assert.False(Engine.QuitRequested);

            // The save file is deleted before Yes, so its presence afterwards shows that quitting
            // writes the save again.
            System.IO.File.Delete(System.IO.Path.Combine(save, "player_config_v1.dat"));
            Play.Do("click MainMenu/BottomPanel/ExitButton", "click " + Windows + "ConfirmPanel/Yes");
            Assert.True(Engine.QuitRequested);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(save, "player_config_v1.dat")));
        }
    }
}
