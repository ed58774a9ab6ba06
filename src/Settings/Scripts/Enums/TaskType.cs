/*
 * Task kinds with their integer values. The first block is numbered implicitly, from NONE at 0
 * through plant_tree at 37. Everything after it has explicit values, so value order does not
 * follow source order. No member takes 38–44, 87–90 or 93–99, and MAX sits at 100.
 */
namespace TimeManagerEngine
{
    public enum TaskType
    {
        /// <summary>
        /// Inserting or removing an entry before plant_tree shifts every implicit value after it,
        /// and the trailing number comments would then no longer match.
        /// </summary>
        NONE,                                 // NONE = 0

        gather_food,                          // gather_food = 1
        gather_wood,                          // gather_wood = 2
        gather_stone,                         // gather_stone = 3
        gather_gem ,                          // gather_gem = 4

        build_worker_house01,                 // build_worker_house01 = 5
        build_worker_house02,
        build_worker_house03,
        build_wizard_house01 ,
        build_wizard_house02 ,
        build_wizard_house03,                 // 10
        build_fireman_house01,
        build_fireman_house02,
        build_fireman_house03,

        build_mill01,
        build_mill02,                        // 15
        build_mill03,

        build_sawmill01,
        build_sawmill02,
        build_sawmill03,

        build_quarry01,                      // 20
        build_quarry02,
        build_quarry03,

        build_mine01,
        build_mine02,
        build_mine03,                        // 25

        remove_stone,     
        remove_wood,
        remove_swamp,
        remove_pit,
        build_bridge,                        // 30

        move_big_stone,                      // 31

        take_seed,
        restore_magic_key, // Восстановить ключ
        enable_portal,
        restore_wharf,                      // 35

        feed_fire,
        plant_tree,                         // 37

        /// <summary>
        /// These variants are negative, from -1 for plant_tree01 down to -7 for plant_tree07, so
        /// all of them compare below NONE.
        /// </summary>
        plant_tree01 = -1,
        plant_tree02 = -2,
        plant_tree03 = -3,
        plant_tree04 = -4,

        plant_tree05 = -5,
        plant_tree06 = -6,
        plant_tree07 = -7,

        /// <summary>
        /// Explicit numbering resumes here at 45 and runs to take_artifact_3 at 66.
        /// </summary>
        restore_tree = 45,

        plant_waterlily = 46,            // 46

        build_megalith = 47,

        restore_farm = 48,

        burn_signal_fire = 49,
        restore_net = 50,                  // 50

        restore_lotus = 51,

        restore_altar = 52,
        restore_oldmine = 53,
        restore_tavern = 54,
        restore_windmill = 55,               // 55

        turn_on_scene = 56,


        build_statue = 57,
        build_cableway = 58,

        remove_troll = 59,             // 59
        restore_castle = 60,           // 60



        build_humorist_house01 = 61,
        build_humorist_house02 = 62,
        build_humorist_house03 = 63,          // 63

        take_artifact_1 = 64,

        take_artifact_2 = 65,

        take_artifact_3 = 66,

        /// <summary>
        /// remove_pirate is 80, the same value given to remove_lizard below.
        /// </summary>
        remove_pirate = 80,

        remove_bonfire = 91,

        remove_wires = 92,


        /// <summary>
        /// The remove_ entries from here run from 67 to 86 by explicit value, continuing the range
        /// that ended at 66.
        /// </summary>
        remove_enemy_lion = 67,                     //67
        remove_gate = 68,                     // 68  ворота
        remove_drums = 69,                     // 69  
        remove_pool = 70,                     // 70
        remove_castle = 71,                     // 71
        remove_spring = 72,                     // 72
        remove_totem = 73,                     // 73
        remove_bbq = 74,                     // 74
        remove_egg = 75,                     // 75
        remove_catapult = 76,                     // 76
        remove_repeater = 77,                     // 77
        remove_enemybase03 = 78,                     // 78
        remove_enemy_snake = 79,                     // 79
        /// <summary>
        /// Sharing 80 with remove_pirate makes the two equal, so a switch cannot list both as
        /// separate cases.
        /// </summary>
        remove_lizard = 80,                     // 80  Lizards
        remove_hieratic = 81,                     // 81  подходы к иератическим колоннам
        remove_switch = 82,                     // 82  подходы к пульту управления
        remove_bulb = 83,                     // 83  подходы к лампочке
        remove_sprocket = 84,                     // 84  подходы к шестеренке
        remove_trouvaille = 85,                     // 85  находка
        remove_portal = 86,                     // 86

        /// <summary>
        /// MAX exceeds the largest other value, 92, and is not a count of members.
        /// </summary>
        MAX = 100
    }
}
