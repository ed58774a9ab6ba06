/*
 * Checks level two's boosts panel: which boosts it offers, FreezeTime holding the level timer
 * while it works and then cooling down with a ready sound, FreeUpgrade making the next upgrade
 * free, and event_boostUsed firing once per real use. Boost reads a boost's live state straight
 * from BoostsManager.I.boosts by type. Boost timing follows game time, which the tests change
 * through AppTimer.I.gameTimeScale and by waiting.
 */
using System;
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;
using Xunit;
using BoostType = TimeManagerEngine.BoostsManager.BoostType;

namespace Game.Tests
{
    public class BoostTests
    {
        const string Boosts = "GUI/HUD/BoostsPanel/";
        const string Freeze = Boosts + "FreezeTime";

        static void StartLevelTwo()
        {
            Play.StartLevel(2);
            Play.Do("click GUI/Windows/StartPanel/OK", "click GUI/Windows/StartMessage/OK");
        }

        static BoostsManager.Boost Boost(BoostType type)
        {
            return BoostsManager.I.boosts[type];
        }

        [Fact]
        public void OnlyTheLevelsBoostsShowAndAnUnavailableOneDoesNothing()
        {
            Play.NewPlayer("Ann");
            StartLevelTwo();
            // Only FreezeTime and FreeUpgrade belong to level two, and the Bonused variants stay
            // hidden.
            Assert.True(Play.Shown(Boosts + "FreezeTime"));
            Assert.True(Play.Shown(Boosts + "FreeUpgrade"));
            Assert.False(Play.Shown(Boosts + "FreezeTimeBonused"));
            Assert.False(Play.Shown(Boosts + "FreeUpgradeBonused"));

            // Using a boost that the level does not offer leaves it not working.
            BoostsManager.I.UseBoost(BoostType.FreezeTimeBonused);
            Assert.False(Boost(BoostType.FreezeTimeBonused).isWorking);
        }

        [Fact]
        public void FreezeTimeStopsTheTimerThenCoolsDownAndIsReadyWithASound()
        {
            Play.NewPlayer("Ann");
            // Hard mode is set so the level timer runs and its fill can be measured.
            Player.I.HigthComplexity = true;
            StartLevelTwo();
            Play.Do("wait 6");
            float fill = Play.Find<tk2dFilledSprite>("GUI/HUD/TimerPanel/Progress/Fill").fillValue;
            // Six seconds into the level the timer fill is already below 1, proving the timer is
            // running before the freeze.
            Assert.True(fill < 1f);

            Play.Do("click " + Freeze, "wait 5");
            float work = Play.Find<tk2dUIProgressBar>(Freeze + "/WorkTime").Value;
            float left = Boost(BoostType.FreezeTime).remainingWorkTime;
            // With game time scale 0, five waited seconds leave the remaining work time unchanged,
            // so the boost counts game time only.
            AppTimer.I.gameTimeScale = 0;
            Play.Do("wait 5");
            Assert.Equal(left, Boost(BoostType.FreezeTime).remainingWorkTime);
            AppTimer.I.gameTimeScale = 1;
            Play.Do("wait 5");
            Assert.True(Play.Find<tk2dUIProgressBar>(Freeze + "/WorkTime").Value < work);
            // Ten seconds of game time passed while the freeze worked, yet the timer fill still
            // equals the value read before it, so the timer did not advance.
            Assert.Equal(fill, Play.Find<tk2dFilledSprite>("GUI/HUD/TimerPanel/Progress/Fill").fillValue);

            // By now the freeze has run 20 seconds of game time (5 + 5 + 10), and its WorkTime bar
            // is hidden, so cooldown has begun; cooldown, foreground fill and line position are
            // recorded.
            Play.Do("wait 10");
            Assert.False(Play.Shown(Freeze + "/WorkTime"));
            float cooling = Play.Find<tk2dFilledSprite>(Freeze + "/Foreground").fillValue;
            float line = Play.Find<Transform>(Freeze + "/CoolDownLine").localPosition.y;
            Play.Do("wait 30");
            Assert.True(Play.Find<tk2dFilledSprite>(Freeze + "/Foreground").fillValue > cooling);
            Assert.True(Play.Find<Transform>(Freeze + "/CoolDownLine").localPosition.y > line);
            // During cooldown the timer runs again, so its fill drops below the frozen value.
            Assert.True(Play.Find<tk2dFilledSprite>("GUI/HUD/TimerPanel/Progress/Fill").fillValue < fill);

            Play.Do("wait 30");
            Assert.False(Play.Shown(Freeze + "/CoolDownLine"));
            // Sixty seconds after the work time ended, the cooldown is over: the line is hidden
            // and the foreground is full to three decimal places.
            Assert.Equal(1f, Play.Find<tk2dFilledSprite>(Freeze + "/Foreground").fillValue, 3);
            Assert.Equal("sound_bonus_ready", AudioManager.I.soundSource.clip.name);
        }

        [Fact]
        public void AFreeUpgradeFinishesTheNextUpgradeAtOnceAndTurnsOff()
        {
            Play.NewPlayer("Ann");
            StartLevelTwo();
            // The stone gives the resources to build a mill on the building place, which then
            // appears as Obj_Mill01_8.
            Play.Do("click Objects/Res_Stone_3");
            Play.WaitFor(() => ActionsQueueManager.I.actionsInProgress.Count == 0);
            Play.Do("click Objects/Obj_BuildingPlace_7");
            Play.WaitFor(() => Play.Shown("Objects/Obj_Mill01_8"));
            Play.Do("wait 0.1");

            // Even after 100 seconds the boost is still waiting, and the mill's upgrade icon uses
            // the bonus sprite.
            Play.Do("click " + Boosts + "FreeUpgrade", "wait 100");
            Assert.Equal("building_enough_resources_to_upgrade_bonuce", Play.Find<tk2dBaseSprite>("Objects/Obj_Mill01_8/UpgradeIcon").CurrentSprite.name);
            ResourcesAmount before = new ResourcesAmount(Player.I.ResourcesHave);
            Play.Do("click Objects/Obj_Mill01_8");
            // The click upgrades the mill to Obj_Mill02_10 at once, and food and wood stay at
            // their values from before, so the upgrade cost nothing.
            Assert.True(Play.Shown("Objects/Obj_Mill02_10"));
            Assert.Equal(before.food, Player.I.ResourcesHave.food);
            Assert.Equal(before.wood, Player.I.ResourcesHave.wood);
            Assert.False(Boost(BoostType.FreeUpgrade).isWorking);
            // After the free upgrade the boost is neither working nor ready, so it is spent.
            Assert.False(Boost(BoostType.FreeUpgrade).isReadyToUse);
        }

        [Fact]
        public void UsingABoostRaisesTheEventAndACoolingBoostCannotBeUsedAgain()
        {
            Play.NewPlayer("Ann");
            StartLevelTwo();
            List<BoostType> used = new List<BoostType>();
            BoostsManager.I.event_boostUsed += used.Add;
            // The second click lands while the freeze is already working, so the event fires only
            // once.
            Play.Do("click " + Freeze, "click " + Freeze);
            Assert.Equal(new[] { BoostType.FreezeTime }, used);

            // Twenty seconds later the freeze is cooling down, and a click neither raises the
            // event again nor restarts the boost.
            Play.Do("wait 20", "click " + Freeze);
            Assert.Single(used);
            Assert.False(Boost(BoostType.FreezeTime).isWorking);
        }
    }
}
