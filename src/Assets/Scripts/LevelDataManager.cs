/*
 * Defines the shape of a level file and loads it. The LD classes mirror the JSON that Json.NET
 * deserializes into an LDLevel. When the scene starts, LevelDataManager reads Levels/level_NN.txt
 * from streaming assets for the player's current level, resets per-level state, starts that
 * level's music and calls LoadLevel. LoadLevel replaces levelData with the parsed level, seeds the
 * player's starting resources, and hands each part of the level to its manager. It then signals
 * level start and saves the player. Editor context-menu helpers parse each level to log the prefab
 * names it uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;

namespace TimeManagerEngine
{
	/**************************** 
	 *          WARNING         *
	 ***************************/ //as long as you make changes in this file, you must do the same changes in the level editor

	/// <summary>
	/// Start condition.
	/// </summary>
	public class LDStartCondition
	{
		/// <summary>
		/// Of the starting amounts, only gem, stone, wood and food are copied into the player's
		/// resources by InitStartParameters.
		/// </summary>
		public int gem { get; set; }
		public int stone { get; set; }
		public int wood { get; set; }
		public int food { get; set; }
		public int people03 { get; set; }
		public int people02 { get; set; }
		public int people01 { get; set; }
		/// <summary>
		/// Building counts read by IsBuildingPresent: a value of N reports tiers 01 through N of
		/// that building as present, for N up to 3.
		/// </summary>
		public int humoristhouse01 { get; set; }
		public int magichouse01 { get; set; }
		public int barracks01 { get; set; }
		public int mine01 { get; set; }
		public int quarry01 { get; set; }
		public int sawmill01 { get; set; }
		public int mill01 { get; set; }
		public int house01 { get; set; }
		/// <summary>
		/// Passed unchanged as one string to BoostsManager.LoadData.
		/// </summary>
		public string availableBoosts { get; set; }
		/// <summary>
		/// Copied to Player.snow and also passed to EnvironmentManager.LoadData.
		/// </summary>
		public int snow { get; set; }
		
		public LDStartCondition()
		{
			// Properties absent from the JSON keep the zero and empty defaults set by Clear, since
			// Json.NET builds the object through this constructor before assigning fields.
			Clear();
		}

		public void Clear()
		{
			gem = 0;
			stone = 0;
			wood = 0;
			food = 0;
			people03 = 0;
			people02 = 0;
			people01 = 0;
			humoristhouse01 = 0;
			magichouse01 = 0;
			barracks01 = 0;
			mine01 = 0;
			quarry01 = 0;
			sawmill01 = 0;
			mill01 = 0;
			house01 = 0;
			availableBoosts = string.Empty;	
			snow = 0;
		}
	}

	/// <summary>
	/// Handed with the start condition and task list to TaskManager.LoadData.
	/// </summary>
	public class LDEndCondition
	{
		public int end_condition_total { get; set; }
		public int end_condition_amount03 { get; set; }
		public int end_condition_amount02 { get; set; }
		public int end_condition_amount01 { get; set; }
		
		public LDEndCondition()
		{
			Clear();
		}

		public void Clear()
		{
			end_condition_total = 0;
			end_condition_amount03 = 0;
			end_condition_amount02 = 0;
			end_condition_amount01 = 0;
		}		
	}

	/// <summary>
	/// Background.
	/// </summary>
	public class LDBackground
	{
		/// <summary>
		/// The name is passed to BackgroundManager.LoadData.
		/// </summary>
		public string backgroundName { get; set; }

		public void Clear()
		{
			backgroundName = "";
		}
	}

	public class LDTask
	{
		public int task_type { get; set; }
		public int task_amount { get; set; }
	}

	/// <summary>
	/// The whole list goes to HexGrid.LoadData.
	/// </summary>
	public class LDGridCell
	{
		public int cell_type { get; set; }
		public int cell_index { get; set; }
		public int index_i { get; set; }
		public int index_j { get; set; }
	}

	/// <summary>
	/// Points and joints are passed together to PathGraph.LoadData.
	/// </summary>
	public class LDPathPoint
	{
		public int id { get; set; }
		public float pos_x { get; set; }
		public float pos_y { get; set; }
	}

	public class LDPathJoint
	{
		public int id { get; set; }
		public int point_id01 { get; set; }
		public int point_id02 { get; set; }
	}

	/// <summary>
	/// Level object.
	/// </summary>
	public class LDObject
	{
		/// <summary>
		/// Id of object
		/// </summary>
		public int id { get; set; }

		/// <summary>
		/// Type of object
		/// </summary>		
		public int type { get; set; }
		
		/// <summary>
		/// Position X
		/// </summary>
		public float pos_x { get; set; }
		
		/// <summary>
		/// Position Y
		/// </summary>
		public float pos_y { get; set; }

		/// <summary>
		/// Id of connected path point
		/// </summary>
		public int object_pointId { get; set; }

		/// <summary>
		/// Additional parameter for game logic
		/// </summary>
		public int additionalInfo_1 { get; set; }

		/// <summary>
		/// Additional parameter for game logic
		/// </summary>
		public int additionalInfo_2 { get; set; }

		/// <summary>
		/// Additional parameter for game logic
		/// </summary>
		public int additionalInfo_3 { get; set; }

		/// <summary>
		/// Sorting Layer order
		/// </summary>
		public int LayerOrder { get; set; }

		/// <summary>
		/// Display character spawn point
		/// </summary>
		public JsonVector3 spawnPoint { get; set; }
	}

	/// <summary>
	/// Handed to EnvironmentManager.LoadData together with the snow value from the start condition.
	/// </summary>
	public class LDEnvObject
	{
		/// <summary>
		/// Id of object
		/// </summary>
		public int id { get; set; }

		/// <summary>
		/// Type of object
		/// </summary>		
		public int type { get; set; }
		
		/// <summary>
		/// Position X
		/// </summary>
		public float pos_x { get; set; }
		
		/// <summary>
		/// Position Y
		/// </summary>
		public float pos_y { get; set; }

		/// <summary>
		/// Sorting Layer order
		/// </summary>
		public int LayerOrder { get; set; }
	}

	public class LDEnemyPathPoint
	{
		public int globalPathPoint_id { get; set; }
		public int delay { get; set; }
		public bool isOneShot { get; set; }
	}

	public class LDEnemyPath
	{
		public List<LDEnemyPathPoint> points { get; set; }
		
		/// <summary>
		/// Creating the list here means a new path has an empty, not null, point list.
		/// </summary>
		public LDEnemyPath()
		{
			points = new List<LDEnemyPathPoint>();
		}
	}

	public class LDEnemyObjectToRemove
	{
		public int obj_id { get; set; }
	}

	public class LDEnemyStartConditions
	{
		public List<LDEnemyObjectToRemove> objectsToRemove { get; set; }
		
		public LDEnemyStartConditions()
		{
			objectsToRemove = new List<LDEnemyObjectToRemove>();
		}
	}

	public class LDEnemyInfo
	{
		public int objectType;
		public int id { get; set; }
		public LDEnemyPath path { get; set; }
		public LDEnemyStartConditions conditions { get; set; }
		public int delay { get; set; }
		
		/// <summary>
		/// Path and conditions are created up front, so a new enemy never has null sub-objects.
		/// </summary>
		public LDEnemyInfo()
		{
			path = new LDEnemyPath();
			conditions = new LDEnemyStartConditions();
		}
	}

	/// <summary>
	/// Level.
	/// </summary>
	public class LDLevel
	{
		public LDBackground background { get; set; }

		// Levels conditions
		public LDStartCondition start_condition { get; set; }
		public LDEndCondition end_condition { get; set; }
		
		public List<LDTask> level_tasks { get; set; }
		
		public List<LDGridCell> grid_cells { get; set; }
		
		public List<LDPathPoint> path_points { get; set; }
		public List<LDPathJoint> path_joints { get; set; }
		
		/// <summary>
		/// Buildings and resources
		/// </summary>
		public List<LDObject> objects { get; set; }

		/// <summary>
		/// Trees and rocks
		/// </summary>
		public List<LDEnvObject> env_objects { get; set; }

		/// <summary>
		/// Levels enemies
		/// </summary>
		public List<LDEnemyInfo> enemies { get; set; }

		/// <summary>
		/// Every sub-object and list is created here, so Clear can run on a fresh instance without
		/// null checks.
		/// </summary>
		public LDLevel()
		{
			background = new LDBackground();

			start_condition = new LDStartCondition();
			end_condition = new LDEndCondition();
			
			level_tasks = new List<LDTask>();
			
			grid_cells = new List<LDGridCell>();
			
			path_points = new List<LDPathPoint>();
			path_joints = new List<LDPathJoint>();
			
			objects = new List<LDObject>();

			env_objects = new List<LDEnvObject>();

			enemies = new List<LDEnemyInfo>();
		}
		
		/// <summary>
		/// Empties each part in place, keeping the same list and sub-object instances.
		/// </summary>
		public void Clear()
		{
			background.Clear();

			start_condition.Clear();
			end_condition.Clear();

			level_tasks.Clear();
			
			grid_cells.Clear();
			
			path_points.Clear();
			path_joints.Clear();
			
			objects.Clear();
			env_objects.Clear();

			enemies.Clear();
		}
	}

    /// <summary>
    /// Json vector3.
    /// </summary>
    public class JsonVector3
	{
		public float x { get; set; }
		public float y { get; set; }
		public float z { get; set; }

		/// <summary>
		/// As the only constructor, this is the one Json.NET calls, matching the x, y and z JSON
		/// values to these parameters by name.
		/// </summary>
		public JsonVector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// Level data manager.
	/// Load level data from file to levelData struct
	/// </summary>
	public class LevelDataManager : wqLocalSingletonBehaviour<LevelDataManager>
	{
		/// <summary>
		/// Replaced wholesale by LoadLevel on each load; LevelData exposes the current instance.
		/// </summary>
		private LDLevel levelData = new LDLevel();

		private IEnumerator Start()
		{
			// Game time is set to zero before the file is read and the level is built.
			AppTimer.I.gameTimeScale = 0;
			string data = string.Empty;
            
			// The level number is padded to two digits, so level 7 reads Levels/level_07.txt.
			string filePath = System.IO.Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt");
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (!filePath.Contains("://"))
				{
					filePath = "file://" + filePath;
				}
				
				WWW www = new WWW(filePath);
				// The coroutine waits here until the WWW request has finished before reading its
				// text.
				yield return www;
				
				data = www.text;
			}
			else
			{
				data = File.ReadAllText(filePath);
			}
			
			// These resets are repeated inside LoadLevel, which clears the same state again before
			// parsing.
			ClearLevel();
			levelData.Clear();
			
			AudioManager.I.StopAllTasks();
			AudioManager.I.PlayMusic(Player.I.CurrentLevel);
				
			LoadLevel(data);
		}

		/// <summary>
		/// Editor-only helper: for each level from MIN_LEVEL to MAX_LEVEL it logs that level's
		/// unique prefab names, then logs their merged list without duplicates.
		/// </summary>
		[ContextMenu("PrintUniqPrefabInLevels")]
		void PrintUniqPrefabInLevels()
		{
			List<string> result = new List<string>();

			for (int i = Player.MIN_LEVEL; i <= Player.MAX_LEVEL; i++)
			{
				List<string> tempList = GetUniqPrefabNamesList(GetLevelJson(i));

				for (int j = 0; j < tempList.Count; j++)
				{
					if (!result.Contains(tempList[j]))
					{
						result.Add(tempList[j]);
					}
				}

				Debug.Log(ArrayToString(tempList, i + " "));
			}
			Debug.Log(ArrayToString(result, "Result"));
		}

		/// <summary>
		/// Runs the same loop and logging as PrintUniqPrefabInLevels.
		/// </summary>
		[ContextMenu("PrintUniqPrefabInLevels")]
		void PrintUniqObstaclesInLevels()
		{
			List<string> result = new List<string>();
			
			for (int i = Player.MIN_LEVEL; i <= Player.MAX_LEVEL; i++)
			{
				List<string> tempList = GetUniqPrefabNamesList(GetLevelJson(i));
				
				for (int j = 0; j < tempList.Count; j++)
				{
					if (!result.Contains(tempList[j]))
					{
						result.Add(tempList[j]);
					}
				}
				
				Debug.Log(ArrayToString(tempList, i + " "));
			}
			Debug.Log(ArrayToString(result, "Result"));
		}

		/// <summary>
		/// Example: list ["a", "b"] with title "Result" gives "[2]Result  a b", the count in
		/// brackets, then the title, a space, and each item preceded by the separator.
		/// </summary>
		string ArrayToString(List<string> list, string title = "", string separator = " ")
		{
			string result = string.Format("[{0}]{1} ", list.Count, title);
			for (int j = 0; j < list.Count; j++)
			{
				result += separator + list[j];
			}
			return result;
		}

		/// <summary>
		/// Builds the same streaming-assets path as Start for the given level number and returns
		/// the file text without waiting on a coroutine.
		/// </summary>
		string GetLevelJson(int levelID)
		{
			string levelPath = "";
			string data = "";
			
			levelPath = System.IO.Path.Combine(Application.streamingAssetsPath, "Levels/level_" + levelID.ToString("D2") + ".txt");
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (!levelPath.Contains("://"))
				{
					levelPath = "file://" + levelPath;
				}
				
				WWW www = new WWW(levelPath);
				data = www.text;
			}
			else
			{
				data = File.ReadAllText(levelPath);
			}

			return data;
		}

        /// <summary>
        /// Changes the stored level number and then calls RestartLevel; no bounds are checked here.
        /// </summary>
        public void PrevLevel()
        {
            Player.I.CurrentLevel -= 1;
            RestartLevel();

        }
        
	    public void NextLevel()
		{
				Player.I.CurrentLevel += 1;
				RestartLevel();
		}

		/// <summary>
		/// Only clears ScheduleHelper's task list.
		/// </summary>
		public void RestartLevel()
		{
			ScheduleHelper.I.ClearTaskList();
		}

		/// <summary>
		/// Get level data struct
		/// </summary>
		public LDLevel LevelData
		{
			get
			{
				return levelData;
			}
		}

		/// <summary>
		/// Parses a full level only to pass its objects to ObjectsManager.GetUniqPrefabList.
		/// </summary>
		public List<string> GetUniqPrefabNamesList(string json)
		{
			LDLevel level = JsonConvert.DeserializeObject<LDLevel>(json);
			return ObjectsManager.I.GetUniqPrefabList(level.objects);
		}

		/// <summary>
		/// Load level from json
		/// </summary>
		/// <param name="json">level data to load</param>
		public void LoadLevel(string json)
		{
			// Order matters: managers and data are cleared before the new level is parsed,
			// InitStartParameters needs the new levelData, and OnLevelStart runs only after every
			// manager has its data. Player.Save comes last.
			ClearLevel();
			levelData.Clear();
			
			levelData = JsonConvert.DeserializeObject<LDLevel>(json);
			
			InitStartParameters();
			
			BackgroundManager.I.LoadData(levelData.background.backgroundName);
			
			HexGrid.I.LoadData(levelData.grid_cells);

			TaskManager.I.LoadData(levelData.start_condition, levelData.end_condition, levelData.level_tasks);

			EnvironmentManager.I.LoadData(levelData.env_objects, levelData.start_condition.snow);
			PathGraph.I.LoadData(levelData.path_points, levelData.path_joints);
			ObjectsManager.I.LoadData(levelData.objects);

			EnemyManager.I.LoadData(levelData.enemies);

			BoostsManager.I.LoadData(levelData.start_condition.availableBoosts);

			GameLogicManager.I.OnLevelStart();

			Player.I.Save();
		}

		/// <summary>
		/// Clear all data related to the level
		/// </summary>
		void ClearLevel()
		{
			// Resets the player's per-level values and empties the managers that LoadLevel
			// refills.
			Player.I.ResourcesHave.Clear();
			Player.I.FiremanReseved = 0;
			Player.I.snow = 0;
			Player.I.OneBrainIsContain = false;

			TaskManager.I.ClearAll();
			EnvironmentManager.I.ClearAll();
			PathGraph.I.ClearAll();
			ObjectsManager.I.ClearAll();

			EnemyManager.I.ClearAll();
		}

		/// <summary>
		/// Set common game parameters
		/// </summary>
		void InitStartParameters()
		{
			// Copies only the four resource amounts and snow; the people and building counts stay
			// in levelData.
			ResourcesAmount newResources = new ResourcesAmount();

			Player.I.snow = levelData.start_condition.snow;
			
			newResources.food = levelData.start_condition.food;
			newResources.wood = levelData.start_condition.wood;
			newResources.stone = levelData.start_condition.stone;
			newResources.gem = levelData.start_condition.gem;
			
			Player.I.AddResources(newResources, null);
		}

		/// <summary>
		/// Check is that type building present on the map
		/// </summary>
		/// <param name="objType">Object type</param>
		public bool IsBuildingPresent(ObjectType objType)
		{
			// Example: with house01 = 2, Obj_House01 and Obj_House02 return true and Obj_House03
			// returns false. Types not listed here fall through to false.
			switch (objType)
			{
				case ObjectType.Obj_House01:
					return levelData.start_condition.house01 >= 1;
				case ObjectType.Obj_House02:
					return levelData.start_condition.house01 >= 2;
				case ObjectType.Obj_House03:
					return levelData.start_condition.house01 >= 3;
					
				case ObjectType.Obj_Mill01:
					return levelData.start_condition.mill01 >= 1;
				case ObjectType.Obj_Mill02:
					return levelData.start_condition.mill01 >= 2;
				case ObjectType.Obj_Mill03:
					return levelData.start_condition.mill01 >= 3;
					
				case ObjectType.Obj_Sawmill01:
					return levelData.start_condition.sawmill01 >= 1;
				case ObjectType.Obj_Sawmill02:
					return levelData.start_condition.sawmill01 >= 2;
				case ObjectType.Obj_Sawmill03:
					return levelData.start_condition.sawmill01 >= 3;
					
				case ObjectType.Obj_Quarry01:
					return levelData.start_condition.quarry01 >= 1;
				case ObjectType.Obj_Quarry02:
					return levelData.start_condition.quarry01 >= 2;
				case ObjectType.Obj_Quarry03:
					return levelData.start_condition.quarry01 >= 3;

				case ObjectType.Obj_Mine01:
					return levelData.start_condition.mine01 >= 1;
				case ObjectType.Obj_Mine02:
					return levelData.start_condition.mine01 >= 2;
				case ObjectType.Obj_Mine03:
					return levelData.start_condition.mine01 >= 3;

				case ObjectType.Obj_FiremanHouse01:
					return levelData.start_condition.barracks01 >= 1;
				case ObjectType.Obj_FiremanHouse02:
					return levelData.start_condition.barracks01 >= 2;
				case ObjectType.Obj_FiremanHouse03:
					return levelData.start_condition.barracks01 >= 3;
					
				case ObjectType.Obj_WizardHouse01:
					return levelData.start_condition.magichouse01 >= 1;
				case ObjectType.Obj_WizardHouse02:
					return levelData.start_condition.magichouse01 >= 2;
				case ObjectType.Obj_WizardHouse03:
					return levelData.start_condition.magichouse01 >= 3;
					
				case ObjectType.Obj_HumoristHouse01:
					return levelData.start_condition.humoristhouse01 >= 1;
				case ObjectType.Obj_HumoristHouse02:
					return levelData.start_condition.humoristhouse01 >= 2;
				case ObjectType.Obj_HumoristHouse03:
					return levelData.start_condition.humoristhouse01 >= 3;
			}
			return false;
		}
	}
}
