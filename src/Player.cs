/*
 * Drives a 2D character from touch or key commands. Jump, MoveLeft, MoveRight and MoveStop only
 * set request flags, and FixedUpdate turns those flags into rigidbody velocity on each physics
 * step. Each step first probes the ground, which resets the jump count and the slowdown rate. It
 * then handles falling out of the level, jumping, walking speed, inertia and a cap on fall speed.
 * Other objects push the character through AddForce, which switches to a gentler slowdown until
 * the next landing. Death makes the body kinematic until Reborn moves it and restores physics.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public float jumpForce = 75.0f;
	public float moveSpeed = 3.0f;
	public int totalJumpTime = 1;
	public int faceAtFirst = 1;
	public float slowRatio = 0.05f;
	public float minSpeedY = -20f;
	public Transform boxCheck;
	public AudioClip fallAudio;
	public AudioClip jumpAudio;
	public AudioClip deadAudio;
	[HideInInspector] public Collider2D curGroundCollider;
	
	private bool dead;
	private bool grounded;
	private float oldScale;
	private int jumpTime;
	private bool isWalking;
	private int faceDir = 1;
	private bool isJumping;
	private Animator animator;
	private Transform groundCheck;
	/// <summary>
	/// Amount added to slowXNow each step while inertia applies; this is slowRatio normally and
	/// 0.01 after a sideways push.
	/// </summary>
	private float currentInertia;
	/// <summary>
	/// Accumulated Lerp factor toward zero horizontal speed. It is reset when walking takes over or
	/// a sideways push arrives.
	/// </summary>
	private float slowXNow;

	/// <summary>
	/// Layers tried after "Ground" for standing, and whose collision with the player is switched
	/// per step.
	/// </summary>
	private string[] bandLayers = new string[]{"Band","Band2"};
	
	// Use this for initialization
	void Start () {
		// Unsigned facing scale kept so UpdateFace can mirror by sign. For example, 2 becomes -2
		// when facing left.
		oldScale = transform.localScale.x;
		animator = this.GetComponentInChildren<Animator>();

		groundCheck = transform.FindChild("GroundCheck");
		faceDir = faceAtFirst;
		ResetInertia();
		UpdateFace();
	}

	/// <summary>
	/// 重置速度
	/// </summary>
	private void ResetInertia(){
		if(!currentInertia.Equals(slowRatio)){
			currentInertia = slowRatio;
		}
	}
	
	void OnEnable() {
		// Registers as the touch controller's target only when the controller exists. The pause
		// event stops walking so the character does not keep running after a resume.
		if (Ego.inited && Ego.MainControl && Ego.MainControl.egoTouch){
			Ego.MainControl.egoTouch.player = this;
		}
		Ego.On_PauseHandle += OnPauseHandle;
	}

	private void OnPauseHandle() {
		MoveStop();
	}

	void OnDisable() {
		if (Ego.inited && Ego.MainControl && Ego.MainControl.egoTouch){
			Ego.MainControl.egoTouch.player = null;
		}
		Ego.On_PauseHandle -= OnPauseHandle;
	}

	public void Jump() {
		isJumping = true;
	}

	public void JumpRelease() {
		isJumping = false;
	}

	public void MoveLeft() {
		SetHorizontalState(-1);
	}

	public void MoveRight() {
		SetHorizontalState(1);
	}

	public void MoveStop() {
		SetHorizontalState(0);
	}

	/// <summary>
	/// A zero direction stops walking but keeps faceDir, so the sprite keeps facing its last way.
	/// </summary>
	private void SetHorizontalState(float dir) {
		if (dir > 0) {
			faceDir = 1;
			isWalking = true;
		}
		else if (dir < 0) {
			faceDir = -1;
			isWalking = true;
		}
		else {
			isWalking = false;
		}
	}
		
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		// Ground is probed first so a landing resets jumpTime before this step's jump check.
		UpdateGroundStatus();
		UpdateByKeyBoard();
		//坠落
		if(!dead){
			if(transform.position.y < -7.0f){
				PlayAudio(fallAudio);
				SetDead();
			}
		}
		
		if(rigidbody2D){
			if(!dead && Ego.MoveEnabled){
				if(isJumping && CheckCanJump){
					// Consumes the request so a held button gives one jump, not one per step.
					JumpRelease();
					// Zeroing vertical speed first makes each jump the same height whether rising
					// or falling.
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x,0);
					rigidbody2D.AddForce(Vector2.up * jumpForce);
					jumpTime ++;
					
					PlayAudio(jumpAudio,0.5f);
				}
				Vector2 vecNow = rigidbody2D.velocity;	
				bool doInertia = false;
				if(isWalking){
						// Walking sets an exact speed only up to moveSpeed. A faster push, such as
						// a spring, instead decays through inertia.
						if(Mathf.Abs(vecNow.x) <= Mathf.Abs(moveSpeed)){
						vecNow.x = moveSpeed * faceDir;
						slowXNow = 0f;
						doInertia = false;
					}else{
						doInertia = true;	
					}
				}else{
					doInertia = true;
				}


				if(doInertia){
					// 惯性
					slowXNow += currentInertia;
					// Lerp clamps its factor at 1. With slowRatio 0.05 the factor grows 0.05,
					// 0.10, ..., so speed reaches zero after 20 steps without walking.
					vecNow.x = Mathf.Lerp(vecNow.x,0,slowXNow);
				}

				//最小垂直速度
				if(vecNow.y < minSpeedY){
					// Caps falling speed: with minSpeedY -20, a velocity of -25 becomes -20.
					vecNow.y = minSpeedY;
				}
				

				rigidbody2D.velocity = vecNow;
				if(isWalking){
					UpdateFace();
				}
			}else{
				//静止
				rigidbody2D.velocity = new Vector2(0,rigidbody2D.velocity.y);
			}
			
			animator.SetBool("isWalk",Ego.MoveEnabled && isWalking);
		}
	}

	private void UpdateFace(){
		Vector3 scale = transform.localScale;
		// faceDir 1 restores the original scale and -1 mirrors it.
		scale.x = faceDir * oldScale;
		transform.localScale = scale;
	}

	private void UpdateByKeyBoard(){
	}

	private void UpdateGroundStatus(){
		float radius = Config.checkGroundRadius;
		// "Ground" is checked first. Band layers are tried in order only while nothing has been
		// found yet.
		curGroundCollider = Physics2D.OverlapCircle(groundCheck.position,radius,1 << LayerMask.NameToLayer("Ground"));
		foreach(string band in bandLayers){
			if(curGroundCollider){
				break;
			}
			curGroundCollider = Physics2D.OverlapCircle(groundCheck.position,radius,1 << LayerMask.NameToLayer(band));	
		}
		grounded = curGroundCollider != null;

		//检查平台
		Vector2 lineStart = groundCheck.position;
		Vector2 lineEnd = groundCheck.position + new Vector3(0,-1,0);

		UnityEngine.Debug.DrawLine(lineStart,lineEnd);
		bool lineHitsBand;
		foreach(string band in bandLayers){
			lineHitsBand = Physics2D.Linecast(lineStart,lineEnd,1 << LayerMask.NameToLayer(band));
			// Player collides with a band layer only while a 1-unit downward line from the feet
			// hits that layer. This lets the player pass through bands from below or the side. The
			// setting is per layer pair, not per object.
			Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"),LayerMask.NameToLayer(band),!lineHitsBand);
		}
		
		animator.SetBool("grounded",grounded);

		if(grounded){
			ResetJumpTime();
			ResetInertia();
		}
	}

	
	private void SetDead(){
		if(dead){
			return;
		}
		dead = true;
		animator.SetTrigger("dead");
		GUIControl.Score.PlayerDead();
		// Kinematic stops gravity and forces until Reborn clears it. The early return above keeps
		// death effects to one per life.
		rigidbody2D.isKinematic = true;
	}

	public Vector3 GroundPosition {get { return groundCheck.position;}}

	public void Reborn(Vector3 pos){
		Ego.CameraFadeIn(0.4f);
		dead = false;
		transform.position = pos;
		animator.SetTrigger("reborn");
		rigidbody2D.isKinematic = false;
	}

	public void HurtBy(string byTag){
		// Sound plays only on the first hit, while SetDead itself ignores repeats.
		if(!dead){
			PlayAudio(deadAudio);
		}
		SetDead();
	}

	public void ResetJumpTime(){
		jumpTime = 0;
	}

	public void AddForce(Vector2 force){
		if(!force.x.Equals(0f)){
			//横向加速年 重置
			slowXNow = 0f;
			// The lower rate makes a push's sideways speed fade slower. It lasts until a landing
			// calls ResetInertia.
			currentInertia = 0.01f;	
		}
		if(!force.y.Equals(0f)){
			// Vertical speed is cleared so the push height does not depend on current fall speed,
			// and a pending jump is dropped.
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x,0);
			JumpRelease();
		}
		rigidbody2D.AddForce(force);
	}

	private void PlayAudio(AudioClip clip){
		Ego.PlayAudio(clip);
	}
	
	private void PlayAudio(AudioClip clip, float volume){
		Ego.PlayAudio(clip,volume);
	}

	public bool CheckActivate(){
		return !dead;
	}

	private bool CheckCanJump{
		get{
			// totalJumpTime 1 allows one jump per landing and 2 allows a double jump.
			if(jumpTime < totalJumpTime){
				return true;
			}else{
				return false;
			}
		}
	}

	/// <summary>
	/// 站在某个物体上
	/// </summary>
	public bool GroundIsGameObject(GameObject go) {
		if (!curGroundCollider) {
			return false;
		}
		
		// Compares against the collider found in the latest physics step's ground probe.
		return curGroundCollider.gameObject.Equals(go);
	}
}
