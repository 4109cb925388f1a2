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
		foreach( var Person in q)
		{	
			arrayList.Add(Person);
		}
		if (obj != null) {
			int i = 0;
			foreach (GameObject item in obj) {

				string str = item.name;

				// Names need the row index after five characters, for example a suffix "3" maps to
				// arrayList[3]. A non-numeric suffix throws, and so does an index past the rows
				// read.
				str = str.Substring (5);
				i = System.Convert.ToInt32 (str);
				item.SendMessage ("GuanQiaXingXiSQL", arrayList[i]);

			}
		}
    }
    void Update()
    {
        
    }
    
}
