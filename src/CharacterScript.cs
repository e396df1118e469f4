/*
 * Drives the runner's jump, double jump and slide animation triggers from arrow keys or one-finger
 * touches, and starts video recording two seconds after Start unless GeneralScript reports Amazon.
 * Input is read only while GlobalManager.isRunning is true. Touches are tracked by finger id: a
 * swipe fires once it moves past minMovement, and a touch that ends without swiping counts as a
 * tap that jumps.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour {
	
	Animator animator;
	int jumpHash = Animator.StringToHash("jump");
	int doubleJumpHash = Animator.StringToHash("jump2");
	int slideHash = Animator.StringToHash("dodge");
	int jumpStateHash = Animator.StringToHash("Base Layer.jumpOne");
	
	/// <summary>
	/// A value of -1 means no finger is being tracked, so the next Began touch is accepted.
	/// </summary>
	int SwipeID = -1;
	public float minMovement = 10.0f;
	Vector2 StartPos;
	bool startedJumping;
	
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();	
		Invoke ( "StartRecordingVideo", 2.0f);
	}
	
	void StartRecordingVideo(){
		if ( GeneralScript.instance.isAmazon ) {
			return;	
		}
		
		Everyplay.StartRecording();
	}
	
	
	void GoJump() {
		
		// A jump while already in jumpOne, or within 0.2 s of the last jump, becomes a double
		// jump.
		if(animator.GetCurrentAnimatorStateInfo(0).fullPathHash == jumpStateHash || startedJumping){
			animator.SetTrigger(doubleJumpHash);
		}else{
			animator.SetTrigger(jumpHash);
		}
		
		startedJumping = true;
		Invoke ( "ResetStartedJumping", 0.2f);
	}
	
	void ResetStartedJumping() {
		startedJumping = false;
	}
	
	void GoSlide() {
		animator.SetTrigger(slideHash);
	}

	public void HideCharacter() {
		Destroy(gameObject);
	}

	
	// Update is called once per frame
	void Update () {
		
		if(!GlobalManager.isRunning)
			return;
			
		if ( Application.platform == RuntimePlatform.Android ) {
			if ( Input.GetKeyDown( KeyCode.Escape ) ) {
				Application.Quit();	
			}
		}
		
		if ( Input.GetKeyDown( KeyCode.UpArrow ) ) { 
			GoJump();
		}
		
		if ( Input.GetKeyDown( KeyCode.DownArrow ) ) { 
			GoSlide();
		}
		
		if ( Input.touches.Length == 0 ) {
			return;	
		}
		
		Touch t = Input.touches[0];
		Vector2 Pos = t.position;
		
		if ( t.phase == TouchPhase.Began && SwipeID == -1 ) {
			SwipeID = t.fingerId;
			StartPos = Pos;
			return;
		}
		
		if ( t.fingerId != SwipeID ) {
			return;
		}
		
		// For example, with minMovement 10, a drag of (3, 12) has magnitude about 12.4, and its
		// positive y triggers a jump.
		Vector2 swipe = Pos - StartPos;
		
		if ( t.phase == TouchPhase.Moved && swipe.magnitude > minMovement ) {
			SwipeID = -1;
			
			if ( swipe.y > 0.0f ) {
				GoJump();
			} else if ( swipe.y < 0.0f ) {
				GoSlide();
			}
			
			return;
		}
		
		if ( t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled ) {
			SwipeID = -1;
			GoJump();
			return;
		}

	}
}
