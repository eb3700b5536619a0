using UnityEngine;
[System.Serializable]


public class shuaxin : MonoBehaviour
{
	// Use this for initialization
	void Start () 
    {
        // The next level is loaded by a name built from the menu choice xuangs; this scene only
        // shows the loading label meanwhile.
        Application.LoadLevel("yx" + uikais.xuangs);
	}
	public GUISkin gSkin = null;
	// Update is called once per frame
	void Update ()
    {
        
	}
	void OnGUI()
    {
        if (gSkin)
        GUI.skin = gSkin;
        GUI.Label(new Rect(270,200,100,20),"加载中…","sjwz");
    }
}
