/*
 * While control is on in the normal state, tilt or arrow keys bank the object around z, the bank
 * shifts it sideways, and it advances along z scaled by the player's ratio and time factor. Touch
 * or the up arrow raises Player.ratio to at most 3. When control is off, it recentres the player
 * and camera two seconds after colliderTime. Engine sound follows the acceleration state.
 */
using System;
using UnityEngine;

[Serializable]
public class Controller : MonoBehaviour
{
	[NonSerialized]
	public static bool isControlAble = true;
	public bool isAcceleration;
	private float speed = Constant.PLAYR_SPEED;
	public bool isPc;
	public float disOffset = 0.05f;
	private Transform _transform;

	public void Awake() => this._transform = transform;

	public void Start()
	{
		isPc = !(Application.platform == RuntimePlatform.Android);
	}
	
	public void Update()
	{
		if(Controller.isControlAble && Player.gameState == Constant.State_Normal)
		{
			// Tilt is negated and clamped to ±0.3 before the rotation's z component eases toward
			// it.
			float acceleration = -Input.acceleration.x;
			
			if(Player.isSleep)
				return;
			
			if(acceleration > 0.3f)
			{
				acceleration = 0.3f;
			}
			
			if(acceleration < -0.3f)
			{
				acceleration = -0.3f;
			}
			
			// Each frame closes 7.5% of the gap (0.15 × 0.5); a tilt of 0.3 from z = 0 moves z to
			// 0.0225.
			double dis = (acceleration - _transform.rotation.z) * 0.15f;

			double rotOffset = _transform.rotation.z + dis * 0.5f;
			
			Quaternion rotCity = _transform.rotation;
			
			rotCity.z =(float) rotOffset;
			
			_transform.rotation = rotCity;
			
			// The sideways step each frame is twice the z component, opposite its sign.
			float posCityX = _transform.position.x - _transform.rotation.z * 2;
			
			Vector3 posVec = _transform.position;
			
			posVec.x = posCityX;
			
			_transform.position = posVec;

			// The forward step per frame is 110 × 0.015 = 1.65 units times the ratio and the time
			// factor.
			double posCityZ = _transform.position.z +(double) Constant.PLAYR_SPEED * 0.015f * Player.getRatio() * Player.getTimeDelea();

			Vector3 vector = _transform.position;
			vector.z =(float) posCityZ;
			_transform.position = vector;
			if(isPc == false)
			{
				if(Input.touchCount == 0 && Player.powerup_invincible == false)
				{
					Player.isAcc = false;
					
					// With no touch and no invincibility, ratio drops 0.01 × aSpeed per frame
					// while above 1.1 and otherwise snaps to 1.
					if(Player.ratio > 1.1f)
						Player.ratio -= 0.01f * Player.aSpeed;
					else
						Player.ratio = 1;
						
				}else if(Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)){
	
					Player.isAcc = true;
										
					// Holding a touch raises ratio by 0.005 × aSpeed per frame, capped at 3.
					Player.ratio += 0.005f * Player.aSpeed;
						
					if(Player.ratio > 3)
						Player.ratio = 3;
				}
			}
			
			if(isPc)
			{
				if(Input.GetKey(KeyCode.UpArrow))
				{
					Player.isAcc = true;
					
					Player.ratio += 0.005f * Player.aSpeed;
					
					if(Player.ratio > 3)
						Player.ratio = 3;
				}else{
					Player.isAcc = false;
					// Without the up arrow, ratio falls by 0.01 × aSpeed per frame while above 1.
					if(Player.ratio > 1)
						Player.ratio -= 0.01f * Player.aSpeed;
				}
				
				if(Input.GetKey(KeyCode.LeftArrow))
				{
					turnLeft(0.4f);
				}else if(Input.GetKey(KeyCode.RightArrow)){
					turnRight(0.4f);
				}else{
					// With no arrow key, y rotation is zeroed and z eases 15% back toward 0 each
					// frame.
					Quaternion rotOffsetY = _transform.rotation;
					
					rotOffsetY.y = 0f;

					_transform.rotation = rotOffsetY;
										
					float rotOffZ = _transform.rotation.z + (0 - _transform.rotation.z) * 0.15f;
					
					Quaternion rotCityY = _transform.rotation;
					rotCityY.z = rotOffZ;
					
					_transform.rotation = rotCityY;				
				}
			}
			
			// Escape pauses, and Space or Return sends Kick to the object named kick.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Player.gameState = Constant.State_Pause;
			}
			
			if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
			{
				GameObject kick = GameObject.Find("kick");
				kick.SendMessage("Kick");	
			}
		}else if(Time.time > Player.colliderTime + 2 && Player.gameState == Constant.State_Normal){
			Vector3 posVecX = _transform.position;
			
			posVecX.x = 0f;
			_transform.position = posVecX;
			
			Vector3 posVecY = _transform.position;
			
			posVecY.y = 0f;
			
			_transform.position = posVecY;
			
			Quaternion rotVecY = _transform.rotation;
			
			rotVecY.y = 0f;
			_transform.rotation = rotVecY;
			
			float cameraZ = _transform.position.z - 10.25443f;
			
			Vector3 cameraPos =
				Camera.mainCamera.transform.position;
			
			cameraPos.z = cameraZ;
			Camera.mainCamera.transform.position = cameraPos;
			
			Vector3 posCameX = 
				Camera.mainCamera.transform.position;
			
			posCameX.x = 0f;
			Camera.mainCamera.transform.position = posCameX;
			
			Player.activePlayer(true);
									
			Controller.isControlAble = true;
			
		}else if(Player.gameState == Constant.State_Pause || Player.gameState == Constant.State_Gameover) {
			// While paused or over, Escape clears PauseUI.initOnce and loads scene 0.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				PauseUI.initOnce = false;
				Application.LoadLevel(0);
			}
		}
			
		if(Player.getAccState())
			SoundManager.playEngineSound(SoundManager.SPEED_RUN);
		else if(!Player.isSleep && Player.gameState == Constant.State_Normal) 
			SoundManager.playEngineSound(SoundManager.RUN);
	}

	public double getRatio()
	{
		return 1f;
	}

	public void turnRight(double dis)
	{
		if(Player.isSleep)
			return;
				
		if(dis > 0.3f)
		{
			dis = 0.3f;
		}
		
		// Eases z 7.5% of the way toward -dis (turnLeft eases toward +dis), then both shift x by
		// twice z.
		double rotOffset = _transform.rotation.z + (-dis - _transform.rotation.z) * 0.15f * 0.5f;
		
		Quaternion rotCity = _transform.rotation;

		rotCity.z =(float) rotOffset;

		_transform.rotation = rotCity;
			
		float posCityX = _transform.position.x - _transform.rotation.z * 2;

		Vector3 posVec = _transform.position;
		
		posVec.x = posCityX;
		
		_transform.position = posVec;
	}

	public void turnLeft(double dis)
	{
		if(Player.isSleep)
			return;

		if(dis > 0.3f)
		{
			dis = 0.3f;
		}
		
		double rotOffset = _transform.rotation.z + (dis - _transform.rotation.z) * 0.15f * 0.5f;
		
		Quaternion rotCity = _transform.rotation;
		
		rotCity.z =(float) rotOffset;

		_transform.rotation = rotCity;
			
		float posCityX = _transform.position.x - _transform.rotation.z * 2;
		
		Vector3 posVec = _transform.position;
		posVec.x = posCityX;
		
		_transform.position = posVec;
	}
}
