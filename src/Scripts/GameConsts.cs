/*
 * Static lookup tables for the game engine, with no state of their own. Most members are
 * predicates that test an ObjectType, either by equality with one or more members or by a range on
 * the enum's numeric values. Larger predicates such as IsObstacle, IsObstacleRemuve,
 * IsProductionBuilding and IsDDayGetSpriteName are built by OR-ing the small ones. GetUpgradeType
 * finds the next building level by rewriting the enum member's name. The remaining methods map
 * object types, tasks and achievements to text keys and map actions to fixed durations. Every
 * result depends only on the argument, so the methods can be called in any order.
 */
using System;

namespace TimeManagerEngine
{
    /// <summary>
    /// Has no fields. A new ObjectType member is only classified if a predicate here names it, or,
    /// for the range checks, if its numeric value falls inside the range. IsResource is the
    /// exception, because it works from the member's name.
    /// </summary>
    public static class GameConsts
    {
        /// <summary>
        /// Returns a fixed duration per action. The unit is set by the callers. Actions not matched
        /// by the switch get 0.0f, so a caller cannot tell an unlisted action from one that takes
        /// no time.
        /// </summary>
        public static float GetActionTime(ActionType act)
        {
            switch (act)
            {
                // Build, Upgrade and Demolish share 5.0f, while Work and Obst_Remove share 3.0f.
                // Changing one of these does not change the others.
                case ActionType.Act_Obj_Build:
                    return 5.0f;
                case ActionType.Act_Obj_Upgrade:
                    return 5.0f;
                case ActionType.Act_Obj_Work:
                    return 3.0f;
                case ActionType.Act_Obj_Demolish:
                    return 5.0f;
                // Taking a resource is the shortest listed action at 0.1f. SpeedUpProduction is
                // the longest at 20.0f.
                case ActionType.Act_Res_Take:
                    return 0.1f;
                case ActionType.Act_Obst_Remove:
                    return 3.0f;
                case ActionType.Act_Obj_SpeedUpProduction:
                    return 20.0f;
            }

            // Reached for every ActionType without a case, including values cast from integers
            // that name no member.
            return 0.0f;
        }

        /// <summary>
        /// Only the exact Obj_BuildingPlace member matches. ObjectTypeToInfoName returns an empty
        /// key for this type.
        /// </summary>
        public static bool IsBuildingPlace(ObjectType objType)
        {
            return ObjectType.Obj_BuildingPlace == objType;
        }

        /// <summary>
        /// Compares underlying enum values, not names. It matches Obj_House01, Obj_House03 and
        /// every member whose numeric value lies between them. Reordering or inserting members in
        /// ObjectType changes the result without any edit here.
        /// </summary>
        public static bool IsHouse(ObjectType objType)
        {
            return ((ObjectType.Obj_House01 <= objType) && (ObjectType.Obj_House03 >= objType));
        }

        /// <summary>
        /// Matches only Obj_House03, the upper bound of the IsHouse range, not the other house
        /// levels.
        /// </summary>
        public static bool IsTimeMashine03(ObjectType objType)
        {
            return ObjectType.Obj_House03 == objType;
        }

        /// <summary>
        /// Uses explicit equality for the three levels, so unlike IsHouse it does not depend on how
        /// the enum members are numbered.
        /// </summary>
        public static bool IsFiremanHouse(ObjectType objType)
        {
            return (ObjectType.Obj_FiremanHouse01 == objType)
                   || (ObjectType.Obj_FiremanHouse02 == objType)
                   || (ObjectType.Obj_FiremanHouse03 == objType);
        }

        /// <summary>
        /// Same three-member equality pattern as IsFiremanHouse. Types matched here are among those
        /// GetUpgradeType will try to advance.
        /// </summary>
        public static bool IsWizardHouse(ObjectType objType)
        {
            return (ObjectType.Obj_WizardHouse01 == objType)
                   || (ObjectType.Obj_WizardHouse02 == objType)
                   || (ObjectType.Obj_WizardHouse03 == objType);
        }

        /// <summary>
        /// Lists three humorist levels, although ObjectTypeToInfoName only has a key for
        /// Obj_HumoristHouse01.
        /// </summary>
        public static bool IsHumoristHouse(ObjectType objType)
        {
            return (ObjectType.Obj_HumoristHouse01 == objType)
                   || (ObjectType.Obj_HumoristHouse02 == objType)
                   || (ObjectType.Obj_HumoristHouse03 == objType);
        }

        /// <summary>
        /// Inclusive range on the numeric values from Obj_Mill01 to Obj_Mill03. Like IsHouse, it
        /// depends on the enum order.
        /// </summary>
        public static bool IsMill(ObjectType objType)
        {
            return ((ObjectType.Obj_Mill01 <= objType) && (ObjectType.Obj_Mill03 >= objType));
        }

        /// <summary>
        /// Inclusive numeric range from Obj_Sawmill01 to Obj_Sawmill03. Any member valued between
        /// them also counts as a sawmill.
        /// </summary>
        public static bool IsSawmill(ObjectType objType)
        {
            return ((ObjectType.Obj_Sawmill01 <= objType) && (ObjectType.Obj_Sawmill03 >= objType));
        }

        /// <summary>
        /// Inclusive numeric range from Obj_Quarry01 to Obj_Quarry03, with the same dependence on
        /// the enum order.
        /// </summary>
        public static bool IsQuarry(ObjectType objType)
        {
            return ((ObjectType.Obj_Quarry01 <= objType) && (ObjectType.Obj_Quarry03 >= objType));
        }

        /// <summary>
        /// Inclusive numeric range from Obj_Mine01 to Obj_Mine03. Together with the mill, sawmill
        /// and quarry ranges, it forms IsProductionBuilding.
        /// </summary>
        public static bool IsMine(ObjectType objType)
        {
            return ((ObjectType.Obj_Mine01 <= objType) && (ObjectType.Obj_Mine03 >= objType));
        }

        /// <summary>
        /// Matches four farm variants, Farm04 included. GetUpgradeType maps each of them to
        /// Obj_Farm01 instead of a next level.
        /// </summary>
        public static bool IsFarm(ObjectType objType)
        {
            return (ObjectType.Obj_Farm01 == objType)
                   || (ObjectType.Obj_Farm02 == objType)
                   || (ObjectType.Obj_Farm03 == objType)
                   || (ObjectType.Obj_Farm04 == objType);
        }

        /// <summary>
        /// From here on, most predicates compare against a single member. Their value comes from
        /// being combined into the grouping methods further down.
        /// </summary>
        public static bool IsHumanWarrior(ObjectType objType)
        {
            return ObjectType.Obst_HumanWarrior == objType;
        }

