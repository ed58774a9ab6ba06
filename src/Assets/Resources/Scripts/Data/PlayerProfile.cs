/*
 * Loads and saves the whole game profile, a GameData object, with BinaryFormatter in the
 * persistent data folder. It is kept in one static instance, which loads it when built.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace TimeManagerEngine {
public class PlayerProfile {
	public GameData data;
	private static PlayerProfile instance = new PlayerProfile();

	public static PlayerProfile Instance {
		get { return instance; }
	}

	public static PlayerProfile I
	{
		get { return instance; }
	}

	private PlayerProfile() {
		Load();
	}

	public void Load() {
		// A file that fails to deserialize, or that does not hold a GameData, falls through to
		// fresh defaults. Other exceptions propagate, and the stream is closed in every case.
		if (File.Exists(Application.persistentDataPath + "/player_config_v1.dat")) {
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open (Application.persistentDataPath + "/player_config_v1.dat", FileMode.Open);
			try {
				data = (GameData)bf.Deserialize(file);
				return;
			} catch (System.Exception e) when (e is System.Runtime.Serialization.SerializationException || e is System.InvalidCastException) {
			} finally {
				file.Close();
			}
		}
		data = new GameData();
		data.musicVolume = 50;
		data.soundVolume = 50;
		data.fullscreen = true;
		data.selectedId = "";
		data.isBannerEnabled = true;
		data.ids = new System.Collections.Generic.Dictionary<string, PlayerData>();
		data.easy = new System.Collections.Generic.Dictionary<string, PlayerData>();
	}

	public void Save() {
		BinaryFormatter bf = new BinaryFormatter();
		string path = Application.persistentDataPath + "/player_config_v1.dat";
		// The data is written to a .tmp file first and then moved over the old save, so a failed
		// serialize leaves the earlier save intact.
		FileStream file = File.Create(path + ".tmp");
		try {
			bf.Serialize(file, data);
		} finally {
			file.Close();
		}
		File.Move(path + ".tmp", path, true);

	}
}
}
