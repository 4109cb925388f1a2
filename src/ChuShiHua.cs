/*
 * On first launch, builds the level table. Then, on every launch, it initializes the ad SDK and
 * preloads an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChuShiHua : MonoBehaviour
{
	void Awake()
	{
	    if(PlayerPrefs.GetInt("初始化",0)==0){
			DataService ds = new DataService("GuanQiaXingXiSQL.db"); 
            ds.jianBiao ();
			// The flag is set last, so a failed build is retried on the next launch.
			PlayerPrefs.SetInt("初始化",1);
		}
		
		
	    
	    Together.TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        Together.TGSDK.PreloadAd();
	  
	}
    void Update()
    {
    }
}
