/*
 * Holds the in-session player state and exposes the saved profile of the selected player. Most
 * properties read or write PlayerProfile.I.data, or its ids entry keyed by selectedId. The single
 * static instance reloads the profile when it is built. It also starts an asynchronous read of the
 * meta buildings config into MetaBuildingsData. Resources and the star count of the level in play
 * live only in this object. SaveLevelData and Save write profile changes to disk. Per-player
 * properties index ids by selectedId directly, so they throw unless a selected id that exists in
 * ids is set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;

namespace TimeManagerEngine {
using UnityEngine;
using UnityEngine.Networking;
using JsonUtility = UnityEngine.JsonUtility;

public class Player {
	public const int MAX_IDS = 3;
    public const int MIN_LEVEL = 1;
	public const int MAX_LEVEL = 60;
	public const int MAX_STARS = 3;
	public const int MAX_COMICS = 9;

	/// <summary>
	/// AddPlayer unlocks level indices below level_world1, that is levels 1 to 10, for a new
	/// player.
	/// </summary>
	public const int level_world1 = 10;
	public const int level_world2 = 20;
	public const int level_world3 = 39;
	public const int level_world4 = 50;
	public const int level_world5 = 60;

	/// <summary>
	/// Created during type initialization, so the constructor and its Load run once per run of the
	/// app.
	/// </summary>
	private static Player instance = new Player();

	/// <summary>
	/// Resources of the current play session; they are kept in memory only and are not part of what
	/// Save writes.
	/// </summary>
	private ResourcesAmount resourcesHave = new ResourcesAmount();
	public int currStarsAmount;
	int firemanReserved;
	public int snow = 0;
	private string nextScene = "Game_temp";

    [HideInInspector]
    public bool OneBrainIsContain = false;

	public GameMode SelectedGameMode;

	public string NextScene {
		get { return nextScene; }
		set { nextScene = value; }
	}

	public MetaBuildingsData MetaBuildingsData = new MetaBuildingsData();

	public event Action<ResourcesAmount> event_resourcesAmountChanged;
	public event Action<bool> event_tutorialSkippedChanged;
	public event Action<string> event_selectedIdChanged;
	public event Action event_sound_volume_changed;
	public event Action event_music_volume_changed;
	public event Action event_tutorial_enabled_changed;

#region Initialization
	/// <summary>
	/// Private, so the static instance is the only one; loading here means the profile is in place
	/// and the config request has started before any property is read.
	/// </summary>
	private Player() {
		Load();
	}

	public static Player Instance {
		get { return instance; }
	}

	public static Player I
	{
		get { return instance; }
	}

	/// <summary>
	/// Returns the live dictionary held by the profile, so writes to its entries change the data
	/// that Save later persists.
	/// </summary>
	private Dictionary<string, PlayerData> currentIDS() {
		return PlayerProfile.I.data.ids;
	}
		

	public void SaveLevelData() {
		Dictionary<string, PlayerData> ids = currentIDS();

		// Stars are kept at index currentLevel - 1 and only ever raised. With currentLevel 5 and
		// currStarsAmount 2, a stored -1 (never played) becomes 2, while a stored 3 stays 3. The
		// profile is saved either way.
		if (ids[PlayerProfile.I.data.selectedId].levelStars[ids[PlayerProfile.I.data.selectedId].currentLevel - 1] < currStarsAmount) {
			ids[PlayerProfile.I.data.selectedId].levelStars[ids[PlayerProfile.I.data.selectedId].currentLevel - 1] = currStarsAmount;
		}

		Save();
	}

		public bool HaveProfiles() {
			return PlayerProfile.I.data.ids != null && PlayerProfile.I.data.ids.Count > 0;
		}

    #endregion

    #region Properties

		public ResourcesAmount ResourcesHave {
			get { return resourcesHave; }
			set { resourcesHave = value; }
		}

		public int FiremanReseved {
			get { return firemanReserved; }
			set { firemanReserved = value; }
		}

		/// <summary>
		/// Unmuting sets 100, not the volume from before muting; both setters go through the volume
		/// properties, so the change event fires.
		/// </summary>
		public bool IsMuteMusic {
			get { return PlayerProfile.I.data.musicVolume == 0; }
			set { MusicVolume = value ? 0 : 100; }
		}

		public bool IsMuteSound {
			get { return PlayerProfile.I.data.soundVolume == 0; }
			set { SoundVolume = value ? 0 : 100; }
		}

		/// <summary>
		/// Values are clamped to 0..100, so 150 stores 100. Listeners are notified even when the
		/// value did not change, and nothing is saved here.
		/// </summary>
		public int MusicVolume {
			get { return PlayerProfile.I.data.musicVolume; }
			set {
				PlayerProfile.I.data.musicVolume = Mathf.Clamp(value, 0, 100);
				if(event_music_volume_changed != null)
					event_music_volume_changed();
			}
		}

		public int SoundVolume {
			get { return PlayerProfile.I.data.soundVolume; }
			set {
				PlayerProfile.I.data.soundVolume = Mathf.Clamp(value, 0, 100);
				if(event_sound_volume_changed != null)
					event_sound_volume_changed();
			}
		}

		public int CurrentLevel {
			get { return currentIDS()[PlayerProfile.I.data.selectedId].currentLevel; }
			// The stored level is clamped to MIN_LEVEL..MAX_LEVEL, but the raw value goes on to
			// MaxAvailableLevel, which clamps on its own. Setting 70 stores 60 for both; setting 0
			// stores 1 and leaves the maximum at least 1.
			set {
				var ids = currentIDS();
                ids[PlayerProfile.I.data.selectedId].currentLevel = value;

				if (ids[PlayerProfile.I.data.selectedId].currentLevel < MIN_LEVEL) {
					ids[PlayerProfile.I.data.selectedId].currentLevel = MIN_LEVEL;
				}
				if (ids[PlayerProfile.I.data.selectedId].currentLevel > MAX_LEVEL) {
					ids[PlayerProfile.I.data.selectedId].currentLevel = MAX_LEVEL;
				}

				MaxAvailableLevel = value;
			}
		}

		public bool HigthComplexity {
			get { return PlayerProfile.I.data.higthComplexity; }
			set {
				PlayerProfile.I.data.higthComplexity = value;
			}
		}

		public int MaxAvailableLevel {
			get { return currentIDS()[PlayerProfile.I.data.selectedId].maxAvailableLevel; }
			set {
				var ids = currentIDS();
				// Only ever raises the stored maximum, then clamps it into 1..60, so setting a
				// lower level never locks later ones again.
				if (value > ids[PlayerProfile.I.data.selectedId].maxAvailableLevel)
				{
					ids[PlayerProfile.I.data.selectedId].maxAvailableLevel = value;
				}

				if (ids[PlayerProfile.I.data.selectedId].maxAvailableLevel < MIN_LEVEL)
				{
					ids[PlayerProfile.I.data.selectedId].maxAvailableLevel = MIN_LEVEL;
				}

				if (ids[PlayerProfile.I.data.selectedId].maxAvailableLevel > MAX_LEVEL)
				{
					ids[PlayerProfile.I.data.selectedId].maxAvailableLevel = MAX_LEVEL;
				}

			}
		}

		public bool Fullscreen
		{
			get { return PlayerProfile.I.data.fullscreen; }
			set
			{
				// Ignored on Android and iOS, where the stored flag is left as is. Fullscreen
				// takes the last entry of Screen.resolutions; windowed mode uses a fixed 1280 by
				// 800. Load assigns this property from the stored value, so the resolution is
				// applied at startup.
				if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
				{
					PlayerProfile.I.data.fullscreen = value;

					if (PlayerProfile.I.data.fullscreen)
					{

						Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length - 1].width, Screen.resolutions[Screen.resolutions.Length - 1].height, true);
					}
					else
					{
						Screen.SetResolution(1280, 800, false);
					}


				}
			}
		}

		public bool SystemCursor
		{
			get { return PlayerProfile.I.data.systemCursor; }
			set
			{
				// Stored only on desktop platforms; nothing here applies the cursor setting.
				if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
				{
					PlayerProfile.I.data.systemCursor = value;
				}
			}
		}

        public int[] achievements
        {
            get { return PlayerProfile.I.data.ids[PlayerProfile.I.data.selectedId].achievements; }
        }

        public AchievementType[] collectedAchievements
        {
            get { return new AchievementType[0]; }
        }


        public int[] levelStars
		{
			get { return currentIDS()[PlayerProfile.I.data.selectedId].levelStars; }
		}

		public int[] levelUnlock {
			get { return currentIDS()[PlayerProfile.I.data.selectedId].levelUnlock; }
		}

		public bool isGameBought {
			get { return PlayerProfile.I.data.ids[PlayerProfile.I.data.selectedId].isGameBought; }
			set { PlayerProfile.I.data.ids[PlayerProfile.I.data.selectedId].isGameBought = value; }
		}

		public int[] comicsShowed {
			get { return currentIDS()[PlayerProfile.I.data.selectedId].comicsShowed; }
		}

		public ICollection<string> Ids {
			get { return currentIDS().Keys; }
		}

		public bool TutorialEnabled {
			get{ return PlayerProfile.I.data.ids[PlayerProfile.I.data.selectedId].tutorialEnabled; }
			set { 
				PlayerProfile.I.data.ids[PlayerProfile.I.data.selectedId].tutorialEnabled = value;

				if(event_tutorial_enabled_changed != null)
					event_tutorial_enabled_changed();
			}
		}

		public string SelectedId {
			get {
				var ids = currentIDS();
                // Repairs a null or unknown selection by picking the last key of ids and writing
                // it back. With no profiles, the stored value, which may be empty or null, is
                // returned unchanged.
                if (PlayerProfile.I.data.selectedId == null || !ids.ContainsKey(PlayerProfile.I.data.selectedId)) {
                    if(ids.Count != 0) {
					    PlayerProfile.I.data.selectedId = ids.Keys.LastOrDefault();
                    }
				}

				return PlayerProfile.I.data.selectedId;
			}
			set {
				// The setter does not check that the name exists in ids, and listeners receive the
				// raw value.
				PlayerProfile.I.data.selectedId = value;
				if(event_selectedIdChanged != null)
					event_selectedIdChanged(value);
			}
		}

		public int CurrentEngineersBuilding
		{
			get { return currentIDS()[PlayerProfile.I.data.selectedId].EngineersBuilding; }
			set { currentIDS()[PlayerProfile.I.data.selectedId].EngineersBuilding = value; }
		}

		public int CurrentResearchersBuilding
		{
			get { return currentIDS()[PlayerProfile.I.data.selectedId].ResearchersBuilding; }
			set { currentIDS()[PlayerProfile.I.data.selectedId].ResearchersBuilding = value; }
		}

		public int CurrentRoadMastersBuilding
		{
			get { return currentIDS()[PlayerProfile.I.data.selectedId].RoadMastersBuilding; }
			set { currentIDS()[PlayerProfile.I.data.selectedId].RoadMastersBuilding = value; }
		}

		public int CurrentMetaCoins
		{
			get { return currentIDS()[PlayerProfile.I.data.selectedId].MetaCoins; }
			set { currentIDS()[PlayerProfile.I.data.selectedId].MetaCoins = value; }
		}
    #endregion

    #region ResourcesManaging
		public void AddResources(ResourcesAmount resources, BaseMapObject obj = null) {
			// A null object maps to Vector3.zero, which the overload below treats as no effect; an
			// object standing exactly at the origin also gets no effect.
			AddResources(resources, obj == null ? Vector3.zero : obj.transform.position);
		}

		public void AddResources(ResourcesAmount resources, Vector3 effPos) {
			resourcesHave.AddResources(resources);

			if(event_resourcesAmountChanged != null)
				event_resourcesAmountChanged(resourcesHave);

			if(effPos != Vector3.zero)
				wqLocalSingletonBehaviour<EffectManager>.I.CreateEffect(EffectType.kEffect_ResourceGroup, false).gameObject.GetComponent<EffectResourcesGroup>().Play(resources, effPos, EffectType.kEffect_FlyUpResurces);
		}

		public bool DecreaseResources(ResourcesAmount resourcesToDecrease, BaseMapObject obj = null) {
			return DecreaseResources(resourcesToDecrease, obj == null ? Vector3.zero : obj.transform.position);
		}

		public bool DecreaseResources(ResourcesAmount resourcesToDecrease, Vector3 effPos) {
            // The result of ResourcesAmount.DecreaseResources is returned as is. When it reports
            // false, every resource index below Res_MaxIndex is raised to at least zero, so no
            // amount is left negative after a failed decrease.
            bool ret = resourcesHave.DecreaseResources(resourcesToDecrease, true);
			if(ret == false)
			{
				for(int t = 0; t < (int)ResourceType.Res_MaxIndex; t++)
				{
					resourcesHave[t] = Mathf.Max(0, resourcesHave[t]);
				}
			}
			
			// The change event and the effect run whether or not the decrease succeeded.
			if(event_resourcesAmountChanged != null)
				event_resourcesAmountChanged(resourcesHave);

			if(effPos != Vector3.zero)
				wqLocalSingletonBehaviour<EffectManager>.I.CreateEffect(EffectType.kEffect_ResourceGroup, false).gameObject.GetComponent<EffectResourcesGroup>().Play(resourcesToDecrease, effPos, EffectType.kEffect_FallDownResource);


			return ret;
		}
    #endregion

    #region Save-Load
		public void Load() {
			// Reads the profile from disk again, after the PlayerProfile constructor has already
			// loaded it once, and reapplies the fullscreen setting.
			PlayerProfile.I.Load();
			Fullscreen = PlayerProfile.I.data.fullscreen;

			string filePath = Path.Combine(Application.streamingAssetsPath, "Config/MetaBuildingsConfig.json");

			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (!filePath.Contains("://"))
				{
					filePath = "file://" + filePath;
				}
			}
			// Response takes a string, so the text overload is chosen. MetaBuildingsData keeps its
			// default instance until the request completes, and keeps it when the request fails.
			CreateGetRequest(
				filePath,
				Response,
				ErrorRequest
			);
		}

		public void Save() {
			PlayerProfile.I.Save();
		}
		#endregion

		/// <summary>
		/// Builds two records with the same starting state, one for ids and one for easy, under the
		/// same name. Every level has -1 stars (unplayed), and levels 1 to 10 are unlocked. No
		/// comics are shown yet, the tutorial is on, and the current and maximum level are both 1.
		/// </summary>
		public void AddPlayer(string name) {
			uint i = 0;

			PlayerData data = new PlayerData();
			data.levelStars = new int[MAX_LEVEL];
			for (i = 0; i< MAX_LEVEL; i++) {
				data.levelStars[i] = -1;
			}
			data.levelUnlock = new int[MAX_LEVEL];
			for (i = 0; i < MAX_LEVEL; i++) {
				if (i < level_world1) {
					data.levelUnlock[i] = 1;
				} else {
					data.levelUnlock[i] = 0;
				}
			}
            data.achievements = new int[15];
            for (i = 0; i < 14; i++)
            {
                data.achievements[i] = 0;
			}
			data.comicsShowed = new int[MAX_COMICS];
			for(i = 0; i < MAX_COMICS; i++) {
				data.comicsShowed[i] = 0;
			}

			data.isGameBought = false;
			data.tutorialEnabled = true;
			data.currentLevel = MIN_LEVEL;
			data.maxAvailableLevel = MIN_LEVEL;

			i = 0;
			PlayerData easyData = new PlayerData();
			easyData.levelStars = new int[MAX_LEVEL];
			for (i = 0; i< MAX_LEVEL; i++) {
				easyData.levelStars[i] = -1;
			}
			easyData.levelUnlock = new int[MAX_LEVEL];
			for (i = 0; i < MAX_LEVEL; i++) {
				if (i < level_world1) {
					easyData.levelUnlock[i] = 1;
				} else {
					easyData.levelUnlock[i] = 0;
				}
			}
            easyData.achievements = new int[15];
            for (i = 0; i < 14; i++)
            {
                easyData.achievements[i] = 0;
			}
			easyData.comicsShowed = new int[MAX_COMICS];
			for(i = 0; i < MAX_COMICS; i++) {
				easyData.comicsShowed[i] = 0;
			}

			easyData.isGameBought = false;
			easyData.tutorialEnabled = true;
			easyData.currentLevel = MIN_LEVEL;
			easyData.maxAvailableLevel = MIN_LEVEL;

			// Dictionary.Add throws on a name already present, before any selection or saving
			// takes place.
			PlayerProfile.I.data.ids.Add(name, data);
			if(PlayerProfile.I.data.easy == null) {
				PlayerProfile.I.data.easy = new Dictionary<string, PlayerData>();
			}
			PlayerProfile.I.data.easy.Add(name, easyData);

			// Selecting raises event_selectedIdChanged before the save; the meta buildings config
			// is then fetched again, replacing MetaBuildingsData when it arrives.
			SelectedId = name;
			Save();

			string filePath = Path.Combine(Application.streamingAssetsPath, "Config/MetaBuildingsConfig.json");
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (!filePath.Contains("://"))
				{
					filePath = "file://" + filePath;
				}
			}
			CreateGetRequest(
				filePath,
				Response,
				ErrorRequest
			);
		}

		public void DeletePlayer() {
			// Removes the selected name from both dictionaries. Each SelectedId assignment raises
			// event_selectedIdChanged. The second assignment decides the result, taking the last
			// key of easy, or null when easy is empty. Nothing is saved here.
			PlayerProfile.I.data.ids.Remove(PlayerProfile.I.data.selectedId);
			PlayerProfile.I.data.easy.Remove(PlayerProfile.I.data.selectedId);

			SelectedId = PlayerProfile.I.data.ids.Keys.LastOrDefault();
			SelectedId = PlayerProfile.I.data.easy.Keys.LastOrDefault();
		}

		public void SelectPlayer(string name) {
			SelectedId = name;
		}

		public void ChangeGameMode(GameMode gameMode)
		{
			// The mode is kept both on this object and in the profile, and is saved at once.
			SelectedGameMode = gameMode;
			PlayerProfile.I.data.SelectedGameMode = SelectedGameMode;
			Save();
		}

#region Internal methods

	protected void CreateGetRequest (string requestUrl, Action<byte[]> response, Action<string> errorResponse)
	{
		try
		{
			UnityWebRequest www = UnityWebRequest.Get(requestUrl);
			www.timeout = 60;
			www.SendWebRequest().completed += (asyncOperation) =>
			{
				if (www.isNetworkError || www.isHttpError)
				{
					if (!String.IsNullOrEmpty(www.downloadHandler.text))
						errorResponse?.Invoke(www.downloadHandler.text);
					else if (!String.IsNullOrEmpty(www.error))
					{
						errorResponse?.Invoke(www.error);
					}
				}
				else
				{
					response?.Invoke(www.downloadHandler.data);
				}

				// The request is disposed only after the callbacks have run.
				www.Dispose();
				www = null;
			};
		}
		catch (Exception ex)
		{
			// Only exceptions raised while creating or starting the request arrive here; ones
			// thrown inside the completion handler do not.
			errorResponse?.Invoke("Request error: " + ex.Message + " " + ex.StackTrace);
		}
	}

		/// <summary>
		/// Same flow as the byte overload, but hands the body over as text; Load and AddPlayer use
		/// this one.
		/// </summary>
		protected void CreateGetRequest(string requestUrl, Action<string> response, Action<string> errorResponse)
		{
			try
			{
				UnityWebRequest www = UnityWebRequest.Get(requestUrl);
				www.timeout = 60;
				www.SendWebRequest().completed += (asyncOperation) =>
				{
					if (www.isNetworkError || www.isHttpError)
					{
						if (!String.IsNullOrEmpty(www.downloadHandler.text))
							errorResponse?.Invoke(www.downloadHandler.text);
						else if (!String.IsNullOrEmpty(www.error))
						{
							errorResponse?.Invoke(www.error);
						}
					}
					else
					{
						response?.Invoke(www.downloadHandler.text);
					}

					www.Dispose();
					www = null;
				};
			}
			catch (Exception ex)
			{
				errorResponse?.Invoke("Request error: " + ex.Message + " " + ex.StackTrace);
			}
		}

		void Response(string s)
		{
			// Replaces MetaBuildingsData with a new object parsed by Unity's JsonUtility, so code
			// holding the earlier instance keeps the old values.
			MetaBuildingsData = JsonUtility.FromJson<MetaBuildingsData>(s);
		}

		void ErrorRequest(string obj)
		{
		}

    #endregion
}
}
