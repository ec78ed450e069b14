/*
 * One level button in the select list. After LevelList sets level, starNum and the two sprite
 * names, Refresh writes the title, passes the level to EnterLevel and sets three child sprites
 * named 0-Star, 1-Star and 2-Star.
 */
using UnityEngine;

[RequireComponent(typeof(EnterLevel))]
public class LevelSelectItem : MonoBehaviour {
	
	[HideInInspector]
	public int level = 1;//关卡数
	[HideInInspector]
	public int starNum;//获取的星星数量
	
	[HideInInspector]
	public string starGetSpName;//获取星星显示的贴图名称
	[HideInInspector]
	public string starDisabledName;//没获取的星星贴图名称
	
	public UILabel label;
	public Transform star;
	
	private EnterLevel enterLevel;
	
	void Awake(){
		 enterLevel = GetComponent<EnterLevel> ();
	}
	
	void Update () {
	}
	
	//刷新UI参数
	public void Refresh(){
		label.text = LevelData.GetLevelTitle (level);
		enterLevel.level = level;
		
		UISprite comp;
		Transform one;
		for (int i=0; i<3; i++) {
			one = star.FindChild(i+"-Star");
			comp = one.GetComponent<UISprite>();
			// With starNum 2, stars 0 and 1 get the earned sprite and star 2 gets the empty one.
			comp.spriteName = starNum > i ? starGetSpName : starDisabledName;
		}
	}
}
