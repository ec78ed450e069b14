/*
 * Cycles Localization to the next language in its list.
 */
using UnityEngine;

public class LanguageSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnLanguageSwitch(){
		if(Localization.instance != null){
			int index = 0;
			int len = Localization.instance.languages.Length;
			for(int i=0; i<len; i++){
				TextAsset language = Localization.instance.languages[i];
				if(language!=null && Localization.instance.currentLanguage==language.name){
					index = i;
					break;
				}
			}
			// If the current language isn't found, index stays 0 and becomes 1, so the second
			// language is picked. The last language wraps to the first.
			index++;
			if(index>=len){
				index = 0;
			}
			TextAsset nextLanguage = Localization.instance.languages[index];
			Localization.instance.currentLanguage = nextLanguage.name;
		}
	}
}
