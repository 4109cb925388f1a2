/*
 * Spins the object by rot degrees each frame, whatever the frame time.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinScript : MonoBehaviour
{
	//旋转坐标
	public Vector3 rot;
    void Start()
    {
        
    }
    void Update()
    {
		transform.Rotate(rot);
    }

    
}
