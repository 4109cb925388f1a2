/*
 * Level-select button. Its row arrives in GuanQiaXingXiSQL, and Age 0 locks the button and swaps
 * its sprite. OnClick shows obj1 and passes the 1-based level number to butten.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GuanqiaXuanZhe_main : MonoBehaviour
{
	public int diJiGe; 
	public GameObject obj1;
	public GameObject butten;
	private int Age;
	public Sprite imag;
	private Image m_Image;
	void Awake()
    {
        // Cached in Awake, before the rows sent at Start need it.
        m_Image = GetComponent<Image>();
    }
	
	public void OnClick()
    {       
        obj1.SetActive(true);
		
		
		butten.SendMessage("GuanqiaXuanZhe",(diJiGe+1));
		
		
		 
    }
	private void GuanQiaXingXiSQL(GuanqianPerson guanqianPerson)
	{
		Age = guanqianPerson.Age;
		//机锁一个按键
		if(Age==0){
			GetComponent<Button>().interactable=false;
			m_Image.sprite=imag;
			
		}
	}

}
