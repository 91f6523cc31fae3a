using UnityEngine;

public class SnakeHeadScript : MonoBehaviour 
{
	private Vector3 basePos; // localpos var to put head right in front via GO hieararchy
	private GameManagerMaster gameManagerScript; // to set isplayeractive again
	private Vector3 refHeadPos; // to StartPos when Main-hook snaps up
	private bool isHookedOn; // bool to see if snapped
	private Vector3 shootHeadToNewPos; // unused
	private float snapSpeed = 0.1f; // unused
	private bool headLockedOnMoving; // bool if the objs that's snapped to moves
	private GameObject movingLockOn; // object to assign to Vector3 to get real transform.pos

	// subscribing and unsubscribing to events
	void OnEnable()
	{
		SetInitialReferences ();
		gameManagerScript.mySnapHeadPos += ShootHeadToTarget;
		gameManagerScript.mySnapToMovingHook += LockOnMovingHook;
	}

	void OnDisable()
	{
		gameManagerScript.mySnapHeadPos -= ShootHeadToTarget;
		gameManagerScript.mySnapToMovingHook -= LockOnMovingHook;
	}
	
	// snaps to moving 3d objects
	void Update()
	{
		HeadLockOntoTarget();
	}

    void SetInitialReferences()
	{
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerMaster>();
        basePos = transform.localPosition;
	}

	// gets called when a pull point is hooked
	void ShootHeadToTarget(bool isShoot, GameObject goPos)
	{
		
		// if hit, set ref for pos and set bool, to variables in update
		if (isShoot && isHookedOn != isShoot) 
		{
            refHeadPos = goPos.transform.position;
			transform.position = refHeadPos;
			isHookedOn = isShoot;
			

		} 
		// otherwise no hit, spawn it into right location
		else if (!isShoot && isHookedOn != isShoot)
		{
			transform.localPosition = basePos;
			isHookedOn = isShoot;

		}
	}

	void HeadLockOntoTarget()
	{
		
		// gets called in update
		// when latest state of snap is true, keep snapping to refHeadpos
		if (isHookedOn)
		{
			transform.position = refHeadPos;
		}

		// for moving objs, set them to the current orientation
        if (headLockedOnMoving)
        {
            transform.position = movingLockOn.transform.position;
        }
		
	}

	// if snapped to moving object = callme objektiv for my objektiv
	void LockOnMovingHook(bool isShoot, GameObject goPos)
	{
		
		// if pull point hit
		if (isShoot && isHookedOn != isShoot) 
		{
			// reference so it can get transform.position later
			movingLockOn = goPos;

			// instantiate it to the right place
			transform.position = movingLockOn.transform.position;

			// bools for head and body to know what to determine the direction of force
			headLockedOnMoving = true;
			isHookedOn = isShoot;

		} 
		// reset pos and bools
		else if (!isShoot && isHookedOn != isShoot)
		{
			transform.localPosition = basePos;
			headLockedOnMoving = false;
			isHookedOn = isShoot;
		}

	}

}