        public static bool IsCatapult(ObjectType objType)
        {
            return ObjectType.Obst_Catapult == objType;
        }

        /// <summary>
        /// The four enemy creatures (bird, snake, wolf, lion) appear together in IsObstacleUnit and
        /// IsDDayGetSpriteName, but not in IsObstacle.
        /// </summary>
        public static bool IsEnemyBird(ObjectType objType)
        {
            return ObjectType.Obst_Enemy_Bird == objType;
        }

        public static bool IsEnemySnake(ObjectType objType)
        {
            return ObjectType.Obst_Enemy_Snake == objType;
        }

        public static bool IsEnemyWolf(ObjectType objType)
        {
            return ObjectType.Obst_Enemy_Wolf == objType;
        }

        public static bool IsEnemyLion(ObjectType objType)
        {
            return ObjectType.Obst_Enemy_Lion == objType;
        }

        /// <summary>
        /// Fire is part of both IsObstacle and IsDDayGetSpriteName. It has its own text key in
        /// ObjectTypeToInfoName.
        /// </summary>
        public static bool IsFire(ObjectType objType)
        {
            return ObjectType.Obst_Fire == objType;
        }

        public static bool IsBonfire(ObjectType objType)
        {
            return ObjectType.Obst_Bonfire == objType;
        }

        public static bool IsBbq(ObjectType objType)
        {
            return ObjectType.Obst_Bbq == objType;
        }

        /// <summary>
        /// The Obst_ prefix in the method name separates it from other members. Signalfire belongs
        /// to IsObstacle, IsObstacleRemuve and IsDDayGetSpriteName.
        /// </summary>
        public static bool IsObst_Signalfire(ObjectType objType)
        {
            return ObjectType.Obst_Signalfire == objType;
        }

        public static bool IsPool(ObjectType objType)
        {
            return ObjectType.Obst_Pool == objType;
        }

        /// <summary>
        /// Tests Obst_Castle, the obstacle. The building Obj_Castle is a different member, tested
        /// by IsCastle.
        /// </summary>
        public static bool IsObst_Castle(ObjectType objType)
        {
            return ObjectType.Obst_Castle == objType;
        }

        public static bool IsGate(ObjectType objType)
        {
            return ObjectType.Obst_Gate == objType;
        }

        public static bool IsPaint(ObjectType objType)
        {
            return ObjectType.Obst_Paint == objType;
        }

        public static bool IsRepeater(ObjectType objType)
        {
            return ObjectType.Obst_Repeater == objType;
        }

        public static bool IsTable(ObjectType objType)
        {
            return ObjectType.Obst_Table == objType;
        }

        public static bool IsTotem(ObjectType objType)
        {
            return ObjectType.Obst_Totem == objType;
        }

        /// <summary>
        /// Tests the broken form of the old mine. The same holds for IsWindMill and IsTavern, each
        /// matching only its *_broken member.
        /// </summary>
        public static bool IsOldMine(ObjectType objType)
        {
            return ObjectType.Obj_old_mine_broken == objType;
        }

        public static bool IsWindMill(ObjectType objType)
        {
            return ObjectType.Obj_windmill_broken == objType;
        }

        public static bool IsTavern(ObjectType objType)
        {
            return ObjectType.Obj_tavern_broken == objType;
        }

        /// <summary>
        /// Obj_PortalStone is a different member from Obj_Portal, which IsPortal tests. The two
        /// also map to different text keys.
        /// </summary>
        public static bool IsPortalStone(ObjectType objType)
        {
            return ObjectType.Obj_PortalStone == objType;
        }

        public static bool IsWires(ObjectType objType)
        {
            return ObjectType.Obst_Wires == objType;
        }

        public static bool IsDrums(ObjectType objType)
        {
            return ObjectType.Obst_Drums == objType;
        }

        public static bool IsEgg(ObjectType objType)
        {
            return ObjectType.Obst_Egg == objType;
        }

        public static bool IsSpring(ObjectType objType)
        {
            return ObjectType.Obst_Spring == objType;
        }

        public static bool IsHieratic(ObjectType objType)
        {
            return ObjectType.Obst_Hieratic == objType;
        }

        public static bool IsSwitch(ObjectType objType)
        {
            return ObjectType.Obst_Switch == objType;
        }

        public static bool IsBulb(ObjectType objType)
        {
            return ObjectType.Obst_Bulb == objType;
        }

        public static bool IsSprocket(ObjectType objType)
        {
            return ObjectType.Obst_Sprocket == objType;
        }

        public static bool IsTrouvaille(ObjectType objType)
        {
            return ObjectType.Obst_Trouvaille == objType;
        }

        /// <summary>
        /// Broadest obstacle test, an OR of 35 single-family predicates. The four enemy creatures
        /// of IsObstacleUnit are absent, so IsObstacle is false for them. Obst_Bees, Obst_Liana's
        /// sibling families and the buildings are also absent.
        /// </summary>
        public static bool IsObstacle(ObjectType objType)
        {
            // The || chain stops at the first predicate that returns true. Each predicate is a
            // plain comparison, so the order only affects speed, not the result.
            return IsObst_Bridge(objType)
                   || IsObst_Pit(objType)
                   || IsObst_Stone(objType)
                   || IsObst_Swamp(objType)
                   || IsObst_Wood(objType)
                   || IsObst_Sleepyhead(objType)
                   || IsObst_Troll(objType)
                   || IsObst_Waterlily(objType)
                   || IsLiana(objType)
                   || IsHumanWarrior(objType)
                   || IsFire(objType)
                   || IsBonfire(objType)
                   || IsEnemybase(objType)
                   || IsCatapult(objType)
                   || IsEgg(objType)
                   || IsSpring(objType)
                   || IsWires(objType)
                   || IsDrums(objType)
                   || IsHieratic(objType)
                   || IsSwitch(objType)
                   || IsBulb(objType)
                   || IsSprocket(objType)
                   || IsTrouvaille(objType)
                   || IsBbq(objType)
                   || IsObst_Signalfire(objType)
                   || IsPool(objType)
                   || IsObst_Castle(objType)
                   || IsGate(objType)
                   || IsPaint(objType)
                   || IsRepeater(objType)
                   || IsTable(objType)
                   || IsTotem(objType)
                   || IsTrex2(objType)
                   || IsObst_Fern(objType)
                   || IsObst_Iron(objType);
        }

        /// <summary>
        /// Both members matched here, the enemy base and the gate, also pass IsObstacle.
        /// </summary>
        public static bool IsCatapultedObjects(ObjectType objType)
        {
            return IsEnemybase(objType)
                   || IsGate(objType);
        }

