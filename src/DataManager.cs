using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps gameData in an XML file in Application.persistentDataPath, which a user can read and
/// edit. Where there is none, a new game starts.
/// </summary>
public class DataManager : Singleton<DataManager> {

	public GameData gameData;

	private static XmlSerializer serializer = new XmlSerializer(typeof(GameData));

	private static string FilePath {
		get { return Path.Combine(Application.persistentDataPath, "gameData.xml"); }
	}

	public DataManager() {
		if (File.Exists(FilePath)) {
			using (FileStream stream = File.OpenRead(FilePath))
				gameData = (GameData)serializer.Deserialize(stream);
		} else {
			gameData = new GameData();
		}
	}

	public void SaveData() {
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(FilePath))
			serializer.Serialize(stream, gameData);
	}
}
