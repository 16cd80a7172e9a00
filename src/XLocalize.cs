/*
 * On Awake, fills this object's Text, Image or RawImage from XLocalization, checking in that order
 * and applying only the first one found.
 */
using UnityEngine;
using UnityEngine.UI;

public class XLocalize : MonoBehaviour
{
    public string Key;
    [HideInInspector]
    public string filePath;

    // Use this for initialization
	void Awake () {
        
        LoadKey();
	}
	
	void Start () {


    }
    /// <summary>
    /// Public, so it can be run again to reapply the current entries.
    /// </summary>
    public void LoadKey(){
        if(GetComponent<Text>() != null){
            GetComponent<Text>().text = XLocalization.Get(this.gameObject,Key);
        }else if(GetComponent<Image>() != null){
            filePath = XLocalization.Get(this.gameObject, "FilePath");
            // The resource path is the FilePath entry followed by the entry for Key. A missing
            // resource assigns null.
            Sprite spr = Resources.Load<Sprite>(filePath + XLocalization.Get(this.gameObject, Key));
            GetComponent<Image>().sprite = spr;
        }else if(GetComponent<RawImage>() != null){
            filePath = XLocalization.Get(this.gameObject, "FilePath");
            Texture tex = Resources.Load<Texture>(filePath + XLocalization.Get(this.gameObject, Key));
            GetComponent<RawImage>().texture = tex;
        }
    }
}