        /// <summary>
        /// Groups the four enemy creatures. None of them passes IsObstacle, so callers that need
        /// both kinds must check both methods.
        /// </summary>
        public static bool IsObstacleUnit(ObjectType objType)
        {
            return IsEnemyBird(objType)
                   || IsEnemyWolf(objType)
                   || IsEnemyLion(objType)
                   || IsEnemySnake(objType);
        }

        /// <summary>
        /// Every type it matches also passes IsObstacle. It leaves out troll, fern, the enemy base
        /// and most single-item obstacles, which are handled elsewhere. It keeps egg, signalfire,
        /// repeater, liana and iron alongside the terrain families.
        /// </summary>
        public static bool IsObstacleRemuve(ObjectType objType)
        {
            return IsObst_Bridge(objType)
                   || IsObst_Pit(objType)
                   || IsObst_Stone(objType)
                   || IsObst_Swamp(objType)
                   || IsObst_Wood(objType)
                   || IsObst_Sleepyhead(objType)
                   || IsObst_Waterlily(objType)
                   || IsEgg(objType)
                   || IsObst_Signalfire(objType)
                   || IsRepeater(objType)
                   || IsLiana(objType)
                   || IsObst_Iron(objType);
        }

        /// <summary>
        /// Classifies by name rather than by value, so any ObjectType member whose name begins with
        /// "Res_" counts, including ones added later.
        /// </summary>
        public static bool IsResource(ObjectType objType)
        {
            // Enum.ToString returns the member name for a defined value. For an integer cast to
            // ObjectType that matches no member, it returns digits, so the test is false.
            return objType.ToString().StartsWith("Res_");
        }

        /// <summary>
        /// Exact match for one resource member. IsWood, IsStone and IsGem follow the same pattern,
        /// and all four names also satisfy IsResource.
        /// </summary>
        public static bool IsFood(ObjectType objType)
        {
            return (ObjectType.Res_Food == objType);
        }

        public static bool IsWood(ObjectType objType)
        {
            return (ObjectType.Res_Wood == objType);
        }

        public static bool IsStone(ObjectType objType)
        {
            return (ObjectType.Res_Stone == objType);
        }

        public static bool IsGem(ObjectType objType)
        {
            return (ObjectType.Res_Gem == objType);
        }

        /// <summary>
        /// Ten bridge variants, Obst_Bridge01 through Obst_Bridge10, checked by equality. Their
        /// text keys collapse into four groups in ObjectTypeToInfoName.
        /// </summary>
        public static bool IsObst_Bridge(ObjectType objType)
        {
            return (ObjectType.Obst_Bridge01 == objType)
                   || (ObjectType.Obst_Bridge02 == objType)
                   || (ObjectType.Obst_Bridge03 == objType)
                   || (ObjectType.Obst_Bridge04 == objType)
                   || (ObjectType.Obst_Bridge05 == objType)
                   || (ObjectType.Obst_Bridge06 == objType)
                   || (ObjectType.Obst_Bridge07 == objType)
                   || (ObjectType.Obst_Bridge08 == objType)
                   || (ObjectType.Obst_Bridge09 == objType)
                   || (ObjectType.Obst_Bridge10 == objType);
        }

        /// <summary>
        /// The per-bridge predicates that follow each match exactly one variant and appear in the
        /// file out of numeric order. None of them feeds the grouping methods, which use
        /// IsObst_Bridge.
        /// </summary>
        public static bool IsObst_Bridge02(ObjectType objType)
        {
            return ObjectType.Obst_Bridge02 == objType;
        }

        public static bool IsObst_Bridge03(ObjectType objType)
        {
            return ObjectType.Obst_Bridge03 == objType;
        }

        public static bool IsObst_Bridge01(ObjectType objType)
        {
            return ObjectType.Obst_Bridge01 == objType;
        }

        public static bool IsObst_Bridge04(ObjectType objType)
        {
            return ObjectType.Obst_Bridge04 == objType;
        }

        public static bool IsObst_Bridge05(ObjectType objType)
        {
            return ObjectType.Obst_Bridge05 == objType;
        }

        public static bool IsObst_Bridge06(ObjectType objType)
        {
            return ObjectType.Obst_Bridge06 == objType;
        }

        public static bool IsObst_Bridge07(ObjectType objType)
        {
            return ObjectType.Obst_Bridge07 == objType;
        }

        public static bool IsObst_Bridge08(ObjectType objType)
        {
            return ObjectType.Obst_Bridge08 == objType;
        }

        public static bool IsObst_Bridge09(ObjectType objType)
        {
            return ObjectType.Obst_Bridge09 == objType;
        }

        public static bool IsObst_Bridge10(ObjectType objType)
        {
            return ObjectType.Obst_Bridge10 == objType;
        }

        /// <summary>
        /// Matches only Obst_Fern01. Fern counts for IsObstacle but not for IsObstacleRemuve, and
        /// it has no text key.
        /// </summary>
        public static bool IsObst_Fern(ObjectType objType)
        {
            return ObjectType.Obst_Fern01 == objType;
        }

        public static bool IsObst_Waterlily(ObjectType objType)
        {
            return ObjectType.Obst_Waterlily == objType;
        }

        /// <summary>
        /// Five stone variants. Stone04 and Stone05 reuse Stone03's text key in
        /// ObjectTypeToInfoName.
        /// </summary>
        public static bool IsObst_Stone(ObjectType objType)
        {
            return (ObjectType.Obst_Stone01 == objType)
                   || (ObjectType.Obst_Stone02 == objType)
                   || (ObjectType.Obst_Stone03 == objType)
                   || (ObjectType.Obst_Stone04 == objType)
                   || (ObjectType.Obst_Stone05 == objType);
        }

        /// <summary>
        /// Besides Obst_Wood00 to Obst_Wood08, this treats Obst_Weed02 and Obst_Weed03 as wood.
        /// That makes the weeds obstacles and removable through the same path.
        /// </summary>
        public static bool IsObst_Wood(ObjectType objType)
        {
            return (ObjectType.Obst_Wood00 == objType)
                   || (ObjectType.Obst_Wood01 == objType)
                   || (ObjectType.Obst_Wood02 == objType)
                   || (ObjectType.Obst_Wood03 == objType)
                   || (ObjectType.Obst_Wood04 == objType)
                   || (ObjectType.Obst_Wood05 == objType)
                   || (ObjectType.Obst_Wood06 == objType)
                   || (ObjectType.Obst_Wood07 == objType)
                   || (ObjectType.Obst_Wood08 == objType)
                   || (ObjectType.Obst_Weed02 == objType)
                   || (ObjectType.Obst_Weed03 == objType);
        }

