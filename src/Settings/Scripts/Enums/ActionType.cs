using System;

namespace TimeManagerEngine
{
    public enum ActionType
    {
        // Time Action Types
        Act_None = 0,           // 0
        /// <summary>
        /// Values count up from Act_None; inserting a member renumbers every later action.
        /// </summary>
        Act_Obj_Build,          // 1 Здание Строится 
        Act_Obj_Upgrade,        // 2 Здание улучшается 
        Act_Obj_Work,           // 3 В здании работают
        Act_Obj_Demolish,       // 4 Удалить здание

        Act_Res_Take,           // 5 Взять ресурс
        
        Act_Obst_Remove,        // 6 Убрать препятствие
        
        Act_Res_Product,        // 7 Здание производит ресурс

        Act_Obj_SpeedUpProduction,  // 8 Ускорение производства в здании

        /// <summary>
        /// Act_MaxIndex is 9, the number of entries from Act_None through
        /// Act_Obj_SpeedUpProduction.
        /// </summary>
        Act_MaxIndex            // 9      
    }
}
