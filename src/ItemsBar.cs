/*
 * Persists scores: LeaderboardInfo entries are saved one per name through Serialization, keeping
 * the higher score. Leaderboards keeps a list of at most maxCount entries sorted highest first,
 * loads it lazily from an XML file in the persistent data path, writes it back after each
 * insertion, and fills an ItemsBar3d with one prefab instance per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[Serializable]
public class LeaderboardInfo : ScoreInfo
{
	public string name;
	public string scoreStr;
	[NonSerialized]
	public bool isAddToLeaderboaed = true;
	public string sceneName = string.Empty;
	public LeaderboardInfo(string n, int s, string str, bool addToLeaderboaed=true, string scene_name="") { 
		name = n; 
		score = s; 
		scoreStr = str; 
		isAddToLeaderboaed = addToLeaderboaed;
		sceneName = scene_name;
	}

	public LeaderboardInfo() { }

	/// <summary>
	/// The prefab needs children named name and score, each with a TextMesh.
	/// </summary>
	public virtual void initLeaderboardUI(GameObject go) {
		go.transform.Find("name").GetComponent<TextMesh>().text = name;
		go.transform.Find("score").GetComponent<TextMesh>().text = scoreStr;
	}

	/// <summary>
	/// An empty name falls back to sceneName; a stored entry with a strictly higher score is kept,
	/// so ties are overwritten.
	/// </summary>
	public LeaderboardInfo save(string name=""){
		if (name == string.Empty) {
			name = sceneName;
		}
		LeaderboardInfo oldInfo = Serialization.read<LeaderboardInfo>(name);
		if (oldInfo != null && oldInfo.getScore() > getScore()) {
			return this;
		} 
		Serialization.save<LeaderboardInfo>(name, this);
		return this;
	}

	public LeaderboardInfo read(string name) {
		Serialization.read<LeaderboardInfo>(name, this);
		return this;
	}
}

public class Leaderboards : MonoBehaviour {
	public ItemsBar3d itemsBar;
	public GameObject leaderboardPrefab;

	public int maxCount = 24;

	public string fileName = "leaderboards.xml";
	protected List<LeaderboardInfo> _scoreInfos = new List<LeaderboardInfo>();

	/// <summary>
	/// An empty list triggers a file read on each access until entries exist.
	/// </summary>
	public List<LeaderboardInfo> scoreInfos {
		get { 
			if (_scoreInfos == null || _scoreInfos.Count == 0) {
				readLeaderboard();
			}
			return _scoreInfos; 
		}
	}

	public LeaderboardInfo highLeader {
		get {
			if (scoreInfos == null || scoreInfos.Count == 0) {
				return null;
			}
			return scoreInfos[scoreInfos.Count - 1];
		}
	}

	public string getFileName() {
		return Application.persistentDataPath + "/"+ fileName;
	}

	void Awake() {
		if (itemsBar == null) { itemsBar = GetComponentInChildren<ItemsBar3d>(); }
		if (itemsBar == null) { throw new System.Exception(); }
	}

	public virtual void showLeaderboards() {
		GO.destroyChildren(itemsBar);
		// The rebuild runs through Invoke by method name, after the children are cleared.
		Invoke("_showLeaderboards", 0);
	}

	void _showLeaderboards() {
		int i = 0;
		foreach (LeaderboardInfo info in scoreInfos) {
			GameObject go = Instantiate(leaderboardPrefab) as GameObject;
			go.name += i++;

			info.initLeaderboardUI(go);
			itemsBar.addItem(go.transform);
		}
		itemsBar.updateItemsBar();
	}

	/// <summary>
	/// When the list is full, the lowest score is dropped unless it beats the new one: with a
	/// minimum of 50, a new 50 replaces it and a new 49 is discarded.
	/// </summary>
	public void addLeaderboard(LeaderboardInfo newl) {
		List<LeaderboardInfo> list = scoreInfos;
		if (list.Count == maxCount) {
			LeaderboardInfo minScoreInfo = null;
			foreach (LeaderboardInfo info in list) {
				if (minScoreInfo == null) {
					minScoreInfo = info;
				} else if (info.score < minScoreInfo.score) {
					minScoreInfo = info;
				}
			}

			if (minScoreInfo.score > newl.score) { return; }
			list.Remove(minScoreInfo);
		} else if (list.Count > maxCount) {
			throw new Exception("scoreInfos.Count > maxCount");
		}
		list.Add(newl);
		list.Sort(compare);
		saveLeaderboard();
	}

	/// <summary>
	/// Orders higher scores first, so index 0 is the best entry.
	/// </summary>
	static int compare(LeaderboardInfo x, LeaderboardInfo y) {
		if (x.score < y.score) { return 1; }
		else if (x.score > y.score) { return -1; }
		return 0;
	}

	public void saveLeaderboard() {
		List<LeaderboardInfo> ins = _scoreInfos;
		// An empty list is never written, so the file keeps its previous contents.
		if (ins != null && ins.Count > 0) {
			FileStream stream = new FileStream(getFileName(), FileMode.Create);
			try {
				XmlSerializer serializer = new XmlSerializer(_scoreInfos.GetType());
				serializer.Serialize(stream, ins);
			} catch (SerializationException ex) {
				print("Failed to serialize. Reason: " + ex.Message);
				throw;
			} finally {
				stream.Close();
			}
		}
	}
	
	/// <summary>
	/// A missing file leaves the list unchanged and a failed read deletes the file; after loading,
	/// entries are sorted and cut to maxCount.
	/// </summary>
	public void readLeaderboard() {
		if (!File.Exists(getFileName())) { return; }
		
		FileStream stream = new FileStream(getFileName(), FileMode.Open);
		try {
			XmlSerializer serializer = new XmlSerializer(_scoreInfos.GetType());
			_scoreInfos = (List<LeaderboardInfo>)serializer.Deserialize(stream);
		} catch (SerializationException ex) {
			print("Failed to deserialize. Reason: " + ex.Message);
			stream.Close();
			File.Delete(getFileName());
			return;
		} catch (Exception ex) {
			print("Failed to deserialize. Reason: " + ex.Message);
			stream.Close();
			File.Delete(getFileName());
		} finally {
			stream.Close();
		}
		_scoreInfos.Sort(compare);
		if (_scoreInfos.Count > maxCount) {
			_scoreInfos.RemoveRange(maxCount, _scoreInfos.Count - maxCount);
		}
	}

}
