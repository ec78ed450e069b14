using UnityEngine;
public static class EgoTool
{

	public static readonly string PathURL =
#if UNITY_IOS
		Application.dataPath + "/Raw/";
#elif UNITY_ANDROID
		"jar:file://" + Application.dataPath + "!/assets/";
#else
		string.Empty;
#endif


	public static void Quit(){
		Application.Quit();
	}

	private static bool mLoaded = false; private static float mMusicVolume = 1f;

	public static float musicVolume
	{
		get
		{
			if (!mLoaded)
			{
				mLoaded = true;
				mMusicVolume = PlayerPrefs.GetFloat("Music", 1f);
			}
			return mMusicVolume;
		}
		set
		{
			if (musicVolume != value)
			{
				mLoaded = true;
				mMusicVolume = value;
				PlayerPrefs.SetFloat("Music", value);
				UpdateMusicVolFix();
			}
		}
	}

	static void UpdateMusicVolFix(){
		MusicVolFix[] fixlist = FindActive<MusicVolFix>();
		foreach(MusicVolFix fix in fixlist){
			fix.UpdateVolume();
		}
	}

	static public T[] FindActive<T> () where T : Component
	{
		return GameObject.FindObjectsOfType(typeof(T)) as T[];
	}


	/// <summary>
	/// 编辑器属性不支持三维碰撞盒,所以特地设置一个函数来进行处理
	/// </summary>
	public static void SetColliderTrigger(GameObject go, bool trigger) {
		SetColliderTrigger(go, trigger, false);
	}

	public static void SetColliderTrigger(GameObject go, bool trigger, bool includeChildren) {
		go.collider2D.isTrigger = trigger;
		if(includeChildren){
			Collider2D[] colliders = go.GetComponentsInChildren<Collider2D>();
			foreach(Collider2D collider in colliders){
				collider.isTrigger = trigger;
			}
		}
	}

	public static void OpenURL(string url){
		Application.OpenURL(url);
	}

	public static string FixZero(this int num, int zeroNum){
		string numStr = num.ToString();
		int addLen = zeroNum-numStr.Length;
		for(int i=0;i<addLen; i++){
			numStr = "0"+numStr;
		}
		return numStr;
	}

	public static bool BitCheck(int state, int pos){
		int value = state & (1<<(pos-1));
		if(value != 0) {
			return true;
		} else {
			return false;
		}
	}

	public static int BitAdd(int state, int pos){
		return state | (1<<(pos-1));
	}

	public static int BitDel(int state, int pos){
		return state & ~(1<<(pos-1));
	}
}
