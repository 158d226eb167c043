/*
 * Saves game state as XML in the persistent data path: GameInfoSerialize reads its gameInfo object
 * when it wakes and writes it on application quit, and ScoreInfo stores one score per name through
 * Serialization, replacing it only when not beaten.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

public class GameInfoSerialize : MonoBehaviour {
	public string fileName = "lastGameInfo.xml";

	protected virtual void Awake() { read(); }
	
	/// <summary>
	/// If a game is running, saveToMemory writes first, then the file is written again.
	/// </summary>
	void OnApplicationQuit() { 

		if (App.singleton.isPlaying) {
			saveToMemory();
		}

		write();

	}

	public string getFileName() {
		return Application.persistentDataPath + "/" + fileName;
	}

	void write() {
		object ins = gameInfo;
		if (ins == null) { return; }

		FileStream stream = new FileStream(getFileName(), FileMode.Create);
		try {
			XmlSerializer serializer = new XmlSerializer(ins.GetType());
			serializer.Serialize(stream, ins);
		} catch (SerializationException ex) {
			MonoBehaviour.print("Failed to serialize. Reason: " + ex.Message);
			throw;
		} finally {
			stream.Close();
		}
	}
	
	/// <summary>
	/// The serializer type comes from the current gameInfo, so an override must supply an object
	/// before Awake; any read failure deletes the file.
	/// </summary>
	void read() {
		if (!File.Exists(getFileName())) { return; }
			
		FileStream stream = new FileStream(getFileName(), FileMode.Open);
		try {
			XmlSerializer serializer = new XmlSerializer(gameInfo.GetType());
			
			gameInfo = serializer.Deserialize(stream);
		} catch (SerializationException ex) {
			MonoBehaviour.print("Failed to deserialize. Reason: " + ex.Message);
			stream.Close();
			File.Delete(getFileName());
		} catch (Exception ex) {
			MonoBehaviour.print("Failed to deserialize. Reason: " + ex.Message);
			stream.Close();
			File.Delete(getFileName());
		} finally {
			stream.Close();
		}
	}

	public virtual void saveToMemory() { write(); }

	public virtual void readFromMemory() { }

	public virtual object gameInfo {
		get; set;
	}

	/// <summary>
	/// The base getter always throws, so callers depend on an override.
	/// </summary>
	public virtual bool hasSaveGameInfo {
		get { throw new System.Exception(); }
	}


}

public class ScoreInfo {
	public int score = 0;

	public ScoreInfo() { }

	public ScoreInfo(int s) { score = s; }

	public virtual int getScore() {
		return score;
	}

	/// <summary>
	/// Keeps a stored score that is strictly higher; ties and lower stored scores are replaced.
	/// </summary>
	public ScoreInfo save(string name) {
		ScoreInfo oldInfo = Serialization.read<ScoreInfo>(name);
		if (oldInfo != null && oldInfo.getScore() > getScore()) {
			return this;
		} 
		Serialization.save<ScoreInfo>(name, this);
		return this;
	}

	public ScoreInfo read(string name) {
		Serialization.read<ScoreInfo>(name, this);
		return this;
	}

	public override string ToString() {
		return base.ToString() + " score=" + score;
	}
}
