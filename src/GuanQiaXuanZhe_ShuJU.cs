/*
 * Reads every level row from the database into arrayList. Then it sends each GuanQiaXuanZhe-tagged
 * object, by SendMessage, the row at the index written in its name after the first five
 * characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GuanQiaXuanZhe_ShuJU : MonoBehaviour
{
    GameObject[] obj;
	private ArrayList arrayList = new ArrayList();
	void Awake()
	{
	    obj = GameObject.FindGameObjectsWithTag ("GuanQiaXuanZhe");
	}
    void Start()
    {
	
		DataService ds = new DataService("GuanQiaXingXiSQL.db"); 
        IEnumerable<GuanqianPerson> q = ds.GetQuanShuJu();
		foreach( var guanqianPerson in q)
		{	
			arrayList.Add(guanqianPerson);
		}
		if (obj != null) {
			foreach (GameObject item in obj) {

				// A name of fewer than five characters, or a non-numeric suffix, throws here.
				int i = System.Convert.ToInt32 (item.name.Substring (5));
				item.SendMessage ("GuanQiaXingXiSQL", arrayList[i]);

			}
		}
    }
    void Update()
    {
        
    }
    
}