        /// <summary>
        /// Single-member test for Obst_Wood00. ObjectTypeToInfoName gives Wood00 the same key as
        /// the two weeds rather than the Wood01-08 keys.
        /// </summary>
        public static bool IsObst_Wood00(ObjectType objType)
        {
            return ObjectType.Obst_Wood00 == objType;
        }

        /// <summary>
        /// Four swamp variants. Swamp04 shares Swamp03's text key.
        /// </summary>
        public static bool IsObst_Swamp(ObjectType objType)
        {
            return (ObjectType.Obst_Swamp01 == objType)
                   || (ObjectType.Obst_Swamp02 == objType)
                   || (ObjectType.Obst_Swamp03 == objType)
                   || (ObjectType.Obst_Swamp04 == objType);
        }

        /// <summary>
        /// Five pit variants. In ObjectTypeToInfoName, Pit04 pairs with Pit01 and Pit05 pairs with
        /// Pit02.
        /// </summary>
        public static bool IsObst_Pit(ObjectType objType)
        {
            return (ObjectType.Obst_Pit01 == objType)
                   || (ObjectType.Obst_Pit02 == objType)
                   || (ObjectType.Obst_Pit03 == objType)
                   || (ObjectType.Obst_Pit04 == objType)
                   || (ObjectType.Obst_Pit05 == objType);
        }

        /// <summary>
        /// Two iron variants, which share one text key. Iron is in both IsObstacle and
        /// IsObstacleRemuve.
        /// </summary>
        public static bool IsObst_Iron(ObjectType objType)
        {
            return (ObjectType.Obst_Iron01 == objType)
                   || (ObjectType.Obst_Iron02 == objType);
        }

        /// <summary>
        /// DeadTree, GardenTree, Stoneheadge and MagicTree are plain equality tests. None of the
        /// grouping methods in this class uses them.
        /// </summary>
        public static bool IsDeadTree(ObjectType objType)
        {
            return ObjectType.Obj_DeadTree == objType;
        }

        public static bool IsGardenTree(ObjectType objType)
        {
            return ObjectType.Obj_GardenTree == objType;
        }

        public static bool IsStoneheadge(ObjectType objType)
        {
            return ObjectType.Obj_Stoneheadge == objType;
        }

        public static bool IsMagicTree(ObjectType objType)
        {
            return ObjectType.Obj_MagicTree == objType;
        }
        public static bool IsLiana(ObjectType objType)
        {
            return ObjectType.Obst_Liana == objType;
        }

        /// <summary>
        /// Obst_Bees has an Obst_ name and a text key, but none of the grouping predicates includes
        /// it.
        /// </summary>
        public static bool IsObst_Bees(ObjectType objType)
        {
            return ObjectType.Obst_Bees == objType;
        }

        /// <summary>
        /// Combines the four range-based checks, so it also depends on the enum order. Farms and
        /// houses are not production buildings here.
        /// </summary>
        public static bool IsProductionBuilding(ObjectType objType)
        {
            return IsMill(objType)
                   || IsMine(objType)
                   || IsQuarry(objType)
                   || IsSawmill(objType);
        }

        public static bool IsArtifact1(ObjectType objType)
        {
            return ObjectType.Obj_artifact_1 == objType;
        }

        public static bool IsArtifact2(ObjectType objType)
        {
            return ObjectType.Obj_artifact_2 == objType;
        }

        public static bool IsArtifact3(ObjectType objType)
        {
            return ObjectType.Obj_artifact_3 == objType;
        }

        /// <summary>
        /// Equivalent to IsArtifact1 || IsArtifact2 || IsArtifact3, written out inline.
        /// </summary>
        public static bool IsArtifact(ObjectType objType)
        {
            return ObjectType.Obj_artifact_1 == objType ||
                ObjectType.Obj_artifact_2 == objType ||
                ObjectType.Obj_artifact_3 == objType;
        }

        public static bool IsHall(ObjectType objType)
        {
            return ObjectType.Obj_Hall == objType;
        }

        /// <summary>
        /// Only the member Obst_Enemybase03 counts as an enemy base. It appears in IsObstacle,
        /// IsCatapultedObjects and IsDDayGetSpriteName.
        /// </summary>
        public static bool IsEnemybase(ObjectType objType)
        {
            return ObjectType.Obst_Enemybase03 == objType;
        }

        /// <summary>
        /// The member is spelled Obj_Behives. The method tests that member as it is named.
        /// </summary>
        public static bool IsBeeHives(ObjectType objType)
        {
            return ObjectType.Obj_Behives == objType;
        }

        public static bool IsFishNet(ObjectType objType)
        {
            return ObjectType.Obj_FishNet == objType;
        }

        public static bool IsTower(ObjectType objType)
        {
            return ObjectType.Obj_Tower == objType;
        }

        public static bool IsCastle(ObjectType objType)
        {
            return ObjectType.Obj_Castle == objType;
        }

        public static bool IsStatue(ObjectType objType)
        {
            return ObjectType.Obj_Statue == objType;
        }

        public static bool IsWharf(ObjectType objType)
        {
            return ObjectType.Obj_Wharf == objType;
        }

        /// <summary>
        /// Performs the same comparison as IsObst_Waterlily, so both return the same answer for
        /// every input.
        /// </summary>
        public static bool IsWaterlily(ObjectType objType)
        {
            return ObjectType.Obst_Waterlily == objType;
        }

        public static bool IsPortal(ObjectType objType)
        {
            return ObjectType.Obj_Portal == objType;
        }

        public static bool IsCableway(ObjectType objType)
        {
            return ObjectType.Obj_Cableway == objType;
        }

        public static bool IsAltar(ObjectType objType)
        {
            return ObjectType.Obj_Altar == objType;
        }

        public static bool IsWaterColumn(ObjectType objType)
        {
            return ObjectType.Obj_WaterColumn == objType;
        }

        public static bool IsTrex2(ObjectType objType)
        {
            return ObjectType.Obst_Trex2 == objType;
        }

        /// <summary>
        /// These two enemies use the kObject_ naming, so the Obst_ and Obj_ based groupings and
        /// IsResource never match them.
        /// </summary>
        public static bool IsGremlin(ObjectType objType)
        {
            return ObjectType.kObject_Enemy_Gremlin == objType;
        }

        public static bool IsClaw(ObjectType objType)
        {
            return ObjectType.kObject_Enemy_Claw == objType;
        }

        /// <summary>
        /// Compares against the member Obst_Slepyhead, as spelled in the enum.
        /// </summary>
        public static bool IsObst_Sleepyhead(ObjectType objType)
        {
            return ObjectType.Obst_Slepyhead == objType;
        }

