using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

/// <summary>
/// Reads the news feed at feedURL, counts the entries not read yet and sends "unreadNewsLoaded" with
/// that count. The ids of the entries read are kept in the player prefs.
/// </summary>
public class RSSLoader : MonoBehaviour
{
	public string feedURL;

	const string READ_KEY = "news_read";
	List<string> _entries = new List<string>();

	void Start()
	{
		_entries = LoadEntries();
		List<string> read = ReadEntries();
		int unread = 0;
		foreach (string id in _entries)
		{
			if (!read.Contains(id)) unread++;
		}
		Messenger<int>.Invoke("unreadNewsLoaded", unread);
	}

	// A file URL or path. Each item's guid, else its link, else its title; none when the feed can't be read.
	List<string> LoadEntries()
	{
		List<string> ids = new List<string>();
		try
		{
			string text = File.ReadAllText(feedURL.StartsWith("file:") ? new System.Uri(feedURL).LocalPath : feedURL);
			foreach (XElement item in XDocument.Parse(text).Descendants("item"))
			{
				string id = (string)item.Element("guid") ?? (string)item.Element("link") ?? (string)item.Element("title");
				if (id != null) ids.Add(id.Trim());
			}
		}
		catch (System.Exception e)
		{
			Debug.Log("news feed not loaded: " + e.Message);
		}
		return ids;
	}

	List<string> ReadEntries()
	{
		return new List<string>(PlayerPrefs.GetString(READ_KEY, "").Split('\n'));
	}

	public void CommitEntriesAsRead()
	{
		List<string> read = ReadEntries();
		foreach (string id in _entries)
		{
			if (!read.Contains(id)) read.Add(id);
		}
		PlayerPrefs.SetString(READ_KEY, string.Join("\n", read.ToArray()).Trim('\n'));
	}
}
