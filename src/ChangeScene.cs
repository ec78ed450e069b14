using UnityEngine;

public class ChangeScene : MonoBehaviour
{
		public SceneState sceneName;
	
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		/// <summary>
		/// NGUI click handler.
		/// </summary>
		void OnClick ()
		{
				Ego.ChangeScene (sceneName);
		}
}
