/*
 * Shows a hover info panel for a map object. ShowInfoPanel picks a label set from the object's
 * type and, for restorable or destroyable objects, from their state, and each route ends in
 * InfoPanel. InfoPanel hides whichever panel was shown and moves the shared container next to the
 * object. It then fills two reused buffers, one with the cost of the available action and one with
 * the reward to show. The number of resource kinds with a positive cost picks the prefab in
 * panels, and that choice is kept so HideInfoPanel can close it. Start must run before any panel
 * is shown, because SetPosition reads the limit markers it finds.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class InfoPanelManager : wqLocalSingletonBehaviour<InfoPanelManager>
    {
		/// <summary>
		/// Parent of every info panel; SetPosition moves this transform, not the panel itself.
		/// </summary>
		public Transform panelsContainer;
		/// <summary>
		/// Indexed by the number of needed resource kinds minus one: entry 0 serves a cost of zero
		/// or one kind, entry 1 a cost of two kinds, and so on.
		/// </summary>
		public InfoPanel[] panels;

		/// <summary>
		/// The panel now on screen, or null; set by InfoPanel and cleared by HideInfoPanel.
		/// </summary>
		private InfoPanel currShowedPanel;
		/// <summary>
		/// Action resolved for the last shown object, kept in a field and overwritten on every
		/// InfoPanel call.
		/// </summary>
		private ActionType objAction;
		private Vector3 pos = Vector3.zero;
		/// <summary>
		/// The panel is raised 100 units above the object; flipping it below uses three times this
		/// value.
		/// </summary>
		private Vector3 panelOffset = new Vector3(0, 100, 0);
		private Vector3 panelOffsetX = new Vector3(80, 0, 0);
		/// <summary>
		/// Buffers reused for each panel; InfoPanel clears both before adding new amounts.
		/// </summary>
		private ResourcesAmount resNeed = new ResourcesAmount();
		private ResourcesAmount resGive = new ResourcesAmount();
		/// <summary>
		/// Loop index and needed-kind count, kept as fields and overwritten on every InfoPanel
		/// call.
		/// </summary>
		private int i,counter;

		Transform upperLimitMarker;
		Transform leftLimitMarker;
		Transform rightLimitMarker;
		/// <summary>
		/// Looks up the limit markers by name. A missing upper marker is replaced by a new empty
		/// object at the world origin. The left and right markers have no fallback, so the scene
		/// must contain objects with those names.
		/// </summary>
		void Start()
		{
			var upperMarkerObj = GameObject.Find("UpperLimitMarker");
			upperLimitMarker = upperMarkerObj != null ? upperMarkerObj.transform : new GameObject().transform;
			
			leftLimitMarker = GameObject.Find("LeftLimitMarker").transform;
			rightLimitMarker = GameObject.Find("RightLimitMarker").transform;
		}
		/// <summary>
		/// Routes an object to a label set by its type. Upgradable buildings use upgrade labels,
		/// producers and restored or activated structures use need-and-give labels, and blocking
		/// obstacles use need labels only. Types not listed fall to default and do nothing, so the
		/// previously shown panel stays up.
		/// </summary>
		public void ShowInfoPanel(BaseMapObject obj)
		{
			switch (obj.ObjectType)
			{
				case ObjectType.Obj_BuildingPlace: InfoBuild(obj); break;

				case ObjectType.Obj_House01:
				case ObjectType.Obj_House02:
				case ObjectType.Obj_WizardHouse01:
				case ObjectType.Obj_WizardHouse02:
				case ObjectType.Obj_FiremanHouse01:
				case ObjectType.Obj_FiremanHouse02:
				case ObjectType.Obj_Mill01:
				case ObjectType.Obj_Mill02:
				case ObjectType.Obj_Sawmill01:
				case ObjectType.Obj_Sawmill02:
				case ObjectType.Obj_Quarry01:
				case ObjectType.Obj_Quarry02:
				case ObjectType.Obj_Mine01:
				case ObjectType.Obj_Mine02:
				case ObjectType.Obj_HumoristHouse01:
					InfoUpgrade(obj); break;

				case ObjectType.Obj_House03:
				case ObjectType.Obj_WizardHouse03:
				case ObjectType.Obj_FiremanHouse03:
				case ObjectType.Obj_Mill03:
				case ObjectType.Obj_Sawmill03:
				case ObjectType.Obj_Quarry03:
				case ObjectType.Obj_Mine03: InfoUpgrade(obj); break;

				case ObjectType.Obj_Farm01:
				case ObjectType.Obj_Farm02:
				case ObjectType.Obj_Farm03:
				case ObjectType.Obj_Farm04:
					// The cast expects every farm type to be a Farm. A destroyed farm is offered
					// as something to rebuild; a working farm shows what it yields.
					if ((obj as Farm).isDestroyed)
						InfoBuild(obj);
					else InfoGiveResources(obj);
					break;
					

				case ObjectType.Obst_Stone01:
				case ObjectType.Obst_Stone02:
				case ObjectType.Obst_Stone03:
				case ObjectType.Obst_Wood01:
				case ObjectType.Obst_Wood02:
				case ObjectType.Obst_Wood03:
				case ObjectType.Obst_HumanWarrior:
				case ObjectType.Obst_Stone04:
				case ObjectType.Obst_Stone05:
				case ObjectType.Obst_Weed02:
				case ObjectType.Obst_Weed03:
				case ObjectType.Obst_Wood04:
				case ObjectType.Obst_Wood05:
				case ObjectType.Obst_Wood06:
				case ObjectType.Obst_Wood07:
				case ObjectType.Obst_Wood08:
				case ObjectType.Obst_Iron01:
				case ObjectType.Obst_Iron02:
					InfoGiveResources(obj); break;

				case ObjectType.Obst_Swamp01:
				case ObjectType.Obst_Swamp02:
				case ObjectType.Obst_Swamp03:
				case ObjectType.Obst_Pit01:
				case ObjectType.Obst_Pit02:
				case ObjectType.Obst_Pit03:
				case ObjectType.Obst_Bridge01:
				case ObjectType.Obst_Bridge02:
				case ObjectType.Obst_Bridge03:
				case ObjectType.Obst_Bridge04:
				case ObjectType.Obst_Slepyhead:
				case ObjectType.Obst_Waterlily:
				case ObjectType.Obst_Troll:
				case ObjectType.Obst_Fern01:
				case ObjectType.Obst_Bonfire:
				case ObjectType.Obst_Wood00:
				case ObjectType.Obst_Fire:
				case ObjectType.Obst_Enemy_Bird:
				case ObjectType.Obst_Catapult:
				case ObjectType.Obst_Enemy_Wolf:
				case ObjectType.Obst_Enemy_Lion:
				case ObjectType.Obst_Enemy_Snake:
				case ObjectType.Obst_Egg:
				case ObjectType.Obst_Spring:
				case ObjectType.Obst_Bbq:
				case ObjectType.Obst_Drums:
				case ObjectType.Obst_Wires:
				case ObjectType.Obst_Pool:
				case ObjectType.Obst_Enemybase03:
				case ObjectType.Obst_Repeater:
				case ObjectType.Obst_Table:
				case ObjectType.Obst_Totem:
				case ObjectType.Obst_Gate:
				case ObjectType.Obst_Paint:
				case ObjectType.Obst_Castle:
				case ObjectType.Obst_Liana:
				case ObjectType.Obst_Signalfire:
				case ObjectType.Obst_Hieratic:
				case ObjectType.Obst_Switch:
				case ObjectType.Obst_Bulb:
				case ObjectType.Obst_Sprocket:
				case ObjectType.Obst_Trouvaille:
				case ObjectType.Obst_Pit04:
				case ObjectType.Obst_Pit05:
				case ObjectType.Obst_Swamp04:
				case ObjectType.Obst_Bridge05:
				case ObjectType.Obst_Bridge06:
				case ObjectType.Obst_Bridge07:
				case ObjectType.Obst_Bridge08:
				case ObjectType.Obst_Bridge09:
				case ObjectType.Obst_Bridge10:
					InfoNotGiveResources(obj); break;


				case ObjectType.Res_Food:
				case ObjectType.Res_Wood:
				case ObjectType.Res_Stone:
				case ObjectType.Res_Gem:
					InfoGiveResources(obj); break;

				// From here, each stateful structure shows its reward only once it is restored,
				// activated or grown into a tree; before that it shows just the cost.
				case ObjectType.Obj_DeadTree:
					if ((obj as DeadTree).isRestored) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Castle:
					if ((obj as Castle).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_GardenTree:
					if ((obj as GardenTree).state == GardenTree.State.tree) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Stoneheadge: if ((obj as Stoneheadge).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_WaterColumn: InfoNotGiveResources(obj); break;

				case ObjectType.Obj_MagicTree:
					if ((obj as MagicTree).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Behives:
					if ((obj as Beehives).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_FishNet:
					InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Tower:
					if ((obj as Tower).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Portal:
					if ((obj as Portal).isActivated) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Cableway:
					if ((obj as Cableway).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Wharf:
					if ((obj as Wharf).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_Altar:
					if ((obj as Altar).isRestored) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;
				case ObjectType.Obj_Statue:
					if ((obj as Statue).isRestore) InfoGiveResources(obj);
					else InfoNotGiveResources(obj); break;

				case ObjectType.Obj_old_mine_broken:
					InfoNotGiveResources(obj); break;
				case ObjectType.Obj_windmill_broken:
					InfoNotGiveResources(obj); break;
				case ObjectType.Obj_tavern_broken:
					InfoNotGiveResources(obj); break;

				case ObjectType.Obj_PortalStone:
					InfoNotGiveResources(obj); break;

				// These types show need-and-give labels whatever their state.
				case ObjectType.Obj_Hall:
				case ObjectType.Obst_Bees:
				case ObjectType.kObject_Enemy_Gremlin:
				case ObjectType.Obj_HumoristHouse02:
				case ObjectType.Obj_HumoristHouse03:
				case ObjectType.kObject_Enemy_Claw:
				case ObjectType.Obst_Trex2:
				case ObjectType.Obj_artifact_1:
				case ObjectType.Obj_artifact_2:
				case ObjectType.Obj_artifact_3:
					InfoGiveResources(obj); break;
				default: break;
			}
		}

		public void HideInfoPanel()
		{
			if (currShowedPanel != null)
			{
				currShowedPanel.Hide();
				currShowedPanel = null;
			}
		}

		#region Show Panel

		/// <summary>
		/// Uses build labels. For a building place, the title key depends on the type it will
		/// become, and a target not in the list shows nothing. Destroyed farms use their own info
		/// name. Any other type passed here shows nothing.
		/// </summary>
		private void InfoBuild(BaseMapObject obj)
		{
			if (obj.ObjectType == ObjectType.Obj_BuildingPlace)
			{
				switch ((obj as BuildingArea).objToBuild)
				{
					case ObjectType.Obj_House01: InfoPanel(obj, "game_hnt_build_area01", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_WizardHouse01: InfoPanel(obj, "game_hnt_build_area02", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_FiremanHouse01: InfoPanel(obj, "game_hnt_build_area03", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_Mill01: InfoPanel(obj, "game_hnt_build_area04", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_Sawmill01: InfoPanel(obj, "game_hnt_build_area05", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_Quarry01: InfoPanel(obj, "game_hnt_build_area06", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_Mine01: InfoPanel(obj, "game_hnt_build_area07", "game_hnt_build", "game_hnt_give"); break;
					case ObjectType.Obj_HumoristHouse01: InfoPanel(obj, "game_hnt_build_area09", "game_hnt_build", "game_hnt_give"); break;

				}
			}
			else if (
				obj.ObjectType == ObjectType.Obj_Farm01 ||
				obj.ObjectType == ObjectType.Obj_Farm02 ||
				obj.ObjectType == ObjectType.Obj_Farm03 ||
				obj.ObjectType == ObjectType.Obj_Farm04
				)
			{
				InfoPanel(obj, GameConsts.ObjectTypeToInfoName(obj.ObjectType), "game_hnt_build", "game_hnt_give");
			}
		}

		/// <summary>
		/// Takes the title from the object's type through GameConsts and pairs it with the upgrade
		/// and give labels.
		/// </summary>
		private void InfoUpgrade(BaseMapObject obj)
		{
			InfoPanel(obj, GameConsts.ObjectTypeToInfoName(obj.ObjectType), "game_hnt_upgrade", "game_hnt_give");
		}

		private void InfoGiveResources(BaseMapObject obj)
		{
			InfoPanel(obj, GameConsts.ObjectTypeToInfoName(obj.ObjectType), "game_hnt_need", "game_hnt_give");
		}

		/// <summary>
		/// Shows only a need label. A waterlily whose additionalInfo_1 equals 1, and any fern, get
		/// fixed title keys instead of the type's info name. Each returns early, so the generic
		/// call below is skipped.
		/// </summary>
		private void InfoNotGiveResources(BaseMapObject obj)
		{
			if (obj.IsWaterlily && obj.additionalInfo_1 == 1)
			{
				InfoPanel(obj, "game_hnt_obstacle06", "game_hnt_need", "");
				return;
			}
			if (obj.IsFern)
			{
				InfoPanel(obj, "game_hnt_obstacle10", "game_hnt_need", "");
				return;
			}
			InfoPanel(obj, GameConsts.ObjectTypeToInfoName(obj.ObjectType), "game_hnt_need", "");
		}

		/// <summary>
		/// Builds a progress suffix such as " (1/3)" from additionalInfo_1. The checks are separate
		/// ifs, not else-ifs, so if more than one flag were true the last match would win; if none
		/// match, the result is empty. Example: a wolf with additionalInfo_1 of -1 gives k = 2 - 1
		/// = 1, so the suffix is " (1/3)".
		/// </summary>
		private string AddLaybelText(BaseMapObject obj)
		{
			string temp = "";
			if (obj.IsEnemySnake)
			{
				int k= 0 - Math.Abs( obj.additionalInfo_1);
				if (k < 0)
				{
					k = 0;
				}
				temp = " ("+k+"/1)";
			}
			if (obj.IsEnemyBird)
			{
				int k = 1 - Math.Abs(obj.additionalInfo_1);
				temp = " (" + k + "/2)";
			}
			if (obj.IsEnemyWolf)
			{
				int k = 2 - Math.Abs(obj.additionalInfo_1);
				temp = " (" + k + "/3)";
			}
			if (obj.IsEnemyLion)
			{
				int k = 3 - Math.Abs(obj.additionalInfo_1);
				temp = " (" + k + "/4)";
			}
			// Pool, paint, repeater, enemy base, castle obstacle and gate subtract the raw value
			// without Math.Abs, so a negative value raises the count: a pool with -1 shows "
			// (2/2)".
			if (obj.IsPool)
			{
				int k = 1 - obj.additionalInfo_1;
				temp = " (" + k + "/2)";
			}
			if (obj.IsPaint)
			{
				int k = 1 - obj.additionalInfo_1;
				temp = " (" + k + "/2)";
			}
			if (obj.IsRepeater)
			{
				int k = 2 - obj.additionalInfo_1;
				temp = " (" + k + "/3)";
			}
			if (obj.IsEnemybase)
			{
				int k = 3 - obj.additionalInfo_1;
				temp = " (" + k + "/3)";
			}
			if (obj.IsObst_Castle)
			{
				int k = 1 - obj.additionalInfo_1;
				temp = " (" + k + "/2)";
			}
			if (obj.IsGate)
			{
				int k = 3 - obj.additionalInfo_1;
				temp = " (" + k + "/3)";
			}
			return temp;
		}
		/// <summary>
		/// The single display path that every route ends in. The order matters: the old panel is
		/// hidden first and the container is moved. The available action is resolved before its
		/// cost fills resNeed, because the later branches may clear that cost or replace the
		/// action.
		/// </summary>
		private void InfoPanel(BaseMapObject obj,
							string titleLabel, string needlabel, string giveLabel)
		{

			HideInfoPanel();

			
			SetPosition(obj);

			objAction = GameLogicManager.I.GetAvailableAction(obj, true);

			resNeed.Clear();
			resGive.Clear();

			// The cost defaults to what the available action needs; branches below clear it where
			// the object allows no further step.
			resNeed.AddResources(GameLogicManager.I.GetResourcesAmountForAction(objAction, obj));

			// A building place whose target is a house, fireman house or wizard house shows that
			// target's build reward; any other target shows its work reward.
			if (obj.ObjectType == ObjectType.Obj_BuildingPlace)
			{
				if ((obj as BuildingArea).objToBuild == ObjectType.Obj_House01 ||
					(obj as BuildingArea).objToBuild == ObjectType.Obj_FiremanHouse01 ||
					(obj as BuildingArea).objToBuild == ObjectType.Obj_WizardHouse01)
				{
					resGive.AddResources(ObjectsDataManager.I.GetReward((obj as BuildingArea).objToBuild, ActionType.Act_Obj_Build));
				}
				else
				{
					resGive.AddResources(ObjectsDataManager.I.GetReward((obj as BuildingArea).objToBuild, ActionType.Act_Obj_Work));
				}
			}
			else if ( //Build
				obj.ObjectType == ObjectType.Obj_House01 ||
				obj.ObjectType == ObjectType.Obj_House02 ||
				obj.ObjectType == ObjectType.Obj_FiremanHouse01 ||
				obj.ObjectType == ObjectType.Obj_FiremanHouse02 ||
				obj.ObjectType == ObjectType.Obj_WizardHouse01 ||
				obj.ObjectType == ObjectType.Obj_WizardHouse02)
			{
				// ObjectType + 1 is the type one enum value higher. If the level reports that type
				// as present, its build reward is shown along with the upgrade cost. Otherwise the
				// cost is cleared and the current building's own reward is shown.
				if (LevelDataManager.I.IsBuildingPresent(obj.ObjectType + 1))
				{
					resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType + 1, ActionType.Act_Obj_Build));
				}
				else
				{
					resNeed.Clear();
					resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType, ActionType.Act_Obj_Build));
				}
			}

			else if (obj.ObjectType == ObjectType.Obj_House03 ||
					obj.ObjectType == ObjectType.Obj_FiremanHouse03 ||
					obj.ObjectType == ObjectType.Obj_WizardHouse03)
			{
				// Third-tier houses show no cost, only their own build reward.
				resNeed.Clear();
				resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType, ActionType.Act_Obj_Build));
			}
			else if ( //Work
				obj.ObjectType == ObjectType.Obj_Mill01 ||
				obj.ObjectType == ObjectType.Obj_Mill02 ||
				obj.ObjectType == ObjectType.Obj_Sawmill01 ||
				obj.ObjectType == ObjectType.Obj_Sawmill02 ||
				obj.ObjectType == ObjectType.Obj_Quarry01 ||
				obj.ObjectType == ObjectType.Obj_Quarry02 ||
				obj.ObjectType == ObjectType.Obj_Mine01 ||
				obj.ObjectType == ObjectType.Obj_Mine02)
			{
				// Follows the same rule as the houses above, using work rewards for mills,
				// sawmills, quarries and mines.
				if (LevelDataManager.I.IsBuildingPresent(obj.ObjectType + 1))
				{
					resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType + 1, ActionType.Act_Obj_Work));
				}
				else
				{
					resNeed.Clear();
					resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType, ActionType.Act_Obj_Work));
				}
			}
			else if (obj.ObjectType == ObjectType.Obj_Mill03 ||
					obj.ObjectType == ObjectType.Obj_Sawmill03 ||
					obj.ObjectType == ObjectType.Obj_Quarry03 ||
					obj.ObjectType == ObjectType.Obj_Mine03)
			{
				resNeed.Clear();
				resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType, ActionType.Act_Obj_Work));
			}
			else if (//Work
				obj.ObjectType == ObjectType.Obj_Farm01 ||
				obj.ObjectType == ObjectType.Obj_Farm02 ||
				obj.ObjectType == ObjectType.Obj_Farm03 ||
				obj.ObjectType == ObjectType.Obj_Farm04
				)
			{
				resGive.AddResources(ObjectsDataManager.I.GetReward(obj.ObjectType, ActionType.Act_Obj_Work));
			}
			else if (
				(obj as Obstacle) != null &&
				(obj as Obstacle).creator != ObjectType.Obj_None
				)
			{
				// An obstacle with a creator shows its creator's reward. If the creator is an
				// altar, the altar reward table is keyed by the obstacle's own type. Any other
				// creator supplies its product reward, and the action is switched to
				// Act_Res_Product.
				if ((obj as Obstacle).creator == ObjectType.Obj_Altar)
				{
					resGive.AddResources(ObjectsDataManager.I.GetAltarReward(obj.ObjectType));
				}
				else
				{
					objAction = ActionType.Act_Res_Product;
					resGive.AddResources(ObjectsDataManager.I.GetReward((obj as Obstacle).creator, ActionType.Act_Res_Product));
				}
			}
			else
			{
				// Any other object asks GameLogicManager for the reward of the resolved action.
				resGive.AddResources(GameLogicManager.I.GetReward(objAction, obj));
			}



			// Counts the resource kinds with a positive cost, never fewer than one. Example: a
			// cost of 5 wood and 3 stone gives counter 2 and panels[1]. A cleared cost gives
			// counter 0, which is raised to 1, so panels[0] is used. panels must hold an entry for
			// the largest count that can occur.
			counter = 0;
			for (i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				if (resNeed[i] > 0) counter++;
			}
			counter = Mathf.Max(counter, 1);

			currShowedPanel = panels[counter - 1];
			// The progress suffix is passed to Show separately from the title.
			string temp = AddLaybelText(obj);
			panels[counter - 1].Show(titleLabel, needlabel, giveLabel, resNeed, resGive, temp);
		}

		/// <summary>
		/// Places the container 100 units above the object, then pushes it back inside the markers.
		/// Example: an object at y 500 with the upper marker at y 550 gives 600, which is too high,
		/// so 300 is subtracted and the panel sits at 300. Past the right marker it moves 240 left,
		/// past the left one 240 right. z is kept from the container, so draw depth does not
		/// change.
		/// </summary>
		private void SetPosition(BaseMapObject obj)
		{
			pos = obj.transform.position;
			pos += panelOffset;
			if (pos.y > upperLimitMarker.position.y)
				pos -= 3 * panelOffset;
			if (pos.x > rightLimitMarker.position.x)
				pos -= 3 * panelOffsetX;
			if (pos.x < leftLimitMarker.position.x)
				pos += 3 * panelOffsetX;
			pos.z = panelsContainer.transform.position.z;

			panelsContainer.transform.position = pos;
		}
		#endregion
	}
}
