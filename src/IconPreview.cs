using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons;
    private GameObject icon;

    void Awake()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icon = new GameObject("icon" + i);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<Image>();
            icon.GetComponent<Image>().sprite = icons[i];
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