        public static bool IsObst_Troll(ObjectType objType)
        {
            return ObjectType.Obst_Troll == objType;
        }

        /// <summary>
        /// Returns the next level of a building by rewriting its enum name, or Obj_None when there
        /// is none. Farms are special-cased before the name logic runs.
        /// </summary>
        public static ObjectType GetUpgradeType(ObjectType type)
        {
            // Any farm variant, including Farm01 itself, yields Obj_Farm01. So farms never reach
            // the numeric-suffix logic below.
            if (IsFarm(type))
			{
                return ObjectType.Obj_Farm01;
			}

            // Only houses, fireman, wizard and humorist houses and production buildings go on.
            // Everything else returns Obj_None before any string work.
            if (!IsHouse(type) && !IsFiremanHouse(type) && !IsWizardHouse(type) && !IsProductionBuilding(type) && !IsHumoristHouse(type))
            {
                return ObjectType.Obj_None;
            }

            // The name is split into a base and a two-character suffix. For example,
            // "Obj_Sawmill01" gives typeBaseStr "Obj_Sawmill" and typeNumberStr "01". The
            // Substring calls assume the name has at least two characters.
            string str = type.ToString();
            string typeNumberStr = str.Substring(str.Length - 2, 2);
            string typeBaseStr = str.Substring(0, str.Length - 2);
            int typeNumber = 0;
            // If the last two characters are not a number, the type cannot be advanced and
            // Obj_None is returned.
            if (!int.TryParse(typeNumberStr, out typeNumber))
            {
                return ObjectType.Obj_None;
            }

            ObjectType upgradeType = ObjectType.Obj_None;
            // The level is incremented and formatted with "D2" so it keeps the two-digit form of
            // the enum names. For example, 2 becomes "03", so "Obj_Mill" plus "03" gives
            // "Obj_Mill03".
            typeNumber++;
            string upgradeTypeString = typeBaseStr + typeNumber.ToString("D2");
            // The name is checked with Enum.IsDefined first, because Enum.Parse would throw on an
            // unknown name. The check is case-sensitive, but the name comes straight from the
            // member name, so the case matches.
            if (Enum.IsDefined(typeof(ObjectType), upgradeTypeString))
            {
                upgradeType = (ObjectType)Enum.Parse(typeof(ObjectType), upgradeTypeString);
            }

            // At the top level the built name may not exist. Obj_Mill03, for example, leads to
            // "Obj_Mill04", which yields Obj_None unless the enum defines that member.
            return upgradeType;
        }

        /// <summary>
        /// Its membership differs from IsObstacle in two ways. It includes the four enemy
        /// creatures, and it leaves out the terrain families (bridge, pit, stone, swamp, wood,
        /// iron, fern), as well as liana, waterlily, sleepyhead and troll.
        /// </summary>
        public static bool IsDDayGetSpriteName(ObjectType objType)
        {
            return IsHumanWarrior(objType) || 
                   IsEnemyBird(objType) || 
                   IsCatapult(objType) ||
                   IsFire(objType) ||
                   IsEnemySnake(objType) ||
                   IsEnemyWolf(objType) ||
                   IsEnemyLion(objType) ||
                   IsEgg(objType) ||
                   IsSpring(objType) ||
                   IsBbq(objType) ||
                   IsObst_Signalfire(objType) ||
                   IsWires(objType) ||
                   IsDrums(objType) ||
                   IsPool(objType) ||
                   IsObst_Castle(objType) ||
                   IsGate(objType) ||
                   IsPaint(objType) ||
                   IsRepeater(objType) ||
                   IsTable(objType) ||
                   IsTotem(objType) ||
                   IsBonfire(objType) ||
                   IsTrex2(objType) ||
                   IsHieratic(objType) ||
                   IsSwitch(objType) ||
                   IsBulb(objType) ||
                   IsSprocket(objType) ||
                   IsTrouvaille(objType) ||
                   IsEnemybase(objType);
        }

        /// <summary>
        /// Returns the given type id unchanged. No mapping is applied to stored values that pass
        /// through it.
        /// </summary>
        public static int UpdateObjType(int oldObjType)
        {
            return oldObjType;
        }

