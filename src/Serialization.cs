/*
 * Stores objects as XML files named name plus ".xml" in the persistent data folder. A missing file
 * reads as the type's default. An unreadable file is logged, deleted and also read as the default,
 * so a bad save falls back to a fresh state. Save failures are logged and rethrown.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class Serialization
{
	public static bool read< T >(string name, T data)
	{
		// Missing or unreadable data returns false and leaves data untouched; otherwise the stored
		// fields are copied onto it.
		T fromFile = read< T >(name);
		if(fromFile == null)
		{
			return false;
		}
		ObjectCopier.copyField<T>(fromFile, data);
		return true;
	}
	
	public static bool isExist(string name)
	{
		string fullPath = path + name + ".xml";
		if(File.Exists(fullPath) == false)
		{
			return false;
		}
		return true;
	}

	public static T read< T >(string name)
	{
		string fullPath = path + name + ".xml";
		if(File.Exists(fullPath) == false)
		{
			return default(T);
		}
		
		FileStream input = new FileStream(fullPath, FileMode.Open);
		try
		{
			XmlSerializer ser = new XmlSerializer(typeof(T));
			return (T)ser.Deserialize(input);
		}
		catch (System.Runtime.Serialization.SerializationException e)
		{
			Debug.LogWarning("Failed to deserialize. Reason: " + e.Message);
			input.Close();
			File.Delete(fullPath);
			return default(T);
		}
		catch(System.Exception e)
		{
			Debug.LogWarning("Failed to deserialize. Reason: " + e.Message);
			input.Close();
			File.Delete(fullPath);
			return default(T);
		}
		finally
		{
			input.Close();
		}
	}
	
	static string path
	{
		get { return Application.persistentDataPath + "/"; }
	}
	
	public static void save< T >(string name, T data)
	{ 
		string fullPath = path + name + ".xml";
		// FileMode.Create replaces any existing file.
		FileStream output = new FileStream(fullPath, FileMode.Create);
		try
		{
			XmlSerializer ser = new XmlSerializer(typeof(T));
			ser.Serialize(output, data);
		}
		catch (System.Runtime.Serialization.SerializationException e)
		{
			Debug.LogWarning("Failed to serialize. Reason: " + e.Message);
			output.Close();
			throw;
		}
		catch(System.Exception e)
		{
			Debug.LogWarning("Failed to serialize. Reason: " + e.Message);
			output.Close();
			throw;
		}
		finally
		{
			output.Close();
		}
	}
	
	/// <summary>
	/// 删除指的文件
	/// </summary>
	/// <param name='name'>
	/// Name of File.
	/// </param>
	public static void DeleteFile(string name)
	{
		// File.Delete does nothing when the file is absent, so deleting twice does not throw.
		File.Delete(path+name+".xml");
	}
}
