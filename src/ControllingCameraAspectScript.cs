/*
 * Sets the orthographic camera size in GameScene, and the device aspect label in MainScene, from
 * the screen ratio rounded to two decimals.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {

    void Awake()
    {
        QualitySettings.vSyncCount = 2;


        float deviceRatio = (float)Screen.width / Screen.height;
        // For example, 2048x1536 gives 1.3333, which rounds to 1.33 and matches ipadRatio, so
        // ortho becomes 8. A 1.5 ratio matches iphone4Ratio and gives 7.1; any other ratio keeps
        // 6.
        float roundedRatio = Mathf.Round(deviceRatio * 100) / 100;


        float ortho = 6;

        float ipadRatio = Mathf.Round(1600f / 1200f * 100) / 100; 
        float iphone4Ratio = Mathf.Round(1440f / 960f * 100) / 100;

        if ( roundedRatio == ipadRatio ) {
            ortho = 8;
        } else if ( roundedRatio == iphone4Ratio ) {
            ortho = 7.1f; 
        }
		
		if ( Application.loadedLevelName == "MainScene" ) {
			GeneralScript.instance.deviceAspect = "general";
			
			
			if ( roundedRatio == ipadRatio ) {
				GeneralScript.instance.deviceAspect = "ipad";
			} else if ( roundedRatio == iphone4Ratio ) {
				GeneralScript.instance.deviceAspect = "iphone4";	
			}
		}
		
		if ( Application.loadedLevelName == "GameScene" ) {
			Debug.Log("ortho:"+ortho);
			Camera.main.orthographicSize = ortho;		
		}
       
    }
	
}