        /// <summary>
        /// Maps an object type to a text key. Unmatched types and Obj_BuildingPlace both return "",
        /// so callers cannot tell them apart by the result.
        /// </summary>
        public static string ObjectTypeToInfoName(ObjectType objType)
        {
            switch (objType)
            {
                // Returns an explicit empty key, the same value as the fallback at the end of the
                // method.
                case ObjectType.Obj_BuildingPlace:
                {
                    return "";
                }

                case ObjectType.Obj_Hall:
                {
                    return "game_hnt_market";
                }

                // Upgradeable buildings follow a build number per family and an upgrade number per
                // level. Houses are build01, wizard houses build02, fireman houses build03, and
                // mills through mines build04 to build07.
                case ObjectType.Obj_House01:
                {
                    return "game_hnt_build01_upgrade01";
                }
                case ObjectType.Obj_House02:
                {
                    return "game_hnt_build01_upgrade02";
                }
                case ObjectType.Obj_House03:
                {
                    return "game_hnt_build01_upgrade03";
                }

                case ObjectType.Obj_WizardHouse01:
                {
                    return "game_hnt_build02_upgrade01";
                }
                case ObjectType.Obj_WizardHouse02:
                {
                    return "game_hnt_build02_upgrade02";
                }
                case ObjectType.Obj_WizardHouse03:
                {
                    return "game_hnt_build02_upgrade03";
                }

                case ObjectType.Obj_FiremanHouse01:
                {
                    return "game_hnt_build03_upgrade01";
                }
                case ObjectType.Obj_FiremanHouse02:
                {
                    return "game_hnt_build03_upgrade02";
                }
                case ObjectType.Obj_FiremanHouse03:
                {
                    return "game_hnt_build03_upgrade03";
                }

                // Only the first humorist level has a key. Obj_HumoristHouse02 and 03 fall through
                // to "".
                case ObjectType.Obj_HumoristHouse01:
                {
                    return "game_hnt_build_area09";
                }

                case ObjectType.Obj_Mill01:
                {
                    return "game_hnt_build04_upgrade01";
                }
                case ObjectType.Obj_Mill02:
                {
                    return "game_hnt_build04_upgrade02";
                }
                case ObjectType.Obj_Mill03:
                {
                    return "game_hnt_build04_upgrade03";
                }

                case ObjectType.Obj_Sawmill01:
                {
                    return "game_hnt_build05_upgrade01";
                }
                case ObjectType.Obj_Sawmill02:
                {
                    return "game_hnt_build05_upgrade02";
                }
                case ObjectType.Obj_Sawmill03:
                {
                    return "game_hnt_build05_upgrade03";
                }

                case ObjectType.Obj_Quarry01:
                {
                    return "game_hnt_build06_upgrade01";
                }
                case ObjectType.Obj_Quarry02:
                {
                    return "game_hnt_build06_upgrade02";
                }
                case ObjectType.Obj_Quarry03:
                {
                    return "game_hnt_build06_upgrade03";
                }

                case ObjectType.Obj_Mine01:
                {
                    return "game_hnt_build07_upgrade01";
                }
                case ObjectType.Obj_Mine02:
                {
                    return "game_hnt_build07_upgrade02";
                }
                case ObjectType.Obj_Mine03:
                {
                    return "game_hnt_build07_upgrade03";
                }

                // Farm01 uses a key in the build_area style, while Farm02 to Farm04 use version01
                // to version03. So the farm index and the version index are off by one.
                case ObjectType.Obj_Farm01:
                {
                    return "game_hnt_build_area08";
                }
                case ObjectType.Obj_Farm02:
                {
                    return "game_hnt_build08_version01";
                }
                case ObjectType.Obj_Farm03:
                {
                    return "game_hnt_build08_version02";
                }
                case ObjectType.Obj_Farm04:
                {
                    return "game_hnt_build08_version03";
                }

                case ObjectType.Obj_WaterColumn:
                {
                    return "game_hnt_goal_object04";
                }
                case ObjectType.Obj_Behives:
                {
                    return "game_hnt_goal_object06";
                }
                case ObjectType.Obj_FishNet:
                {
                    return "game_hnt_object56";
                }
                case ObjectType.Obj_Portal:
                {
                    return "game_hnt_portal";
                }
                case ObjectType.Obj_Altar:
                {
                    return "game_hnt_altar";
                }
                // Obst_Bees has a key here even though no grouping predicate in this class
                // includes it.
                case ObjectType.Obst_Bees:
                {
                    return "game_hnt_obstacle05";
                }
                case ObjectType.Obst_Liana:
                {
                    return "game_hnt_resourceobstacle01_upgrade04";
                }

                // Stones 01 to 03 get upgrade01 to upgrade03 of resourceobstacle01, which is the
                // same family of key that Obst_Liana uses with upgrade04.
                case ObjectType.Obst_Stone01:
                {
                    return "game_hnt_resourceobstacle01_upgrade01";
                }
                case ObjectType.Obst_Stone02:
                {
                    return "game_hnt_resourceobstacle01_upgrade02";
                }
                case ObjectType.Obst_Stone03:
                {
                    return "game_hnt_resourceobstacle01_upgrade03";
                }
                // Stone04 and Stone05 reuse Stone03's key.
                case ObjectType.Obst_Stone04:
                case ObjectType.Obst_Stone05:
                {
                    return "game_hnt_resourceobstacle01_upgrade03";
                }

                case ObjectType.Obst_Wood01:
                {
                    return "game_hnt_resourceobstacle02_upgrade01";
                }
                case ObjectType.Obst_Wood02:
                {
                    return "game_hnt_resourceobstacle02_upgrade02";
                }
                case ObjectType.Obst_Wood03:
                {
                    return "game_hnt_resourceobstacle02_upgrade03";
                }
                // Wood04 to Wood08 all reuse Wood03's key.
                case ObjectType.Obst_Wood04:
                case ObjectType.Obst_Wood05:
                case ObjectType.Obst_Wood06:
                case ObjectType.Obst_Wood07:
                case ObjectType.Obst_Wood08:
                {
                    return "game_hnt_resourceobstacle02_upgrade03";
                }

                // Wood00 and the two weeds share one key, separate from the Wood01-08 keys.
                case ObjectType.Obst_Wood00:
                {
                    return "game_hnt_resourceobstacle02_upgrade04";
                }
                case ObjectType.Obst_Weed02:
                case ObjectType.Obst_Weed03:
                {
                    return "game_hnt_resourceobstacle02_upgrade04";
                }

                case ObjectType.Obst_Swamp01:
                {
                    return "game_hnt_obstacle01_upgrade01";
                }
                case ObjectType.Obst_Swamp02:
                {
                    return "game_hnt_obstacle01_upgrade02";
                }
                case ObjectType.Obst_Swamp03:
                {
                    return "game_hnt_obstacle01_upgrade03";
                }
                // Swamp04 shares Swamp03's key.
                case ObjectType.Obst_Swamp04:
                {
                    return "game_hnt_obstacle01_upgrade03";
                }

                // The pits map onto three keys: Pit01 and Pit04 share one, Pit02 and Pit05 share
                // the next, and Pit03 has its own.
                case ObjectType.Obst_Pit01:
                case ObjectType.Obst_Pit04:
                {
                    return "game_hnt_obstacle02_upgrade01";
                }
                case ObjectType.Obst_Pit02:
                case ObjectType.Obst_Pit05:
                {
                    return "game_hnt_obstacle02_upgrade02";
                }
                case ObjectType.Obst_Pit03:
                {
                    return "game_hnt_obstacle02_upgrade03";
                }

                // Ten bridges map onto four keys: Bridge01 alone; Bridge02, 05 and 06; Bridge03
                // and 07 to 10; and Bridge04 alone.
                case ObjectType.Obst_Bridge01:
                {
                    return "game_hnt_obstacle01";
                }
                case ObjectType.Obst_Bridge02:
                case ObjectType.Obst_Bridge05:
                case ObjectType.Obst_Bridge06:
                {
                    return "game_hnt_obstacle02";
                }
                case ObjectType.Obst_Bridge03:
                case ObjectType.Obst_Bridge07:
                case ObjectType.Obst_Bridge08:
                case ObjectType.Obst_Bridge09:
                case ObjectType.Obst_Bridge10:
                {
                    return "game_hnt_obstacle03";
                }
                case ObjectType.Obst_Bridge04:
                {
                    return "game_hnt_obstacle04";
                }

                // The four resources have keys numbered 01 to 04, in the same order as the IsFood,
                // IsWood, IsStone and IsGem predicates.
                case ObjectType.Res_Food:
                {
                    return "game_hnt_resources01";
                }
                case ObjectType.Res_Wood:
                {
                    return "game_hnt_resources02";
                }
                case ObjectType.Res_Stone:
                {
                    return "game_hnt_resources03";
                }
                case ObjectType.Res_Gem:
                {
                    return "game_hnt_resources04";
                }

                // Several single-item obstacles use goal_object keys, while the rest use obstacle
                // keys numbered 07 to 26.
                case ObjectType.Obst_Fire:
                {
                    return "game_hnt_goal_object01";
                }
                case ObjectType.Obst_Enemy_Snake:
                {
                    return "game_hnt_goal_object02";
                }
                case ObjectType.Obst_Enemy_Wolf:
                {
                    return "game_hnt_goal_object03";
                }
                case ObjectType.Obst_Enemy_Bird:
                {
                    return "game_hnt_goal_object05";
                }
                case ObjectType.Obst_Catapult:
                {
                    return "game_hnt_goal_object07";
                }
                case ObjectType.Obst_Pool:
                {
                    return "game_hnt_goal_object08";
                }
                case ObjectType.Obst_Paint:
                {
                    return "game_hnt_goal_object11";
                }
                case ObjectType.Obst_Castle:
                {
                    return "game_hnt_obstacle07";
                }
                case ObjectType.Obst_Table:
                {
                    return "game_hnt_obstacle08";
                }
                case ObjectType.Obst_Gate:
                {
                    return "game_hnt_obstacle09";
                }
                case ObjectType.Obst_Totem:
                {
                    return "game_hnt_obstacle10";
                }
                case ObjectType.Obst_Egg:
                {
                    return "game_hnt_obstacle11";
                }
                case ObjectType.Obst_Drums:
                {
                    return "game_hnt_obstacle12";
                }
                case ObjectType.Obst_Bbq:
                {
                    return "game_hnt_obstacle13";
                }
                case ObjectType.Obst_Wires:
                {
                    return "game_hnt_obstacle14";
                }
                case ObjectType.Obst_Spring:
                {
                    return "game_hnt_obstacle15";
                }
                case ObjectType.Obst_Repeater:
                {
                    return "game_hnt_obstacle16";
                }
                case ObjectType.Obst_Enemybase03:
                {
                    return "game_hnt_obstacle17";
                }
                case ObjectType.Obst_Enemy_Lion:
                {
                    return "game_hnt_obstacle18";
                }
                case ObjectType.Obst_HumanWarrior:
                {
                    return "game_hnt_obstacle19";
                }
                case ObjectType.Obst_Bonfire:
                {
                    return "game_hnt_obstacle20";
                }
                case ObjectType.Obst_Signalfire:
                {
                    return "game_hnt_obstacle21";
                }
                case ObjectType.Obst_Hieratic:
                {
                    return "game_hnt_obstacle22";
                }
                case ObjectType.Obst_Switch:
                {
                    return "game_hnt_obstacle23";
                }
                case ObjectType.Obst_Bulb:
                {
                    return "game_hnt_obstacle24";
                }
                case ObjectType.Obst_Sprocket:
                {
                    return "game_hnt_obstacle25";
                }
                case ObjectType.Obst_Trouvaille:
                {
                    return "game_hnt_obstacle26";
                }

                case ObjectType.Obj_PortalStone:
                {
                    return "game_hnt_obj_portal";
                }

                // Both iron variants share one key, matching IsObst_Iron treating them as one
                // family.
                case ObjectType.Obst_Iron01:
                case ObjectType.Obst_Iron02:
                {
                    return "game_hnt_obstacle_Iron";
                }

                case ObjectType.Obj_old_mine_broken:
                {
                    return "game_hnt_obj_old_mine";
                }
                case ObjectType.Obj_tavern_broken:
                {
                    return "game_hnt_obj_tavern";
                }
                case ObjectType.Obj_windmill_broken:
                {
                    return "game_hnt_obj_windmill";
                }
            }

            // Fallback for every type without a case. Examples are Obj_Tower, Obj_Castle,
            // Obj_Statue, Obj_Wharf, Obj_Cableway, Obst_Troll, Obst_Fern01, Obst_Slepyhead,
            // Obst_Waterlily, Obst_Trex2 and the resource-free buildings.
            return "";
        }

