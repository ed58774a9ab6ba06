/*
 * Achievement kinds numbered by declaration order, from WildSteppe at 0 to Expert5 at 13;
 * inserting an entry renumbers every later one.
 */
namespace TimeManagerEngine
{
    public enum AchievementType
    {
        WildSteppe = 0,         // 0
        QuietPlains,            // 1
        HolyMountains,          // 2
        Artifact1,              // 3  // артифакт 1
        Artifact2,              // 4  // артифакт 2
        Artifact3,              // 5  // артифакт 3
        HouseOfEngineers,       // 6  // дом инженеров
        HouseOfExplorers,       // 7  // дом путешественников
        HouseOfRoadsMaster,     // 8  // дом строителей дорог
        Expert1,                // 9
        Expert2,                // 10
        Expert3,                // 11
        Expert4,                // 12
        Expert5,                // 13
        /// <summary>
        /// MAX is 14, equal to the count of entries before it.
        /// </summary>
        MAX
    }
};
