using UnityEngine;

/// <summary>
/// Drives press and release states on the button's Animator from NGUI press events.
/// </summary>
public class ButtonAniCtl : MonoBehaviour
{
		private Animator animator;
		public bool playAciAni = true;

		void Awake ()
		{
				animator = GetComponent<Animator> ();
		}

		// Use this for initialization
		void Start ()
		{
				animator.SetBool ("playActiveAni", playAciAni);
		}

		void OnPressed ()
		{
				animator.SetBool ("isPress", true);
		}

		void OnReleased ()
		{
				animator.SetBool ("isPress", false);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
