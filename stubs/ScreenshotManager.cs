// Stand-in for the native screenshot plug-in, which is not here: it takes a texture of the screen's
// size and saves a blank placeholder file into a folder named for the album.
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static event System.Action<Texture2D> OnScreenshotTaken;
	public static event System.Action<string> OnScreenshotSaved;

	public static void SaveScreenshot(string fileName, string albumName, string fileType, Rect screenArea)
	{
		OnScreenshotTaken(new Texture2D(Screen.width, Screen.height));
		Directory.CreateDirectory(albumName);
		string path = Path.Combine(albumName, fileName + "." + fileType);
		File.WriteAllBytes(path, new byte[0]);
		OnScreenshotSaved(path);
	}
}
