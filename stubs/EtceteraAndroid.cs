// Stand-in for the EtceteraAndroid plug-in's calls in src/. Not the plug-in: the gallery is a
// folder under Application.persistentDataPath, one subfolder for each album.
using System.IO;
using UnityEngine;

public class EtceteraAndroid
{
	// The device's speech engine: there is nothing to set up here.
	public static void initTTS() { }

	public static bool saveImageToGallery(string path, string album)
	{
		string folder = Path.Combine(Application.persistentDataPath, album.Trim('/'));
		Directory.CreateDirectory(folder);
		string copy = Path.Combine(folder, Path.GetFileName(path));
		File.Copy(path, copy, true);
		return File.Exists(copy);
	}
}