        /// <summary>
        /// The integer is cast to TaskType without a range check. A number that names no member
        /// hits no case and yields "".
        /// </summary>
        public static string TaskToString(int task)
        {
            return TaskToString((TaskType)task);
        }

        /// <summary>
        /// Maps a task to a text key. Several tasks share a key, so the key alone does not identify
        /// the task.
        /// </summary>
        public static string TaskToString(TaskType task)
        {
            switch (task)
            {
                case TaskType.gather_food:
                    return "goal_txt_goal01";
                case TaskType.gather_wood:
                    return "goal_txt_goal02";
                case TaskType.gather_stone:
                    return "goal_txt_goal03";
                case TaskType.gather_gem:
                    return "goal_txt_goal04";
                case TaskType.build_worker_house01:
                    return "goal_txt_goal05";
                case TaskType.build_worker_house02:
                    return "goal_txt_goal06";
                case TaskType.build_worker_house03:
                    return "goal_txt_goal07";

                // remove_pirate returns the same key as build_wizard_house01.
                case TaskType.remove_pirate:
                    return "goal_txt_goal08";

                case TaskType.build_wizard_house01:
                    return "goal_txt_goal08";
                case TaskType.build_wizard_house02:
                    return "goal_txt_goal09";
                case TaskType.build_wizard_house03:
                    return "goal_txt_goal10";

                case TaskType.build_fireman_house01:
                    return "goal_txt_goal11";
                case TaskType.build_fireman_house02:
                    return "goal_txt_goal12";
                case TaskType.build_fireman_house03:
                    return "goal_txt_goal13";

                case TaskType.build_mill01:
                    return "goal_txt_goal14";
                case TaskType.build_mill02:
                    return "goal_txt_goal15";
                case TaskType.build_mill03:
                    return "goal_txt_goal16";

                case TaskType.build_sawmill01:
                    return "goal_txt_goal17";
                case TaskType.build_sawmill02:
                    return "goal_txt_goal18";
                case TaskType.build_sawmill03:
                    return "goal_txt_goal19";

                case TaskType.build_quarry01:
                    return "goal_txt_goal20";
                case TaskType.build_quarry02:
                    return "goal_txt_goal21";
                case TaskType.build_quarry03:
                    return "goal_txt_goal22";

                case TaskType.build_mine01:
                    return "goal_txt_goal23";
                case TaskType.build_mine02:
                    return "goal_txt_goal24";
                case TaskType.build_mine03:
                    return "goal_txt_goal25";

                case TaskType.remove_stone:
                    return "goal_txt_goal26";
                case TaskType.remove_wood:
                    return "goal_txt_goal27";
                case TaskType.remove_swamp:
                    return "goal_txt_goal28";
                case TaskType.remove_pit:
                    return "goal_txt_goal29";

                case TaskType.build_bridge:
                    return "goal_txt_goal30";
                // The numbering is not contiguous with the build and remove tasks above. Each key
                // is listed explicitly rather than derived from the enum value.
                case TaskType.restore_magic_key:
                    return "goal_txt_goal33";
                case TaskType.enable_portal:
                    return "goal_txt_goal34";
                case TaskType.restore_wharf:
                    return "goal_txt_goal35";
                case TaskType.feed_fire:
                    return "goal_txt_goal36";
                case TaskType.restore_farm:
                    return "goal_txt_goal48";
                case TaskType.burn_signal_fire:
                    return "goal_txt_goal49";
                case TaskType.restore_net:
                    return "goal_txt_goal50";
                case TaskType.restore_altar:
                    return "goal_txt_goal53";
                // turn_on_scene, restore_castle and restore_oldmine all return the same key.
                case TaskType.turn_on_scene:
                    return "goal_txt_goal57";
                case TaskType.build_statue:
                    return "goal_txt_goal60";
                case TaskType.restore_castle:
                    return "goal_txt_goal57";
                case TaskType.build_humorist_house01:
                    return "goal_txt_goal61";

                // remove_bonfire and remove_wires reuse the keys of build_wizard_house02 and
                // build_wizard_house03.
                case TaskType.remove_bonfire:
                    return "goal_txt_goal09";
                case TaskType.remove_wires:
                    return "goal_txt_goal10";
                case TaskType.remove_enemy_lion:
                    return "goal_txt_goal67";
                case TaskType.remove_gate:
                    return "goal_txt_goal68";
                case TaskType.remove_drums:
                    return "goal_txt_goal69";
                case TaskType.remove_pool:
                    return "goal_txt_goal70";
                case TaskType.remove_castle:
                    return "goal_txt_goal71";
                case TaskType.remove_spring:
                    return "goal_txt_goal72";
                case TaskType.remove_totem:
                    return "goal_txt_goal73";
                case TaskType.remove_bbq:
                    return "goal_txt_goal74";
                case TaskType.remove_egg:
                    return "goal_txt_goal75";
                case TaskType.remove_catapult:
                    return "goal_txt_goal76";
                case TaskType.remove_repeater:
                    return "goal_txt_goal77";
                case TaskType.remove_enemybase03:
                    return "goal_txt_goal78";
                case TaskType.remove_enemy_snake:
                    return "goal_txt_goal79";
                case TaskType.remove_hieratic:
                    return "goal_txt_goal81";
                case TaskType.remove_switch:
                    return "goal_txt_goal82";
                case TaskType.remove_bulb:
                    return "goal_txt_goal83";
                case TaskType.remove_sprocket:
                    return "goal_txt_goal84";
                case TaskType.remove_trouvaille:
                    return "goal_txt_goal85";

                case TaskType.restore_windmill:
                    return "goal_txt_goal55";
                case TaskType.restore_tavern:
                    return "goal_txt_goal56";
                case TaskType.restore_oldmine:
                    return "goal_txt_goal57";

                // The three artifact tasks take consecutive keys, in the same order as IsArtifact1
                // to IsArtifact3.
                case TaskType.take_artifact_1:
                    return "goal_txt_goal64";
                case TaskType.take_artifact_2:
                    return "goal_txt_goal65";
                case TaskType.take_artifact_3:
                    return "goal_txt_goal66";

                case TaskType.remove_portal:
                    return "goal_txt_goal86";
            }

            // Returned for every task without a case, including integers cast to TaskType that
            // name no member.
            return "";
        }

