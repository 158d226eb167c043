/*
 * Logs a single multi-line report of application, main camera and device details when the
 * component awakes. printOSInfo is public, so other code can produce the report again later.
 */
using UnityEngine;

public class PrintOSInfo : MonoBehaviour {
	
	/// <summary>
	/// Awake runs once when the component loads, even if the component is disabled, so each
	/// instance prints the report once at startup.
	/// </summary>
	void Awake(){
		printOSInfo();
	}
	
	/// <summary>
	/// Every value is read at call time, so a later call reflects changes such as the loaded level
	/// or targetFrameRate.
	/// </summary>
	public void printOSInfo(){
		// The values are built into one string, so the report lands as a single log entry through
		// print, which is MonoBehaviour's wrapper for Debug.Log. Blank lines split the report into
		// application, camera and SystemInfo groups. Camera.main is read four times, so in a scene
		// without a camera tagged MainCamera this throws and nothing is logged.
		print(
				"platform=" + Application.platform + 
				"\nisEditor=" + Application.isEditor +
				"\nisWebPlayer=" + Application.isWebPlayer +
				"\nisLoadingLevel=" + Application.isLoadingLevel +
				"\nabsoluteURL=" + Application.absoluteURL +
				"\ndataPath=" + Application.dataPath +
				"\npersistentDataPath=" + Application.persistentDataPath +
				"\ntemporaryCachePath=" + Application.temporaryCachePath +
				"\nlevelCount=" + Application.levelCount +
				"\nloadedLevel=" + Application.loadedLevel +
				"\nloadedLevelName=" + Application.loadedLevelName +
				"\nrunInBackground=" + Application.runInBackground +
				"\nsrcValue=" + Application.srcValue +
				"\nunityVersion=" + Application.unityVersion +
				"\nsystemLanguage=" + Application.systemLanguage +
				"\ntargetFrameRate=" + Application.targetFrameRate +
				"\nwebSecurityEnabled=" + Application.webSecurityEnabled +
				"\nwebSecurityHostUrl=" + Application.webSecurityHostUrl +
				
				"\n\nCamera.main.rect=" + Camera.main.rect +
				"\nCamera.main.pixelRect=" + Camera.main.pixelRect +
				"\nCamera.main.pixelWidth=" + Camera.main.pixelWidth +
				"\nCamera.main.pixelHeight=" + Camera.main.pixelHeight +
				
				"\n\nSystemInfo.deviceModel=" + SystemInfo.deviceModel +
				"\nSystemInfo.deviceName=" + SystemInfo.deviceName +
				"\nSystemInfo.deviceUniqueIdentifier=" + SystemInfo.deviceUniqueIdentifier +
				"\nSystemInfo.graphicsDeviceID=" + SystemInfo.graphicsDeviceID +
				"\nSystemInfo.graphicsDeviceName=" + SystemInfo.graphicsDeviceName +
				"\nSystemInfo.graphicsDeviceVendor=" + SystemInfo.graphicsDeviceVendor +
				"\nSystemInfo.graphicsDeviceVendorID=" + SystemInfo.graphicsDeviceVendorID +
				"\nSystemInfo.graphicsDeviceVersion=" + SystemInfo.graphicsDeviceVersion +
				"\nSystemInfo.graphicsMemorySize=" + SystemInfo.graphicsMemorySize +
				"\nSystemInfo.graphicsPixelFillrate=" + SystemInfo.graphicsPixelFillrate +
				"\nSystemInfo.graphicsShaderLevel=" + SystemInfo.graphicsShaderLevel +
				"\nSystemInfo.operatingSystem=" + SystemInfo.operatingSystem +
				"\nSystemInfo.processorCount=" + SystemInfo.processorCount +
				"\nSystemInfo.processorType=" + SystemInfo.processorType +
				"\nSystemInfo.supportsImageEffects=" + SystemInfo.supportsImageEffects +
				"\nSystemInfo.supportsRenderTextures=" + SystemInfo.supportsRenderTextures +
				"\nSystemInfo.supportsShadows=" + SystemInfo.supportsShadows +
				"\nSystemInfo.supportsVertexPrograms=" + SystemInfo.supportsVertexPrograms +
				"\nSystemInfo.systemMemorySize=" + SystemInfo.systemMemorySize
				
				);
	}
}
