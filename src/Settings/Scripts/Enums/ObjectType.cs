namespace TimeManagerEngine
{
    public enum ObjectType
    {
        /// <summary>
        /// Every value is written out, so declaration order does not affect the numbers. Obj_None
        /// is zero and is the default.
        /// </summary>
        Obj_None = 0,           // 0
        Obj_BuildingPlace = 1,   // 1

        /// <summary>
        /// Leveled groups are consecutive, e.g. Obj_House01 3, Obj_House02 4, Obj_House03 5: level
        /// n sits at the group's first value plus n minus 1.
        /// </summary>
        Obj_Hall = 2,          // 2  Замок
        Obj_House01 = 3,       // 3  Дом для рабочих
        Obj_House02 = 4,       // 4  Дом для рабочих
        Obj_House03 = 5,       // 5  Дом для рабочих
        Obj_WizardHouse01 = 6, // 6  Дом для волшебников
        Obj_WizardHouse02 = 7, // 7  Дом для волшебников
        Obj_WizardHouse03 = 8, // 8  Дом для волшебников
        Obj_FiremanHouse01 = 9,  // 9   Fireman's house
        Obj_FiremanHouse02 = 10,   // 10   Fireman's house
        Obj_FiremanHouse03 = 11,   // 11  Fireman's house

        Obj_Mill01 = 12,             // 12  Mill
        Obj_Mill02 = 13,             // 13  Mill
        Obj_Mill03 = 14,             // 14  Mill
        Obj_Sawmill01 = 15,          // 15 Лесопилка
        Obj_Sawmill02 = 16,          // 16 Лесопилка
        Obj_Sawmill03 = 17,          // 17 Лесопилка
        Obj_Quarry01 = 18,          // 18 Здесь рабочие добывают камень
        Obj_Quarry02 = 19,          // 19 Здесь рабочие добывают камень
        Obj_Quarry03 = 20,          // 20 Здесь рабочие добывают камень

        Obj_Mine01 = 21,       // 21 Шахта
        Obj_Mine02 = 22,       // 22 Шахта
        Obj_Mine03 = 23,       // 23 Шахта

        // Obstacles
        Obst_Stone01 = 24,     // 24 камни
        Obst_Stone02 = 25,     // 25 камни
        Obst_Stone03 = 26,     // 26 камни
        
        Obst_Wood01 = 27,       // 27 Деревья для валки
        Obst_Wood02 = 28,       // 28 Деревья для валки
        Obst_Wood03 = 29,       // 29 Деревья для валки

        Obst_Swamp01 = 30,     // 30 болото
        Obst_Swamp02 = 31,     // 31 болото
        Obst_Swamp03 = 32,     // 32 болото
        
        Obst_Pit01 = 33,       // 33 ямы для заваливания
        Obst_Pit02 = 34,       // 34 ямы для заваливания
        Obst_Pit03 = 35,       // 35 ямы для заваливания

        Obst_Bridge01 = 36,    // 36 мосты для строительства 
        Obst_Bridge02 = 37,    // 37 мосты для строительства 
        Obst_Bridge03 = 38,    // 38 мосты для строительства 
        
        /// <summary>
        /// Res_Food through Res_Gem keep ResourceType's order, offset by 39: Res_Wood is 40 here
        /// and 1 there.
        /// </summary>
        Res_Food = 39,       // 39   res, food
        Res_Wood = 40,       // 40   res, wood
        Res_Stone = 41,       // 41   res, stone
        Res_Gem = 42,       // 42   res, crystal

        Obj_Farm01 = 43,     // 43 Ферма 1
        Obj_Farm02 = 44,     // 44 Ферма 2
        Obj_Farm03 = 45,     // 45 Ферма 3
        Obj_Farm04 = 46,     // 46 ferma

        Obj_DeadTree = 47,    // 47 Мертвое дерево
        Obj_GardenTree = 48,    // 48 Садовое дерево
        Obj_Stoneheadge = 49,    // 49 Мегалит
        Obj_WaterColumn = 50,    // 50 Водная колонна   
        Obj_MagicTree = 51,   // 51
        Obj_Behives = 52,             // 52 Ульи
        Obst_Bees = 53,             // 53 Пчелы
        kObject_Enemy_Gremlin = 54,             // 54 Гремлин

        Obj_FishNet = 56,             // 56 верша, снасть для ловли рыбы
        /// <summary>
        /// Declared after 56 but valued 55; only the value counts.
        /// </summary>
        Obst_Bridge04 = 55,           // 55 мостовая установка, между объектом left и объектом right

        Obj_Tower = 58,             // 58 Башня
        Obj_Wharf = 59,             // 59 Причал
        Obst_Waterlily = 60,        // 60 Droped waterlily

        Obj_Portal = 61,             // 61 Портал
        Obj_Altar = 62,             // 62 Алтарь
        
        /// <summary>
        /// Valued 57 though declared after 62.
        /// </summary>
        Obst_Slepyhead = 57,   // 57 slepihead
        /// <summary>
        /// 63 to 66 have no name; casting them gives a value Enum.IsDefined rejects.
        /// </summary>
        Obj_Statue = 67,    // 67
        Obst_Troll = 68,    // 68 Сонный тролль
        Obj_Cableway = 69,    // 69 lift
        Obj_HumoristHouse01 = 70,    // 70 house for humorist
        Obj_HumoristHouse02 = 71,    // 71 house for humorist
        Obj_HumoristHouse03 = 72,    // 72 house for humorist
        kObject_Enemy_Claw = 73,    // 73
        Obj_Castle = 74,    // 74 castle
        Obst_Fern01 = 75,    // 75 Не срубленные папоротники
        Obst_HumanWarrior = 76,    // 76

        Obst_Bonfire = 77,    // 77 Остывший камелек
        Obst_Wood00 = 78,    // 78 Остывшие угольки     
        Obst_Fire = 79,    // 79 Бушующий огонь
        Obst_Enemy_Bird = 80,    // 80 птица
        Obst_Catapult = 81,    // 81 катапульта
        Obst_Enemy_Wolf = 82,    // 82 волк
        Obst_Enemy_Lion = 83,    // 83 лев
        Obst_Enemy_Snake = 84,    // 84 змея
        Obst_Egg = 85,    // 85 яйцо
        Obst_Spring = 86,    // 86 колодец
        Obst_Bbq = 87,    // 87 барбекю 
        Obst_Drums = 88,    // 88 барабаны
        Obst_Wires = 89,    // 89 провода
        Obst_Pool = 90,    // 90 бассейн
        Obst_Enemybase03 = 91,    // 91
        /// <summary>
        /// 92 and 93 have no name.
        /// </summary>
        Obst_Repeater = 94,    // 94 репитер
        Obst_Table = 95,    // 95
        Obst_Totem = 96,    // 96 тотем
        Obst_Gate = 97,    // 97 ворота
        Obst_Paint = 98,    // 98 разукрашенные камни
        Obst_Castle = 99,    // 99 замок
        Obst_Liana = 100,   // 100 висящие лианы
        Obst_Signalfire = 101,   // 101 костерок сигнального огня
        Obst_Trex2 = 102,   // 102
        Obst_Hieratic = 103,   // 103 иератические колонны
        Obst_Switch = 104,   // 104 пульт управления
        Obst_Bulb = 105,   // 105 лампочка
        Obst_Sprocket = 106,   // 106 шестеренка
        Obst_Trouvaille = 107,   // 107 находка
        
        Obj_old_mine_broken = 108,  // 108 Сломанная Старая шахта
        Obj_tavern_broken = 109,    // 109 Сломанная Таверна
        Obj_windmill_broken = 110,  // 110 Сломанная Мельница
        
        Obj_artifact_1 = 111,  // 111
        Obj_artifact_2 = 112,  // 112
        Obj_artifact_3 = 113,  // 113

        Obj_PortalStone = 114,  // 114
        
        /// <summary>
        /// Numbering jumps here; 115 to 119 have no name.
        /// </summary>
        Obst_Stone04 = 120,   // 120 камни (груда)
        Obst_Stone05 = 121,   // 121 камни (гора)
        Obst_Pit04 = 125,   // 125 ямы
        Obst_Pit05 = 126,   // 126 ямы
        Obst_Swamp04 = 127,   // 127 болото
        Obst_Weed02 = 130,   // 130 сорняки
        Obst_Weed03 = 131,   // 131 сорняки
        Obst_Wood04 = 135,   // 135 лес
        Obst_Wood05 = 136,   // 136 лес
        Obst_Wood06 = 137,   // 137 лес
        Obst_Wood07 = 138,   // 138 лес
        Obst_Wood08 = 139,   // 139 лес
        Obst_Bridge05 = 140,   // 140 мост
        Obst_Bridge06 = 141,   // 141 мост
        Obst_Bridge07 = 142,   // 142 мост
        Obst_Bridge08 = 143,   // 143 мост
        Obst_Bridge09 = 144,   // 144 мост
        Obst_Bridge10 = 145,   // 145 мост
        Obst_Iron01 = 150,   // 150 железо
        Obst_Iron02 = 151,   // 151 железо

        /// <summary>
        /// 255 is the highest value and fits in a byte.
        /// </summary>
        Obj_MaxIndex = 255,     // 255
    };
}