        /// <summary>
        /// Casts the integer to AchievementType without a check. Unknown numbers leave both outputs
        /// empty.
        /// </summary>
        public static void GetTrophieStrings(int type, out string title, out string body)
        {
            GetTrophieStrings((AchievementType)type, out title, out body);
        }

        /// <summary>
        /// Fills a title key and a description key for an achievement. Each listed case uses the
        /// same two-digit suffix for both, from 01 for WildSteppe to 14 for Expert5.
        /// </summary>
        public static void GetTrophieStrings(AchievementType type, out string title, out string body)
        {
            // Both out parameters are set before the switch, as C# requires them to be assigned on
            // every path. Achievement values without a case return two empty strings.
            title = "";
            body = "";

            switch (type)
            {
                // Each case sets both strings and breaks. Adding an achievement needs a new case
                // with both keys, or it silently gets empty strings.
                case AchievementType.WildSteppe:
                    {
                        title = "achievements_txt_name_01";
                        body = "achievements_txt_description_01";
                        break;
                    }
                case AchievementType.QuietPlains:
                    {
                        title = "achievements_txt_name_02";
                        body = "achievements_txt_description_02";
                        break;
                    }
                case AchievementType.HolyMountains:
                    {
                        title = "achievements_txt_name_03";
                        body = "achievements_txt_description_03";
                        break;
                    }
                case AchievementType.Artifact1:
                    {
                        title = "achievements_txt_name_04";
                        body = "achievements_txt_description_04";
                        break;
                    }
                case AchievementType.Artifact2:
                    {
                        title = "achievements_txt_name_05";
                        body = "achievements_txt_description_05";
                        break;
                    }
                case AchievementType.Artifact3:
                    {
                        title = "achievements_txt_name_06";
                        body = "achievements_txt_description_06";
                        break;
                    }
                case AchievementType.HouseOfEngineers:
                    {
                        title = "achievements_txt_name_07";
                        body = "achievements_txt_description_07";
                        break;
                    }
                case AchievementType.HouseOfExplorers:
                    {
                        title = "achievements_txt_name_08";
                        body = "achievements_txt_description_08";
                        break;
                    }
                case AchievementType.HouseOfRoadsMaster:
                    {
                        title = "achievements_txt_name_09";
                        body = "achievements_txt_description_09";
                        break;
                    }
                case AchievementType.Expert1:
                    {
                        title = "achievements_txt_name_10";
                        body = "achievements_txt_description_10";
                        break;
                    }
                case AchievementType.Expert2:
                    {
                        title = "achievements_txt_name_11";
                        body = "achievements_txt_description_11";
                        break;
                    }
                case AchievementType.Expert3:
                    {
                        title = "achievements_txt_name_12";
                        body = "achievements_txt_description_12";
                        break;
                    }
                case AchievementType.Expert4:
                    {
                        title = "achievements_txt_name_13";
                        body = "achievements_txt_description_13";
                        break;
                    }
                case AchievementType.Expert5:
                    {
                        title = "achievements_txt_name_14";
                        body = "achievements_txt_description_14";
                        break;
                    }
            }
        }

    }
}
