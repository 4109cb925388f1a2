/*
 * Registers OnAdRewardSuccess as the SDK reward callback in Awake. bifang shows the scene's ad
 * only when CouldShowAd reports one ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GuangGao : MonoBehaviour
{
    public Text logField;
	void Awake(){
		
		
	    Together.TGSDK.AdRewardSuccessCallback = OnAdRewardSuccess;
	
	}
    void Start()
    {
        
    }
    void Update()
    {
        
    }
	
	public void  bifang(){
		
		if (Together.TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))  {
       
	   
		Together.TGSDK.ShowAd("YOUR_AD_SCENE_ID");
		
		
			
		}
	
	}
	public void OnPreloadAdSuccess(string ret)
    {
	
	
	
		
    }
    
    
    public  void OnAdRewardSuccess(string ret)
    {
	
    }
}
